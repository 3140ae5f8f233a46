namespace CYVIREN.FrameWork.Biblioteca.Funcoes.Data
{
    /// <summary>
    /// Meses do ano: o valor é o número do mês (1 a 12) e o nome é o que o usuário vê.
    /// </summary>
    public enum Mes
    {
        Janeiro = 1,
        Fevereiro = 2,
        Marco = 3,
        Abril = 4,
        Maio = 5,
        Junho = 6,
        Julho = 7,
        Agosto = 8,
        Setembro = 9,
        Outubro = 10,
        Novembro = 11,
        Dezembro = 12
    }
}
