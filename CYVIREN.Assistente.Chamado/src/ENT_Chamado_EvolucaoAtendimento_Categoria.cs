/*
 * Holds one row of the per-category ticket evolution report: the client's code and trade name, a
 * month, a year, a category and a total ticket count. Each property carries framework attributes.
 * Campo maps it to a result column, and Titulo, Visivel and OrdemVisualizacao set its grid title,
 * whether it shows and where it sits. pMes and pTotalChamados also carry chart-template attributes
 * that mark them as chart data members, on a qualitative and a numerical scale.
 * IBLL_Chamado.Chamados_EvolucaoAtendimento_Categoria receives an instance of this type together
 * with the list type for the query.
 */
using System.Data.SqlClient;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using DevExpress.XtraCharts;

namespace CYVIREN.Assistente.Chamado
{
    public class ENT_Chamado_EvolucaoAtendimento_Categoria : IObjeto
    {
        private int aPes_CodigoCliente;
        /// <summary>
        /// Visivel is false, so the client code maps to the Pes_Codigo column but stays hidden in
        /// the grid. It is still the first property in display order.
        /// </summary>
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pPes_CodigoCliente", Campo = "Pes_Codigo", Tamanho = 30, Titulo = "Código Cliente", Visivel = false, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.INT)]
        [Templates.TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.PERSONALIZADO)]
        public virtual int pPes_CodigoCliente
        {
            get { return aPes_CodigoCliente; }
            set { aPes_CodigoCliente = value; }
        }

        private string aPes_FantasiaCliente;
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pPes_FantasiaCliente", Campo = "Pes_Fantasia", Tamanho = 300, Titulo = "Cliente", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.STRING)]
        [Templates.TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.PERSONALIZADO)]
        public virtual string pPes_FantasiaCliente
        {
            get { return aPes_FantasiaCliente; }
            set { aPes_FantasiaCliente = value; }
        }

        private string aMes;
        /// <summary>
        /// The month is kept as a string and placed on a qualitative chart scale, so its values act
        /// as category labels rather than numbers.
        /// </summary>
        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Qualitative, TipoTemplate = TipoDadoGrafico.GRUPOPARETO)]
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pMes", Campo = "Mes", Tamanho = 50, Titulo = "Mes", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.STRING)]
        [Templates.TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.PERSONALIZADO)]
        public virtual string pMes
        {
            get { return aMes; }
            set { aMes = value; }
        }

        private int aAno;
        /// <summary>
        /// pAno and pMes both use OrdemVisualizacao 3, so this attribute does not tell apart their
        /// relative order in the grid.
        /// </summary>
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pAno", Campo = "Ano", Tamanho = 50, Titulo = "Ano", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.INT)]
        [Templates.TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.PERSONALIZADO)]
        public virtual int pAno
        {
            get { return aAno; }
            set { aAno = value; }
        }

        private string aCategoria;
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pCategoria", Campo = "Categoria", Tamanho = 80, Titulo = "Categoria", Visivel = true, OrdemVisualizacao = 4, TipoCampo = TiposdeCampos.STRING)]
        [Templates.TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.PERSONALIZADO)]
        public virtual string pCategoria
        {
            get { return aCategoria; }
            set { aCategoria = value; }
        }

        private int aTotalChamados;
        /// <summary>
        /// The total ticket count is the numeric chart member, with general number formatting.
        /// ResolveSobrePosicaoLabel is set to true for its labels.
        /// </summary>
        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Numerical, TipoTemplate = TipoDadoGrafico.GRUPOPARETO2, FormatacaoNumerica = NumericFormat.General, ResolveSobrePosicaoLabel = true)]
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pTotalChamados", Campo = "TotalChamados", Tamanho = 80, Titulo = "Total Chamados", Visivel = true, OrdemVisualizacao = 5, TipoCampo = TiposdeCampos.STRING)]
        [Templates.TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.PERSONALIZADO)]
        public virtual int pTotalChamados
        {
            get { return aTotalChamados; }
            set { aTotalChamados = value; }
        }
        
    }

}
