namespace CYVIREN.FrameWork.Biblioteca.Funcoes.Medida {
    /// <summary>
    /// Each value is the divisor itself; for example, 2500 divided by Mil gives 2.5.
    /// </summary>
    public enum PosicaoDivididaEm {
        Nenhum = 1,
        Cem = 100,
        Mil = 1000,
        /// <summary>
        /// Other names for values kept whole, divided by 1.
        /// </summary>
        INTEIRO = Nenhum,
        Meses = Nenhum
    }
}
