namespace CYVIREN.FrameWork.Biblioteca.Funcoes.Medida {
    /// <summary>
    /// Explicit values from 0, daily through annual; keep them stable.
    /// </summary>
    public enum Analise {
        Diária = 0,
        Semanal = 1,
        Mensal = 2,
        Trimestral = 3,
        Anual = 4,
        /// <summary>
        /// Upper-case names the chart uses for the same periods.
        /// </summary>
        DIA = Diária,
        SEMANA = Semanal,
        MES = Mensal,
        TRIMESTRE = Trimestral,
        ANO = Anual
    }
}
