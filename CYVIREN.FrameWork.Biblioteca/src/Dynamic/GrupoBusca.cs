namespace CYVIREN.FrameWork.Biblioteca.Dynamic
{
    /// <summary>
    /// One set of search conditions for PredicadoDinamico.MontaPredicado. Condition i is the field
    /// pCampos[i] compared by pModos[i] with pValores[i], the value read as pTipos[i]. A missing
    /// mode, type or value counts as its default (Igual, E, null). The groups passed together to
    /// MontaPredicado must all hold; the subclass decides how the conditions inside one group join.
    /// </summary>
    public abstract class GrupoBusca
    {
        #region Variáveis
        private string[] aCampos;
        private PredicadoDinamico.ModoBusca[] aModos;
        private PredicadoDinamico.TipoBusca[] aTipos;
        private object[] aValores;
        #endregion

        #region Construtores
        protected GrupoBusca(string[] Campos, PredicadoDinamico.ModoBusca[] Modos, PredicadoDinamico.TipoBusca[] Tipos, object[] Valores)
        {
            aCampos = Campos ?? new string[0];
            aModos = Modos ?? new PredicadoDinamico.ModoBusca[0];
            aTipos = Tipos ?? new PredicadoDinamico.TipoBusca[0];
            aValores = Valores ?? new object[0];
        }
        #endregion

        #region Propriedades
        public string[] pCampos
        {
            get { return aCampos; }
        }

        public PredicadoDinamico.ModoBusca[] pModos
        {
            get { return aModos; }
        }

        public PredicadoDinamico.TipoBusca[] pTipos
        {
            get { return aTipos; }
        }

        public object[] pValores
        {
            get { return aValores; }
        }

        /// <summary>
        /// True when every condition of the group must hold, false when any one is enough.
        /// </summary>
        public abstract bool pTodasAsCondicoes { get; }
        #endregion
    }

    /// <summary>
    /// AND group: a row passes only when every condition holds; an empty (Zerado) condition beside
    /// others on the same field is an alternative to them ("this value or empty"). Conditions
    /// whose value restricts nothing ("" , 0 or null) are left out.
    /// </summary>
    public class GrupoBusca_E : GrupoBusca
    {
        #region Construtores
        public GrupoBusca_E(string[] Campos, PredicadoDinamico.ModoBusca[] Modos, PredicadoDinamico.TipoBusca[] Tipos, object[] Valores)
            : base(Campos, Modos, Tipos, Valores)
        {
        }
        #endregion

        #region Propriedades
        public override bool pTodasAsCondicoes
        {
            get { return true; }
        }
        #endregion
    }

    /// <summary>
    /// OR group: a row passes when any condition holds. Only built from a grid filter that joins
    /// conditions with Or (PredicadoDinamico.DevolveGrupoBuscaFiltrosGridDevExpress).
    /// </summary>
    internal sealed class GrupoBusca_OU : GrupoBusca
    {
        #region Construtores
        internal GrupoBusca_OU(string[] Campos, PredicadoDinamico.ModoBusca[] Modos, PredicadoDinamico.TipoBusca[] Tipos, object[] Valores)
            : base(Campos, Modos, Tipos, Valores)
        {
        }
        #endregion

        #region Propriedades
        public override bool pTodasAsCondicoes
        {
            get { return false; }
        }
        #endregion
    }
}
