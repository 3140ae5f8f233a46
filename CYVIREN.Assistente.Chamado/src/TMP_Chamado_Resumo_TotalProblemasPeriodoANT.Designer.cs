using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using DevExpress.XtraCharts;



namespace CYVIREN.Assistente.Chamado
{
    public class TMP_Chamado_Resumo_TotalProblemasPeriodoANT : ENT_Chamado_Resumo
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

        [Templates.TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Numerical, TipoTemplate = TipoDadoGrafico.ValoresVisualizar, FormatacaoNumerica = NumericFormat.Number, ResolveSobrePosicaoLabel = true)]
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pTotalProblemasPeriodoANT", Campo = "TotalProblemasPeriodoANT", Tamanho = 50, Titulo = "Problemas Período Anterior", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Inteiro)]
        public override int pTotalProblemasPeriodoANT
        {
            get
            {
                return base.pTotalProblemasPeriodoANT;
            }
            set
            {
                base.pTotalProblemasPeriodoANT = value;
            }
        }


    }
}
