using System.ServiceProcess;

namespace CYVIREN.Servico
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada do serviço: o gerenciador de serviços (no Windows o SCM, aqui o
        /// mono-service) inicia o ServicoAssistente.
        /// </summary>
        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new ServicoAssistente() });
        }
    }
}
