using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using DevExpress.XtraCharts;



namespace CYVIREN.Assistente.Chamado
{
    public class TMP_Chamado_Resumo_TotalDuvidasPeriodo : ENT_Chamado_Resumo
    {
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pPes_FantasiaCliente", Campo = "Pes_FantasiaCliente", Tamanho = 50, Titulo = "Cliente", Visivel = true, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Texto)]
        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Qualitative, TipoTemplate = TipoDadoGrafico.AgrupadorInformacao)]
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

        [Atributos.AtributosdasPropriedades(NomePropriedade = "pTotalDuvidasPeriodo", Campo = "TotalDuvidasPeriodo", Tamanho = 50, Titulo = "Dúvidas", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Inteiro)]
        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Numerical, TipoTemplate = TipoDadoGrafico.ValoresVisualizar, FormatacaoNumerica = NumericFormat.Number, ResolveSobrePosicaoLabel = true)]
        public override int pTotalDuvidasPeriodo
        {
            get
            {
                return base.pTotalDuvidasPeriodo;
            }
            set
            {
                base.pTotalDuvidasPeriodo = value;
            }
        }


    }
}
