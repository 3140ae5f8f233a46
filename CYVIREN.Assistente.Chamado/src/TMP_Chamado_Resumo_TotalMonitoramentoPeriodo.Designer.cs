using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using DevExpress.XtraCharts;



namespace CYVIREN.Assistente.Chamado
{
    public class TMP_Chamado_Resumo_TotalMonitoramentoPeriodo : ENT_Chamado_Resumo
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

        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Numerical, TipoTemplate = TipoDadoGrafico.ValoresVisualizar, FormatacaoNumerica = NumericFormat.Number, ResolveSobrePosicaoLabel = true)]
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pTotalMonitoramentoPeriodo", Campo = "TotalMonitoramentoPeriodo", Tamanho = 50, Titulo = "Monitoramento", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Inteiro)]
        public override int pTotalMonitoramentoPeriodo
        {
            get
            {
                return base.pTotalMonitoramentoPeriodo;
            }
            set
            {
                base.pTotalMonitoramentoPeriodo = value;
            }
        }


    }
}
