using System.Data.Linq.Mapping;
using System.Data.Linq;
using CYVIREN.FrameWork.Biblioteca.Templates;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using DevExpress.XtraCharts;

namespace CYVIREN.Assistente.Chamado {
	public class ENT_Chamado_EvolucaoAtendimento_Duvidas : ENT_Chamado_EvolucaoAtendimento_Categoria {
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pTotalChamados", Campo = "TotalChamados", Tamanho = 80, Titulo = "Total Dúvidas", Visivel = true, OrdemVisualizacao = 5, TipoCampo = TiposdeCampos.Texto)]
        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Numerical, TipoTemplate = TipoDadoGrafico.ValoresVisualizar, FormatacaoNumerica = NumericFormat.General, ResolveSobrePosicaoLabel = true)]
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
