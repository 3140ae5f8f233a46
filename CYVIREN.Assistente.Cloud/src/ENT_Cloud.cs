/*
 * Holds one cloud account record: its code, identification, notes, token bytes, FTP address, user
 * and password, and the account kind from TipoCloud. Each property is a plain pass-through to a
 * private field with no validation. DAL_Cloud fills the properties by reflection from query rows.
 * Most of them carry an AtributosdasPropriedades entry giving the column name, title, width,
 * visibility and display order, and BLL_Cloud.SelecionaAtributos passes the entity to
 * Atributos.SelecionaTodosOsAtributos to read those entries.
 */
#region

using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using AtributosdasPropriedades = CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades;

#endregion


namespace CYVIREN.Assistente.Cloud
{
    /// <summary>
    /// DAL_Cloud parses the stored type text into these member names, so renaming a member changes
    /// which stored values are accepted; Dropbox, the first member with value 0, is what an unset
    /// pCCL_Tipo holds.
    /// </summary>
    public enum TipoCloud
    {
        Dropbox,
        FTP
    }
    
    public class ENT_Cloud : IObjeto
    {
        #region Propriedades

        /// <summary>
        /// Código da ConfigCloud.
        /// </summary>
        private int? aCCl_Codigo;
        /// <summary>
        /// Nullable, so a new entity has no code until one is set; the attribute marks it not
        /// visible, with display order 0.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pCCl_Codigo", Campo = "CCl_Codigo", Tamanho = 30, Titulo = "Código", Visivel = false, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Inteiro)]
        public virtual int? pCCl_Codigo
        {
            get { return aCCl_Codigo; }
            set { aCCl_Codigo = value; }
        }


        /// <summary>
        /// Identificação da conta da Cloud.
        /// </summary>
        private string aCCl_Identificacao;
        /// <summary>
        /// Marked visible with display order 1, followed by pCCl_Observacao at order 2.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pCCl_Identificacao", Campo = "CCl_Identificacao", Tamanho = 30, Titulo = "Identificação", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Texto)]
        public virtual string pCCl_Identificacao
        {
            get { return aCCl_Identificacao; }
            set { aCCl_Identificacao = value; }
        }

        /// <summary>
        /// Observação da conta da Cloud.
        /// </summary>
        private string aCCl_Observacao;
        [AtributosdasPropriedades(NomePropriedade = "pCCl_Observacao", Campo = "CCl_Observacao", Tamanho = 30, Titulo = "Observação", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.Texto)]
        public virtual string pCCl_Observacao
        {
            get { return aCCl_Observacao; }
            set { aCCl_Observacao = value; }
        }

        /// <summary>
        /// Token da conta da Cloud.
        /// </summary>
        private byte[] aCCl_ArquivoToken;
        /// <summary>
        /// Unlike the other properties it has no AtributosdasPropriedades entry; DAL_Cloud leaves
        /// it null when the stored token is null.
        /// </summary>
        public virtual byte[] pCCl_ArquivoToken
        {
            get { return aCCl_ArquivoToken; }
            set { aCCl_ArquivoToken = value; }
        }

        /// <summary>
        /// <para>Endereço da conta FTP.</para>
        /// </summary>
        private string aCCl_EnderecoFTP;
        /// <summary>
        /// The FTP fields stay null after a select whenever their columns are null, since DAL_Cloud
        /// assigns only non-null values; all three are marked not visible.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pCCl_EnderecoFTP", Campo = "CCl_EnderecoFTP", Tamanho = 30, Titulo = "FTP", Visivel = false, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.Texto)]
        public string pCCl_EnderecoFTP
        {
            get { return aCCl_EnderecoFTP; }
            set { aCCl_EnderecoFTP = value; }
        }

        /// <summary>
        /// <para>Usuário a conta FTP.</para>
        /// </summary>
        private string aCCl_UsuarioFTP;
        [AtributosdasPropriedades(NomePropriedade = "pCCl_UsuarioFTP", Campo = "CCl_UsuarioFTP", Tamanho = 30, Titulo = "Usuário", Visivel = false, OrdemVisualizacao = 4, TipoCampo = TiposdeCampos.Texto)]
        public string pCCl_UsuarioFTP
        {
            get { return aCCl_UsuarioFTP; }
            set { aCCl_UsuarioFTP = value; }
        }

        /// <summary>
        /// <para>Senha a conta FTP.</para>
        /// </summary>
        private string aCCl_SenhaFTP;
        [AtributosdasPropriedades(NomePropriedade = "pCCl_SenhaFTP", Campo = "CCl_SenhaFTP", Tamanho = 30, Titulo = "Senha", Visivel = false, OrdemVisualizacao = 5, TipoCampo = TiposdeCampos.Texto)]
        public string pCCl_SenhaFTP
        {
            get { return aCCl_SenhaFTP; }
            set { aCCl_SenhaFTP = value; }
        }
        /// <summary>
        /// <para>Define o tipo da cloud.</para>
        /// </summary>
        private TipoCloud aCCL_Tipo;
        /// <summary>
        /// Declared as text because the column holds the member name, which DAL_Cloud converts with
        /// Enum.Parse.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pCCL_Tipo", Campo = "CCL_Tipo", Tamanho = 30, Titulo = "Tipo", Visivel = false, OrdemVisualizacao = 6, TipoCampo = TiposdeCampos.Texto)]
        public TipoCloud pCCL_Tipo
        {
            get { return aCCL_Tipo; }
            set { aCCL_Tipo = value; }
        }
 

        #endregion

        #region Construtor

        /// <summary>
        /// Construtor vazio da entidade <code>ENT_Cloud</code>.
        /// </summary>
        public ENT_Cloud()
        {
        }

        /// <summary>
        /// Construtor da entidade <code>ENT_Cloud</code> com parâmetro.
        /// </summary>
        /// <param name="aCCl_Codigo">Código da ConfigCloud.</param>
        /// <param name="aCCl_Identificacao">Identificação da conta da Cloud.</param>
        /// <param name="aCCl_Observacao">Observação da conta da Cloud.</param> 
        /// <param name="aCCl_ArquivoToken">Arquivo de token da conta da Cloud.</param>
        public ENT_Cloud(int? aCCl_Codigo, string aCCl_Identificacao, string aCCl_Observacao, byte[] aCCl_ArquivoToken)
        {
            // Only these four values are set; the FTP fields stay null and pCCL_Tipo stays at
            // Dropbox.
            pCCl_Codigo = aCCl_Codigo;
            pCCl_Identificacao = aCCl_Identificacao;
            pCCl_Observacao = aCCl_Observacao;
            pCCl_ArquivoToken = aCCl_ArquivoToken;
        }

        #endregion
    }
}
