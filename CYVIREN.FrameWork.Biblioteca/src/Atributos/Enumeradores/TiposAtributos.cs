namespace CYVIREN.FrameWork.Biblioteca.Atributos.Enumeradores
{
    /// <summary>
    /// Column names of a list of fields to pick from: its ToString() is the member name a lookup
    /// binds to.
    /// </summary>
    public enum TiposAtributos
    {
        /// <summary>
        /// Text shown for the field.
        /// </summary>
        Descricao,
        /// <summary>
        /// Name of the column the field stands for.
        /// </summary>
        NomeColuna
    }
}
