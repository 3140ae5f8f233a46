/*
 * Holds the data for one installation package: its identifiers, the MSI file and its parameters,
 * the installed state, the installation log and a cloud entity. Most properties that are shown
 * carry Atributos and Templates attributes giving a field name, title, width, visibility and
 * display order. The remaining properties are either plain storage or read-only values derived
 * from other members. pPac_HouveErroInstalacao, the two date properties and pPac_Comando read the
 * log, the installation parameters and the MSI name, so those must be assigned before the derived
 * values are read.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYVIREN.Assistente.Cloud;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using Atributos = CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades;
using Templates = CYVIREN.FrameWork.Biblioteca.Templates.Templates.TemplatesdasPropriedades;

namespace CYVIREN.Deploy
{
	/// <summary>
	/// Entidade Base [Pacote]
	/// </summary>
	public class ENT_Pacote
	{
		private Nullable<Int32> aPac_ID;
		private String aPac_Nome;
		private String aPac_Versao;
		private String aPac_NomeMsi;
		private String aPac_ParametrosMsi;
        private Boolean aPac_EstaInstalado;
        /// <summary>
        /// Starts as true, so a new package counts as needing user interaction until this is
        /// cleared.
        /// </summary>
        private Boolean aPac_PrecisaInteracaoUsuario = true;
        private String aPac_VersaoInstalada;
        private LogInstalacao aPac_LogInstacao;
        private String aPac_ArquivoSuplementarPatchCompleta;
        /// <summary>
        /// Has no attributes, unlike most of the shown fields, so it has no title or display order.
        /// </summary>
        private Nullable<Int32>aOrdem;
        /// <summary>
        /// Created with the object, so pPac_ParametrosInstalacao is non-null unless a caller
        /// assigns null.
        /// </summary>
        private ENT_Pacote_Parametros aPac_ParametrosInstalacao = new ENT_Pacote_Parametros();
        /// <summary>
        /// Created with the object, so pCloud is non-null unless a caller assigns null.
        /// </summary>
        private ENT_Cloud aCloud = new ENT_Cloud();

		public ENT_Pacote()
		{
        }

        public Nullable<Int32> pOrdem
        {
            get { return aOrdem; }
            set { aOrdem = value; }
        }


        /// <summary>
        /// The attribute declares the field type as a date-time while the property and its template
        /// are Boolean; the stated type is kept as written.
        /// </summary>
        [Atributos(NomePropriedade = "pPac_EstaInstalado", Campo = "Pac_EstaInstalado", Tamanho = 60, Titulo = "Já instalado?", Visivel = true, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.cDATETIME)]
        [Templates(TipoTemplate = TiposTemplate.cBOOL, ReadOnly = false)]
        public Boolean pPac_EstaInstalado { get { return aPac_EstaInstalado; } set { aPac_EstaInstalado = value; } }

        [Atributos(NomePropriedade = "pPac_ID", Campo = "Pac_ID", Tamanho = 30, Titulo = "ID", Visivel = false, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.cINT)]
        [Templates(TipoTemplate = TiposTemplate.cSTRING, ReadOnly = true)]
		public Nullable<Int32> pPac_ID { get { return aPac_ID; } set { aPac_ID = value; } }

		[Atributos( NomePropriedade = "pPac_Nome", Campo = "Pac_Nome", Tamanho = 100, Titulo = "Nome Pacote", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.cSTRING )]
        [Templates(TipoTemplate = TiposTemplate.cSTRING, ReadOnly = true)]
        public String pPac_Nome { get { return aPac_Nome; } set { aPac_Nome = value; } }

        [Atributos(NomePropriedade = "pPac_Versao", Campo = "Pac_Versao", Tamanho = 40, Titulo = "Versão", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.cSTRING)]
        [Templates(TipoTemplate = TiposTemplate.cSTRING, ReadOnly = true)]
        public String pPac_Versao { get { return aPac_Versao; } set { aPac_Versao = value; } }

        [Atributos(NomePropriedade = "pPac_NomeMsi", Campo = "Pac_NomeMsi", Tamanho = 50, Titulo = "MSI", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.cSTRING)]
        [Templates(TipoTemplate = TiposTemplate.cSTRING, ReadOnly = true)]
        public String pPac_NomeMsi { get { return aPac_NomeMsi; } set { aPac_NomeMsi = value; } }
        
        public String pPac_ParametrosMsi { get { return aPac_ParametrosMsi; } set { aPac_ParametrosMsi = value; } }

        [Atributos(NomePropriedade = "pPac_PrecisaInteracaoUsuario", Campo = "Pac_PrecisaInteracaoUsuario", Tamanho = 30, Titulo = "Interação Usuário?", Visivel = true, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.cBOOL)]
        [Templates(TipoTemplate = TiposTemplate.cBOOL, ReadOnly = true)]
        public Boolean pPac_PrecisaInteracaoUsuario { get { return aPac_PrecisaInteracaoUsuario; } set { aPac_PrecisaInteracaoUsuario = value; } }

        public LogInstalacao pPac_LogInstacao { get { return aPac_LogInstacao; } set { aPac_LogInstacao = value; } }

        /// <summary>
        /// Yields three states. Suppose the parameters are set and pGeraLogSomenteErros is true: a
        /// non-empty RetornoInstalacao such as "erro" gives true, and an empty one gives null. If
        /// pGeraLogSomenteErros is false, the result is false. If the parameters are null, the
        /// result is null. Only the first branch reads pPac_LogInstacao, so the log must be set
        /// when the parameters exist and errors-only logging is on.
        /// </summary>
        [Atributos(NomePropriedade = "pPac_HouveErroInstalacao", Campo = "Pac_HouveErroInstalacao", Tamanho = 30, Titulo = "Houve Erro?", Visivel = true, OrdemVisualizacao = 7, TipoCampo = TiposdeCampos.cBOOL)]
        [Templates(TipoTemplate = TiposTemplate.cBOOL, ReadOnly = true)]
        public Nullable<Boolean> pPac_HouveErroInstalacao { get { if (pPac_ParametrosInstalacao != null && pPac_ParametrosInstalacao.pGeraLogSomenteErros && !string.IsNullOrEmpty(pPac_LogInstacao.RetornoInstalacao)) return true; else if (pPac_ParametrosInstalacao != null && !pPac_ParametrosInstalacao.pGeraLogSomenteErros) return false; else return null; } }

        /// <summary>
        /// Reads through pPac_LogInstacao with no null check, so the log must be assigned before
        /// this is read.
        /// </summary>
        [Atributos(NomePropriedade = "pPac_DataInicioInstacao", Campo = "Pac_DataInicioInstacao", Tamanho = 60, Titulo = "Iniciou Instalação", Visivel = false, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.cDATETIME)]
        [Templates(TipoTemplate = TiposTemplate.cDATETIME, ReadOnly = true)]
        public Nullable<DateTime> pPac_DataInicioInstacao { get { return pPac_LogInstacao.DataInicio; } }

        /// <summary>
        /// Like the start date, this dereferences pPac_LogInstacao directly and needs it assigned
        /// first.
        /// </summary>
        [Atributos(NomePropriedade = "pPac_DataTerminoInstacao", Campo = "Pac_DataTerminoInstacao", Tamanho = 60, Titulo = "Terminou Instalação", Visivel = false, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.cDATETIME)]
        [Templates(TipoTemplate = TiposTemplate.cDATETIME, ReadOnly = true)]
        public Nullable<DateTime> pPac_DataTerminoInstacao { get { return pPac_LogInstacao.DataFinal; } }

        public ENT_Pacote_Parametros pPac_ParametrosInstalacao { get { return aPac_ParametrosInstalacao; } set { aPac_ParametrosInstalacao = value; } }

        [Atributos(NomePropriedade = "pPac_VersaoInstalada", Campo = "Pac_VersaoInstalada", Tamanho = 60, Titulo = "Versão Instalada", Visivel = true, OrdemVisualizacao = 5, TipoCampo = TiposdeCampos.cSTRING)]
        [Templates(TipoTemplate = TiposTemplate.cSTRING, ReadOnly = true)]
        public String pPac_VersaoInstalada { get { return aPac_VersaoInstalada; } set { aPac_VersaoInstalada = value; } }

        [Atributos(NomePropriedade = "pPac_ArquivoSuplementarPatchCompleta", Campo = "Pac_ArquivoSuplementarPatchCompleta", Tamanho = 30, Titulo = "Arquivo Cloud", Visivel = true, OrdemVisualizacao = 6, TipoCampo = TiposdeCampos.cSTRING)]
        public virtual String pPac_ArquivoSuplementarPatchCompleta { get { return aPac_ArquivoSuplementarPatchCompleta; } set { aPac_ArquivoSuplementarPatchCompleta = value; } }

        /// <summary>
        /// Builds the argument string only when the MSI name contains ".msi"; the check is
        /// case-sensitive, so any other name, such as "setup.exe", gives "". For example, with name
        /// "app.msi", pLinhadeComando "/qn" and pPac_ParametrosMsi "X=1", the result is " /i
        /// {0}app.msi /qn X=1". The literal "{0}" stays in the output. A null MSI name or null
        /// installation parameters would throw.
        /// </summary>
        public String pPac_Comando { get { String rRetorno = ""; if (this.pPac_NomeMsi.Contains(".msi")) rRetorno += " /i {0}" + this.pPac_NomeMsi + " " + pPac_ParametrosInstalacao.pLinhadeComando + " " + pPac_ParametrosMsi; return rRetorno; } }

        public ENT_Cloud pCloud { get { return aCloud; } set { aCloud = value; } }
    }
}
