namespace CYVIREN.FrameWork.Contato
{
    /// <summary>
    /// Values run 0 to 7 in order; inserting a member shifts later ones.
    /// </summary>
    public enum TiposdeContatos
    {
        TELEFONE_RESIDENCIAL,
        TELEFONE_COMERCIAL,
        TELEFONE_RECADO,
        TELEFONE_CELULAR,
        FAX,
        EMAIL,
        RADIO,
        OUTROS
    }
}
