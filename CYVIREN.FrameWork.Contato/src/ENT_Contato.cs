using CYVIREN.FrameWork.Biblioteca.Atributos;
using static CYVIREN.FrameWork.Biblioteca.Atributos.Atributos;

namespace CYVIREN.FrameWork.Contato
{
    /// <summary>
    /// Contato (telefone, e-mail, rádio...) de um cliente, usuário, empresa, transportador ou
    /// contabilista; pCon_ProcurarPor diz para que ele é procurado (ex.: "PRESTAÇÃO DE CONTAS").
    /// </summary>
    public class ENT_Contato
    {
        /// <summary>
        /// Values run 0 to 7 in order; inserting a member shifts later ones.
        /// </summary>
        public enum TipoContato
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

        #region Variáveis Locais...
        private int aCon_Codigo;
        private TipoContato aCon_Tipo;
        private string aCon_Descricao;
        private string aCon_ProcurarPor;
        #endregion

        #region Propriedades
        /// <summary>
        /// Código do contato; 0 num contato novo, que Manutencao inclui.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pCon_Codigo", Campo = "Con_Codigo", Tamanho = 30, Titulo = "Código", Visivel = false, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Inteiro)]
        public virtual int pCon_Codigo
        {
            get { return aCon_Codigo; }
            set { aCon_Codigo = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pCon_Tipo", Campo = "Con_Tipo", Tamanho = 100, Titulo = "Tipo", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Enumerador)]
        public virtual TipoContato pCon_Tipo
        {
            get { return aCon_Tipo; }
            set { aCon_Tipo = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pCon_Descricao", Campo = "Con_Descricao", Tamanho = 250, Titulo = "Contato", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.Texto)]
        public virtual string pCon_Descricao
        {
            get { return aCon_Descricao; }
            set { aCon_Descricao = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pCon_ProcurarPor", Campo = "Con_ProcurarPor", Tamanho = 30, Titulo = "Procurar por", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual string pCon_ProcurarPor
        {
            get { return aCon_ProcurarPor; }
            set { aCon_ProcurarPor = value; }
        }
        #endregion
    }
}
