/*
 * Redefines the total-count column of a category evolution view so the inherited count is titled
 * Total Problemas, shown at display position 5 and plotted as the numeric chart value. Its storage
 * stays in the base class.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using DevExpress.XtraCharts;

namespace CYVIREN.Assistente.Chamado
{
    #region class ENT_Chamado_EvolucaoAtendimento_Categoria_Problemas
    /// <summary>
    /// Definação dos campos de ENT_Chamado_EvolucaoAtendimento_Categoria_Problemas);
    /// </summary>
    [Templates.TemplatesdaClasse(ImageLarge = "CYVIREN.Anexos.imagens.default_32x32.ico", ImageSmall = "CYVIREN.Anexos.imagens.icone_36x36.ico", tbl_PadronizarTituloColunas = true)]
    [Serializable]
    public class ENT_Chamado_EvolucaoAtendimento_Categoria_Problemas : ENT_Chamado_EvolucaoAtendimento_Categoria
    {
        /// <summary>
        /// Campo still names TotalChamados, the same field the base maps. Only the title and the
        /// chart and read-only settings are declared here.
        /// </summary>
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pTotalChamados", Campo = "TotalChamados", Tamanho = 80, Titulo = "Total Problemas", Visivel = true, OrdemVisualizacao = 5, TipoCampo = TiposdeCampos.data)]
        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Numerical, TipoTemplate = TipoDadoGrafico.Value, FormatacaoNumerica = NumericFormat.General, ResolveSobrePosicaoLabel = true)]
        [Templates.TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.Leitura)]
        public override Int32 pTotalChamados {
            // Reads and writes pass straight to the base property, so this class keeps no separate
            // value.
            get { return base.pTotalChamados; }
            set { base.pTotalChamados = value; }
        }
    }
    #endregion
}
