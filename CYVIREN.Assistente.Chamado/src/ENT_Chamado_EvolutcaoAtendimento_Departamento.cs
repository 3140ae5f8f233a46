/*
 * Describes one row of a call-evolution summary per client, month, year and department, each
 * carrying a call count, plus a variant that charts the same rows another way. The base entity
 * keeps each value in a private field behind a virtual property. Each property's attributes give
 * its source field (Campo), column title, width, visibility, display order and chart role. The TMP
 * subclass overrides three properties only to change their attributes: department becomes the
 * chart argument, month becomes the series and the count stays the value. All storage stays in the
 * base fields.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using DevExpress.XtraCharts;

namespace CYVIREN.Assistente.Chamado {
    #region class ENT_Chamado_EvolucaoAtendimento_Departamentos
    /// <summary>
    /// Definação dos campos de ENT_Chamado_EvolucaoAtendimento_Departamentos);
    /// </summary>
    [Serializable]
    public class ENT_Chamado_EvolucaoAtendimento_Departamentos : IObjeto
    {
        //Declaração das Variaveis
        private Int32 aPes_CodigoCliente;
        /// <summary>
        /// These backing fields are touched only by the properties below; the subclass reaches them
        /// through base calls.
        /// </summary>
        private String aPes_FantasiaCliente;
        private String aMes;
        private Int32 aAno;
        private String aDepartamento;
        private Int32 aTotalChamados;
        
        //Construtor da classe
        public ENT_Chamado_EvolucaoAtendimento_Departamentos(){}
        
        #region Gets e Sets
        /// <summary>
        /// Maps to source field Pes_Codigo rather than a name matching the property, and Visivel
        /// false hides it from the grid.
        /// </summary>
        [Templates.TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.Leitura)]
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pPes_CodigoCliente", Campo = "Pes_Codigo", Tamanho = 30, Titulo = "Código Cliente", Visivel = false, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Inteiro)]
        public virtual Int32 pPes_CodigoCliente {
            get { return aPes_CodigoCliente; }
            set { aPes_CodigoCliente = value; }
        }
        /// <summary>
        /// The client name is read from Pes_Fantasia and kept on the row, though it is not shown.
        /// </summary>
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pPes_FantasiaCliente", Campo = "Pes_Fantasia", Tamanho = 300, Titulo = "Cliente", Visivel = false, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.data)]
        [Templates.TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.Leitura)]
        public virtual String pPes_FantasiaCliente {
            get { return aPes_FantasiaCliente; }
            set { aPes_FantasiaCliente = value; }
        }
        /// <summary>
        /// In the base entity the month is the qualitative chart argument, so each distinct month
        /// string is a category along the argument axis.
        /// </summary>
        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Qualitative, TipoTemplate = TipoDadoGrafico.Argument)]
        [Templates.TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.Leitura)]
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pMes", Campo = "Mes", Tamanho = 50, Titulo = "Mes", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.data)]
        public virtual String pMes {
            get { return aMes; }
            set { aMes = value; }
        }
        /// <summary>
        /// The year is hidden and has no chart attribute, so it takes no part in plotting.
        /// </summary>
        [Templates.TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.Leitura)]
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pAno", Campo = "Ano", Tamanho = 50, Titulo = "Ano", Visivel = false, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.Inteiro)]
        public virtual Int32 pAno {
            get { return aAno; }
            set { aAno = value; }
        }
        /// <summary>
        /// The department has no chart attribute in the base entity; the subclass adds one to make
        /// it the argument.
        /// </summary>
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pDepartamento", Campo = "Departamento", Tamanho = 80, Titulo = "Departamento", Visivel = true, OrdemVisualizacao = 4, TipoCampo = TiposdeCampos.data)]
        [Templates.TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.Leitura)]
        public virtual String pDepartamento {
            get { return aDepartamento; }
            set { aDepartamento = value; }
        }
        /// <summary>
        /// The count is the numeric chart value, with general number format and
        /// ResolveSobrePosicaoLabel set to true.
        /// </summary>
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pTotalChamados", Campo = "TotalChamados", Tamanho = 80, Titulo = "Total Chamados", Visivel = true, OrdemVisualizacao = 5, TipoCampo = TiposdeCampos.data)]
        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Numerical, TipoTemplate = TipoDadoGrafico.Value, FormatacaoNumerica = NumericFormat.General, ResolveSobrePosicaoLabel = true)]
        [Templates.TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.Leitura)]
        public virtual Int32 pTotalChamados {
            get { return aTotalChamados; }
            set { aTotalChamados = value; }
        }
        #endregion
    }
    #endregion

    #region class TMP_Chamado_EvolucaoAtendimento_Departamentos
    /// <summary>
    /// Definação dos campos de TMP_Chamado_EvolucaoAtendimento_Departamentos);
    /// </summary>
    [Templates.TemplatesdaClasse(ImageLarge = "CYVIREN.Anexos.imagens.default_32x32.ico", ImageSmall = "CYVIREN.Anexos.imagens.icone_36x36.ico", tbl_PadronizarTituloColunas = true)]
    [Serializable]
    public class TMP_Chamado_EvolucaoAtendimento_Departamentos : ENT_Chamado_EvolucaoAtendimento_Departamentos {
        /// <summary>
        /// The department replaces the month as the qualitative argument, so points are grouped by
        /// department.
        /// </summary>
        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Qualitative, TipoTemplate = TipoDadoGrafico.Argument)]
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pDepartamento", Campo = "Departamento", Tamanho = 80, Titulo = "Departamento", Visivel = true, OrdemVisualizacao = 4, TipoCampo = TiposdeCampos.data)]
        public override String pDepartamento {
            get { return base.pDepartamento; }
            set { base.pDepartamento = value; }
        }
        /// <summary>
        /// The month moves to the series role, so each month forms its own series across
        /// departments. Together with the argument above, this turns the base month-by-count chart
        /// into a department-by-month comparison.
        /// </summary>
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pMes", Campo = "Mes", Tamanho = 50, Titulo = "Mes", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.data)]
        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Qualitative, TipoTemplate = TipoDadoGrafico.Series)]
        [Templates.TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.Leitura)]
        public override String pMes {
            get { return base.pMes; }
            set { base.pMes = value; }
        }
        /// <summary>
        /// Unlike the base, the count here is typed Inteiro and sets no numeric format or label
        /// overlap option.
        /// </summary>
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pTotalChamados", Campo = "TotalChamados", Tamanho = 80, Titulo = "Total Chamados", Visivel = true, OrdemVisualizacao = 5, TipoCampo = TiposdeCampos.Inteiro)]
        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Numerical, TipoTemplate = TipoDadoGrafico.Value)]
        public override Int32 pTotalChamados {
            // Storage remains the base field, so a value set through either type is the same
            // value.
            get { return base.pTotalChamados; }
            set { base.pTotalChamados = value; }
        }
    }
    #endregion
}
