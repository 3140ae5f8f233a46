using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Text;
using System.Threading;
using SocketEnumerador;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Execução das ações programadas (ComandosAcoes) pelo serviço.
    /// </summary>
    public partial class Biblioteca
    {
        #region Métodos
        /// <summary>
        /// Executa pComando com pParametros, sem download. Com pRetornarResultado, as linhas da saída
        /// vão para pRetornoComando. Erros em oListaLogErros, devolvendo falso.
        /// </summary>
        public bool ExecutaAcao(ref ComandosAcoes oComandosAcoes)
        {
            return ExecutaComandoAcao(oComandosAcoes);
        }

        /// <summary>
        /// Baixa pArquivoBaixar (arquivo ou pasta) do DropBox, com o token pTokenCloud, para
        /// pDiretorioExecucao e executa a ação. Um arquivo que já existe só é baixado de novo com
        /// pSobreporDownload.
        /// </summary>
        public bool ExecutaAcao(ref ComandosAcoes oComandosAcoes, ref DropBox oDropBox)
        {
            if (oComandosAcoes == null || oDropBox == null)
                return ErroAcao("Ação ou DropBox não informado.");

            if (!String.IsNullOrEmpty(oComandosAcoes.pArquivoBaixar))
            {
                string sToken = Path.GetTempFileName();
                try
                {
                    File.WriteAllText(sToken, oComandosAcoes.pTokenCloud ?? "", new UTF8Encoding(false));
                    if (!oDropBox.Autenticacao(sToken))
                        return ErroAcao("Autenticação no DropBox: " + oDropBox.pErro);

                    string sDestino = oComandosAcoes.pDiretorioExecucao ?? "";
                    string sArquivo = oComandosAcoes.pArquivoBaixar.Replace('\\', '/').TrimEnd('/');
                    string sLocal = CaminhoLocal(sDestino, sArquivo.Substring(sArquivo.LastIndexOf('/') + 1));

                    AppLimit.CloudComputing.SharpBox.ICloudDirectoryEntry oPasta = null;
                    try
                    {
                        oPasta = oDropBox.DropBoxStorage.GetFolder(sArquivo);
                    }
                    catch (Exception)
                    {
                        // Não é pasta: é arquivo.
                    }

                    bool bBaixou = true;
                    if (oPasta != null)
                        bBaixou = oDropBox.DownloadFolder(oPasta, CaminhoLocal(sDestino, ""));
                    else if (oComandosAcoes.pSobreporDownload || !File.Exists(sLocal))
                        bBaixou = oDropBox.Download(sArquivo, CaminhoLocal(sDestino, ""));

                    if (!bBaixou)
                        return ErroAcao("Download do DropBox: " + oDropBox.pErro);
                }
                catch (Exception e)
                {
                    return ErroAcao("Erro no download do DropBox: " + e.Message);
                }
                finally
                {
                    File.Delete(sToken);
                    if (oDropBox.pAutenticado)
                        oDropBox.FechaSessao();
                }
            }

            return ExecutaComandoAcao(oComandosAcoes);
        }

        /// <summary>
        /// Baixa do FTP a lista que PreparaDownloadFTP já montou em ftp (Download_FTP, numa thread à
        /// parte: ftp.pDownloadEmAndamento e ftp.pProgressoDownload mostram o andamento), espera o fim
        /// e executa a ação, de modo que pRetornoComando já tem a saída quando volta. Se o download
        /// falhar, o erro vai para oListaLogErros e a ação não é executada.
        /// </summary>
        public bool ExecutaAcao(ref ComandosAcoes oComandosAcoes, ref FtpClient ftp)
        {
            if (oComandosAcoes == null || ftp == null)
                return ErroAcao("Ação ou FTP não informado.");

            if (!Download_FTP(ref ftp))
                return false;

            while (ftp.pDownloadEmAndamento)
                Thread.Sleep(500);

            if (ftp.pErro != "")
                return ErroAcao("Download do FTP: " + ftp.pErro);
            return ExecutaComandoAcao(oComandosAcoes);
        }

        /// <summary>
        /// Executa pComando (procurado primeiro em pDiretorioExecucao) em pDiretorioExecucao e espera
        /// o fim. Com pUsuario, executa como esse usuário (só no Windows). Com pRetornarResultado, as
        /// linhas da saída padrão e de erro são acrescentadas a pRetornoComando, que é trocado por
        /// uma lista nova no fim (quem percorre a lista anterior não é afetado).
        /// </summary>
        private bool ExecutaComandoAcao(ComandosAcoes oComandosAcoes)
        {
            if (oComandosAcoes == null || String.IsNullOrEmpty(oComandosAcoes.pComando))
                return ErroAcao("Comando da ação não informado.");

            try
            {
                string sDiretorio = oComandosAcoes.pDiretorioExecucao ?? "";
                string sComando = oComandosAcoes.pComando;
                if (sDiretorio != "" && File.Exists(CaminhoLocal(sDiretorio, sComando)))
                    sComando = CaminhoLocal(sDiretorio, sComando);

                ProcessStartInfo oInicio = new ProcessStartInfo(sComando, oComandosAcoes.pParametros ?? "");
                oInicio.UseShellExecute = false;
                oInicio.CreateNoWindow = true;
                if (sDiretorio != "" && Directory.Exists(CaminhoLocal(sDiretorio, "")))
                    oInicio.WorkingDirectory = CaminhoLocal(sDiretorio, "");

                if (!String.IsNullOrEmpty(oComandosAcoes.pUsuario))
                {
                    // O Mono aceita UserName e ignora: o programa rodaria como o serviço.
                    if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                        throw new PlatformNotSupportedException("Execução como o usuário " + oComandosAcoes.pUsuario + " não é suportada neste sistema.");

                    string[] sUsuario = oComandosAcoes.pUsuario.Split('\\');
                    oInicio.Domain = sUsuario.Length > 1 ? sUsuario[0] : "";
                    oInicio.UserName = sUsuario[sUsuario.Length - 1];
                    SecureString oSenha = new SecureString();
                    foreach (char cLetra in oComandosAcoes.pSenha ?? "")
                        oSenha.AppendChar(cLetra);
                    oInicio.Password = oSenha;
                    oInicio.LoadUserProfile = true;
                }

                ListaRetornoComando<string> oRetorno = new ListaRetornoComando<string>(
                    oComandosAcoes.pRetornoComando ?? new ListaRetornoComando<string>());
                oInicio.RedirectStandardOutput = oComandosAcoes.pRetornarResultado;
                oInicio.RedirectStandardError = oComandosAcoes.pRetornarResultado;

                using (Process oProcesso = new Process())
                {
                    oProcesso.StartInfo = oInicio;
                    DataReceivedEventHandler oLinha = (s, e) =>
                    {
                        if (e.Data != null)
                            lock (oRetorno)
                                oRetorno.Add(e.Data);
                    };
                    oProcesso.OutputDataReceived += oLinha;
                    oProcesso.ErrorDataReceived += oLinha;

                    oProcesso.Start();
                    if (oComandosAcoes.pRetornarResultado)
                    {
                        oProcesso.BeginOutputReadLine();
                        oProcesso.BeginErrorReadLine();
                    }
                    oProcesso.WaitForExit();
                }

                if (oComandosAcoes.pRetornarResultado)
                    oComandosAcoes.pRetornoComando = oRetorno;
                return true;
            }
            catch (Exception e)
            {
                return ErroAcao("Erro ao executar " + oComandosAcoes.pComando + " " + oComandosAcoes.pParametros + ": " + e.Message);
            }
        }

        private bool ErroAcao(string Erro)
        {
            if (oListaLogErros != null)
                oListaLogErros.Add(new object[] { "ExecutaAcao", Erro });
            return false;
        }
        #endregion
    }
}
