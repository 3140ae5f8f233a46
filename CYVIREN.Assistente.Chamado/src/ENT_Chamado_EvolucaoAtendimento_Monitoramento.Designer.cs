using System.Data.Linq.Mapping;
using System.Data.Linq;
using CYVIREN.FrameWork.Biblioteca.Templates;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using DevExpress.XtraCharts;

namespace CYVIREN.Assistente.Chamado {
	public class ENT_Chamado_EvolucaoAtendimento_Monitoramento : ENT_Chamado_EvolucaoAtendimento_Categoria {
        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Numerical, TipoTemplate = TipoDadoGrafico.ValoresVisualizar, FormatacaoNumerica = NumericFormat.General, ResolveSobrePosicaoLabel = true)]
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pTotalChamados", Campo = "TotalChamados", Tamanho = 80, Titulo = "Total Monitoramento", Visivel = true, OrdemVisualizacao = 5, TipoCampo = TiposdeCampos.Texto)]
        [Templates.TemplatesdasPropriedades(TipoTemplate = TiposTemplate.GridMoeda, ReadOnly = true)]
        public override int pTotalChamados
        {
            get
            {
                return base.pTotalChamados;
            }
            set
            {
                base.pTotalChamados = value;
            }
        }
    }
}
