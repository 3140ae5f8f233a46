using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using DevExpress.XtraCharts;



namespace CYVIREN.Assistente.Chamado
{
    public class TMP_Chamado_Resumo_Categoria : ENT_Chamado_Resumo
    {
        private string aCategoria;

        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Qualitative, TipoTemplate = TipoDadoGrafico.AgrupadorInformacao)]
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pCategoria", Campo = "Categoria", Tamanho = 50, Titulo = "Categoria", Visivel = true, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Texto)]
        public virtual string pCategoria
        {
            get { return aCategoria; }
            set { aCategoria = value; }
        }

        [Atributos.AtributosdasPropriedades(NomePropriedade = "pTotalGeralPeriodo", Campo = "TotalGeralPeriodo", Tamanho = 50, Titulo = "Total", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Inteiro)]
        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Numerical, TipoTemplate = TipoDadoGrafico.ValoresVisualizar, FormatacaoNumerica = NumericFormat.General, ResolveSobrePosicaoLabel = true)]
        public override int pTotalGeralPeriodo
        {
            get
            {
                return base.pTotalGeralPeriodo;
            }
            set
            {
                base.pTotalGeralPeriodo = value;
            }
        }


    }
}
