namespace CYVIREN.FrameWork.Biblioteca.Templates
{
    /// <summary>
    /// Role of a property in a chart series: none, argument axis or value.
    /// </summary>
    public enum TipoDadoGrafico
    {
        Nenhum,
        Argumento,
        Valor,
        /// <summary>
        /// The property splits the rows into one series per distinct value.
        /// </summary>
        Series,

        /// <summary>
        /// From here on, other names the modules use for the same roles; each equals its member.
        /// </summary>
        NENHUM = Nenhum,
        ARGUMENT = Argumento,
        Argument = Argumento,
        AgrupadorInformacao = Argumento,
        GRUPOPARETO = Argumento,
        VALUES = Valor,
        Value = Valor,
        ValoresVisualizar = Valor,
        GRUPOPARETO2 = Valor
    }
}
