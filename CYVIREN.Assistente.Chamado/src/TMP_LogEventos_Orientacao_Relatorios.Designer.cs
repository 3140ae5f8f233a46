using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;



namespace CYVIREN.Assistente.Chamado
{
    public class TMP_LogEventos_Orientacao_Relatorios : ENT_LogEventos_Relatorio
    {


        public TMP_LogEventos_Orientacao_Relatorios()
            : base()
        {
        }

        public override int pSolucoes
        {
            get { return base.pSolucoes; }
            set { base.pSolucoes = value; }
        }

    }
}
