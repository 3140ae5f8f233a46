using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Download de arquivos de um cloud FTP (FtpClient).
    /// </summary>
    public partial class Biblioteca
    {
        #region Métodos
        /// <summary>
        /// Verdadeiro quando o caminho remoto (relativo ao endereço do FTP) é um diretório. Em caso
        /// de erro devolve falso, com o motivo em ftp.pErro.
        /// </summary>
        public bool FTP_IsDirectory(string Caminho, ref FtpClient ftp)
        {
            if (ftp == null)
                return false;

            return ftp.EhDiretorio((Caminho ?? "").TrimStart('/'));
        }

        /// <summary>
        /// Preenche ftp.pListaArquivosBaixar com o arquivo remoto, ou com todos os arquivos do
        /// diretório remoto e de seus subdiretórios, deixando de fora os que já existem em
        /// DiretorioDestino, a não ser que Sobrepor seja verdadeiro. Em caso de erro devolve falso,
        /// com o motivo em ftp.pErro e em oListaLogErros.
        /// </summary>
        public bool PreparaDownloadFTP(ref FtpClient ftp, string CaminhoRemoto, string DiretorioDestino, bool Sobrepor)
        {
            if (ftp == null)
                return false;

            if (ftp.pDownloadEmAndamento)
                return ErroFTP("PreparaDownloadFTP", ftp, "Já existe um download do FTP em andamento.");

            ftp.pErro = "";
            ftp.pListaArquivosBaixar = new List<string>();
            ftp.pDiretorioDestino = DiretorioDestino ?? "";
            if (ftp.pDiretorioDestino == "")
                return ErroFTP("PreparaDownloadFTP", ftp, "Diretório de destino do download do FTP não informado.");

            try
            {
                string sCaminho = (CaminhoRemoto ?? "").TrimStart('/');
                List<string> oArquivos;
                if (ftp.EhDiretorio(sCaminho))
                    oArquivos = ftp.ListaArquivos(sCaminho);
                else if (ftp.pErro == "")
                    oArquivos = new List<string> { sCaminho };
                else
                    oArquivos = null;

                if (oArquivos == null)
                    return ErroFTP("PreparaDownloadFTP", ftp, ftp.pErro);

                foreach (string sArquivo in oArquivos)
                {
                    if (Sobrepor || !File.Exists(CaminhoLocal(ftp.pDiretorioDestino, sArquivo)))
                        ftp.pListaArquivosBaixar.Add(sArquivo);
                }
                return true;
            }
            catch (Exception e)
            {
                return ErroFTP("PreparaDownloadFTP", ftp, "Erro ao preparar o download do FTP: " + e.Message);
            }
        }

        /// <summary>
        /// Começa a baixar, numa thread à parte, os arquivos de ftp.pListaArquivosBaixar para
        /// ftp.pDiretorioDestino, criando as pastas necessárias. ftp.pDownloadEmAndamento fica
        /// verdadeiro até o fim (ou até o primeiro erro, que fica só em ftp.pErro). Devolve falso se
        /// o download não pôde começar.
        /// </summary>
        public bool Download_FTP(ref FtpClient ftp)
        {
            if (ftp == null)
                return false;

            if (ftp.pDownloadEmAndamento)
                return ErroFTP("Download_FTP", ftp, "Já existe um download do FTP em andamento.");

            FtpClient oFtp = ftp;
            List<string> oArquivos = new List<string>(oFtp.pListaArquivosBaixar ?? new List<string>());
            string sDestino = oFtp.pDiretorioDestino;

            oFtp.pErro = "";
            oFtp.pProgressoDownload = 0;
            oFtp.pDownloadEmAndamento = true;
            try
            {
                Thread oThread = new Thread(() => BaixaArquivosFTP(oFtp, oArquivos, sDestino));
                oThread.IsBackground = true;
                oThread.Name = "Download FTP";
                oThread.Start();
                return true;
            }
            catch (Exception e)
            {
                oFtp.pDownloadEmAndamento = false;
                return ErroFTP("Download_FTP", oFtp, "Erro ao iniciar o download do FTP: " + e.Message);
            }
        }

        private bool ErroFTP(string Metodo, FtpClient ftp, string Erro)
        {
            ftp.pErro = Erro;
            if (oListaLogErros != null)
                oListaLogErros.Add(new object[] { Metodo, Erro });
            return false;
        }

        private static void BaixaArquivosFTP(FtpClient ftp, List<string> Arquivos, string Destino)
        {
            try
            {
                foreach (string sArquivo in Arquivos)
                {
                    string sLocal = CaminhoLocal(Destino, sArquivo);
                    string sPasta = Path.GetDirectoryName(sLocal);
                    if (!String.IsNullOrEmpty(sPasta))
                        Directory.CreateDirectory(sPasta);

                    if (!ftp.BaixaArquivo(sArquivo, sLocal))
                        return;
                }
            }
            catch (Exception e)
            {
                ftp.pErro = "Erro no download do FTP: " + e.Message;
            }
            finally
            {
                ftp.pDownloadEmAndamento = false;
            }
        }

        /// <summary>
        /// Caminho local do arquivo remoto (do FTP ou da nuvem): Diretorio + caminho remoto, com as
        /// barras trocadas pelo separador de pastas do sistema ("\" no Windows); sem Diretorio, o
        /// caminho remoto.
        /// </summary>
        private static string CaminhoLocal(string Diretorio, string CaminhoRemoto)
        {
            string sCaminho = Diretorio;
            if (sCaminho != "" && !sCaminho.EndsWith("\\") && !sCaminho.EndsWith("/"))
                sCaminho += "\\";
            return (sCaminho + CaminhoRemoto).Replace('/', '\\').Replace('\\', Path.DirectorySeparatorChar);
        }
        #endregion
    }
}
