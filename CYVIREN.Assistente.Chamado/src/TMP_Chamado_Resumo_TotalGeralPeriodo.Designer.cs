using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using DevExpress.XtraCharts;



namespace CYVIREN.Assistente.Chamado
{
    public class TMP_Chamado_Resumo_TotalGeralPeriodo : ENT_Chamado_Resumo
    {

        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Qualitative, TipoTemplate = TipoDadoGrafico.AgrupadorInformacao)]
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pPes_FantasiaCliente", Campo = "Pes_FantasiaCliente", Tamanho = 50, Titulo = "Cliente", Visivel = true, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Texto)]
        public override string pPes_FantasiaCliente
        {
            get
            {
                return base.pPes_FantasiaCliente;
            }
            set
            {
                base.pPes_FantasiaCliente = value;
            }
        }

        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Numerical, TipoTemplate = TipoDadoGrafico.ValoresVisualizar, FormatacaoNumerica = NumericFormat.General, ResolveSobrePosicaoLabel = true)]
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pTotalGeralPeriodo", Campo = "TotalGeralPeriodo", Tamanho = 50, Titulo = "Período Atual", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Inteiro)]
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
