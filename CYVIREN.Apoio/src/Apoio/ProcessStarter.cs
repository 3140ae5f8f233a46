using System.Diagnostics;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Inicia um programa para o usuário logado (o serviço usa para abrir o plug-in).
    /// </summary>
    public class ProcessStarter
    {
        #region Propriedades
        /// <summary>
        /// Nome do programa iniciado
        /// </summary>
        public string ProcessName { get; set; }
        /// <summary>
        /// Caminho completo do executável
        /// </summary>
        public string ProcessPath { get; set; }
        /// <summary>
        /// Argumentos da linha de comando
        /// </summary>
        public string Arguments { get; set; }
        #endregion

        #region Métodos
        /// <summary>
        /// Inicia ProcessPath com Arguments, sem esperar. Se o programa não puder ser iniciado, a exceção
        /// vai para quem chamou.
        /// </summary>
        public void Run()
        {
            Process.Start(new ProcessStartInfo(ProcessPath, Arguments ?? "") { UseShellExecute = false }).Dispose();
        }
        #endregion
    }
}
