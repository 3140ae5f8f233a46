namespace CYVIREN.FrameWork.Biblioteca.Templates
{
    /// <summary>
    /// Role of a property in a chart series: none, argument axis or value.
    /// </summary>
    public enum TipoDadoGrafico
    {
        Nenhum,
        Argumento,
        Valor
    }
}
