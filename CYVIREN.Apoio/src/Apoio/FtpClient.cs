using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Cliente FTP (FtpWebRequest, modo binário e passivo) que baixa os arquivos de um cloud FTP.
    /// Os caminhos remotos são relativos ao endereço base informado no construtor; os erros ficam
    /// em pErro.
    /// </summary>
    public class FtpClient
    {
        #region Variáveis Locais...
        private const int TempoLimite = 30000;
        private readonly string aEndereco;
        private readonly NetworkCredential aCredencial;
        private volatile bool aDownloadEmAndamento = false;
        private volatile int aProgressoDownload = 0;
        private volatile string aNomeArquivoSendoBaixado = "";
        private volatile string aErro = "";
        private List<string> aListaArquivosBaixar = new List<string>();
        private string aDiretorioDestino = "";
        #endregion

        #region Construtores
        /// <summary>
        /// Endereco: URL ftp:// com a pasta base, por exemplo "ftp://servidor:21/pacotes/". Sem
        /// usuário, o acesso é anônimo.
        /// </summary>
        public FtpClient(string Endereco, string Usuario, string Senha)
        {
            aEndereco = (Endereco ?? "").Trim();
            if (!aEndereco.EndsWith("/"))
                aEndereco += "/";

            if (String.IsNullOrEmpty(Usuario))
                aCredencial = new NetworkCredential("anonymous", "anonymous@");
            else
                aCredencial = new NetworkCredential(Usuario, Senha ?? "");
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Verdadeiro enquanto a lista de arquivos é baixada (Biblioteca.Download_FTP).
        /// </summary>
        public bool pDownloadEmAndamento
        {
            get { return aDownloadEmAndamento; }
            internal set { aDownloadEmAndamento = value; }
        }

        /// <summary>
        /// Progresso, de 0 a 100, do arquivo que está sendo baixado.
        /// </summary>
        public int pProgressoDownload
        {
            get { return aProgressoDownload; }
            internal set { aProgressoDownload = value; }
        }

        /// <summary>
        /// Caminho remoto do arquivo que está sendo baixado.
        /// </summary>
        public string pNomeArquivoSendoBaixado
        {
            get { return aNomeArquivoSendoBaixado; }
            internal set { aNomeArquivoSendoBaixado = value; }
        }

        /// <summary>
        /// Caminhos remotos, relativos ao endereço base, escolhidos por Biblioteca.PreparaDownloadFTP.
        /// </summary>
        public List<string> pListaArquivosBaixar
        {
            get { return aListaArquivosBaixar; }
            internal set { aListaArquivosBaixar = value; }
        }

        /// <summary>
        /// Diretório local de destino informado a Biblioteca.PreparaDownloadFTP.
        /// </summary>
        public string pDiretorioDestino
        {
            get { return aDiretorioDestino; }
            internal set { aDiretorioDestino = value; }
        }

        /// <summary>
        /// Texto do último erro; vazio quando a última operação deu certo.
        /// </summary>
        public string pErro
        {
            get { return aErro; }
            internal set { aErro = value ?? ""; }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Verdadeiro quando o caminho remoto é um diretório. Caminho terminado em "/" é diretório;
        /// senão pergunta ao servidor (a listagem responde: diretório; o tamanho responde: arquivo).
        /// Caminho inexistente ou servidor inacessível: falso, com o motivo em pErro.
        /// </summary>
        public bool EhDiretorio(string Caminho)
        {
            aErro = "";
            Caminho = Caminho ?? "";
            if (Caminho == "" || Caminho.EndsWith("/"))
                return true;

            try
            {
                ListaNomes(Caminho);
                return true;
            }
            catch (WebException e) when (NaoDisponivel(e))
            {
                // Não é um diretório: confere se é um arquivo.
            }
            catch (Exception e)
            {
                aErro = "Erro ao consultar " + Caminho + " no FTP: " + DescreveErro(e);
                return false;
            }

            if (TamanhoArquivo(Caminho) < 0)
                aErro = "Caminho " + Caminho + " não encontrado no FTP: " + aErro;
            return false;
        }

        /// <summary>
        /// Caminhos de todos os arquivos do diretório remoto e de seus subdiretórios, relativos ao
        /// endereço base; null em caso de erro (motivo em pErro).
        /// </summary>
        public List<string> ListaArquivos(string Caminho)
        {
            aErro = "";
            List<string> oLista = new List<string>();
            try
            {
                string sDiretorio = (Caminho ?? "").TrimEnd('/');
                ListaArquivos(sDiretorio, ListaNomes(sDiretorio), oLista);
                return oLista;
            }
            catch (Exception e)
            {
                aErro = "Erro ao listar " + Caminho + " no FTP: " + DescreveErro(e);
                return null;
            }
        }

        private void ListaArquivos(string Diretorio, List<string> Nomes, List<string> Lista)
        {
            string sPrefixo = Diretorio == "" ? "" : Diretorio + "/";
            foreach (string sNome in Nomes)
            {
                string sCaminho = sPrefixo + sNome;
                List<string> oNomes;
                try
                {
                    oNomes = ListaNomes(sCaminho);
                }
                catch (WebException e) when (NaoDisponivel(e))
                {
                    // Não é diretório: é arquivo.
                    Lista.Add(sCaminho);
                    continue;
                }
                ListaArquivos(sCaminho, oNomes, Lista);
            }
        }

        /// <summary>
        /// Tamanho, em bytes, do arquivo remoto; -1 em caso de erro (motivo em pErro). Pede o SIZE e,
        /// se o servidor o recusar (há os que só o aceitam em modo binário, e o FtpWebRequest só
        /// manda o TYPE antes de transferências), lê o tamanho da listagem do arquivo.
        /// </summary>
        public long TamanhoArquivo(string Caminho)
        {
            aErro = "";
            try
            {
                FtpWebRequest oRequisicao = CriaRequisicao(Caminho, WebRequestMethods.Ftp.GetFileSize);
                using (FtpWebResponse oResposta = (FtpWebResponse)oRequisicao.GetResponse())
                    return oResposta.ContentLength;
            }
            catch (WebException e) when (e.Status == WebExceptionStatus.ProtocolError)
            {
                aErro = DescreveErro(e);
            }
            catch (Exception e)
            {
                aErro = "Erro ao pedir o tamanho de " + Caminho + " no FTP: " + DescreveErro(e);
                return -1;
            }

            try
            {
                FtpWebRequest oRequisicao = CriaRequisicao(Caminho, WebRequestMethods.Ftp.ListDirectoryDetails);
                using (FtpWebResponse oResposta = (FtpWebResponse)oRequisicao.GetResponse())
                using (StreamReader oLeitor = new StreamReader(oResposta.GetResponseStream()))
                {
                    // Formato Unix: "-rw-r--r-- 1 dono grupo 3000000 Dec 13 23:42 app.msi".
                    Match oTamanho = Regex.Match(oLeitor.ReadToEnd(),
                        @"^-\S*\s.*?\s(\d+)\s+(Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec)\s",
                        RegexOptions.Multiline | RegexOptions.IgnoreCase);
                    if (oTamanho.Success)
                    {
                        aErro = "";
                        return long.Parse(oTamanho.Groups[1].Value);
                    }
                }
            }
            catch (Exception e)
            {
                aErro = DescreveErro(e);
            }
            aErro = "Erro ao pedir o tamanho de " + Caminho + " no FTP: " + aErro;
            return -1;
        }

        /// <summary>
        /// Baixa o arquivo remoto para ArquivoLocal (a pasta já deve existir), atualizando
        /// pNomeArquivoSendoBaixado e pProgressoDownload. Em caso de erro, apaga o arquivo
        /// incompleto e devolve falso (motivo em pErro).
        /// </summary>
        public bool BaixaArquivo(string Caminho, string ArquivoLocal)
        {
            aErro = "";
            aNomeArquivoSendoBaixado = Caminho;
            aProgressoDownload = 0;

            long lTamanho = TamanhoArquivo(Caminho);
            aErro = "";
            bool bCriouArquivo = false;
            try
            {
                FtpWebRequest oRequisicao = CriaRequisicao(Caminho, WebRequestMethods.Ftp.DownloadFile);
                using (FtpWebResponse oResposta = (FtpWebResponse)oRequisicao.GetResponse())
                using (Stream oEntrada = oResposta.GetResponseStream())
                using (FileStream oSaida = new FileStream(ArquivoLocal, FileMode.Create, FileAccess.Write))
                {
                    bCriouArquivo = true;
                    byte[] aBuffer = new byte[65536];
                    long lLidos = 0;
                    int iLidos;
                    while ((iLidos = oEntrada.Read(aBuffer, 0, aBuffer.Length)) > 0)
                    {
                        oSaida.Write(aBuffer, 0, iLidos);
                        lLidos += iLidos;
                        if (lTamanho > 0)
                            aProgressoDownload = (int)Math.Min(100, lLidos * 100 / lTamanho);
                    }
                }
                aProgressoDownload = 100;
                return true;
            }
            catch (Exception e)
            {
                aErro = "Erro ao baixar " + Caminho + " do FTP: " + DescreveErro(e);
                try
                {
                    if (bCriouArquivo && File.Exists(ArquivoLocal))
                        File.Delete(ArquivoLocal);
                }
                catch (Exception)
                {
                }
                return false;
            }
        }

        /// <summary>
        /// Nomes (sem o caminho) do conteúdo do diretório remoto.
        /// </summary>
        private List<string> ListaNomes(string Diretorio)
        {
            string sDiretorio = Diretorio.TrimEnd('/');
            FtpWebRequest oRequisicao = CriaRequisicao(sDiretorio == "" ? "" : sDiretorio + "/", WebRequestMethods.Ftp.ListDirectory);
            List<string> oNomes = new List<string>();
            using (FtpWebResponse oResposta = (FtpWebResponse)oRequisicao.GetResponse())
            using (StreamReader oLeitor = new StreamReader(oResposta.GetResponseStream()))
            {
                string sLinha;
                while ((sLinha = oLeitor.ReadLine()) != null)
                {
                    // Há servidores que devolvem o caminho junto com o nome.
                    string sNome = sLinha.TrimEnd('\r').TrimEnd('/');
                    sNome = sNome.Substring(sNome.LastIndexOf('/') + 1);
                    if (sNome != "" && sNome != "." && sNome != "..")
                        oNomes.Add(sNome);
                }
            }
            return oNomes;
        }

        private FtpWebRequest CriaRequisicao(string Caminho, string Metodo)
        {
            string sCaminho = "";
            foreach (string sParte in (Caminho ?? "").TrimStart('/').Split('/'))
                sCaminho += (sCaminho == "" ? "" : "/") + Uri.EscapeDataString(sParte);
            if ((Caminho ?? "").EndsWith("/") && sCaminho != "")
                sCaminho += "/";

            FtpWebRequest oRequisicao = (FtpWebRequest)WebRequest.Create(new Uri(aEndereco + sCaminho));
            oRequisicao.Method = Metodo;
            oRequisicao.Credentials = aCredencial;
            oRequisicao.UseBinary = true;
            oRequisicao.UsePassive = true;
            oRequisicao.KeepAlive = false;
            oRequisicao.Proxy = null;
            oRequisicao.Timeout = TempoLimite;
            oRequisicao.ReadWriteTimeout = TempoLimite;
            return oRequisicao;
        }

        /// <summary>
        /// Verdadeiro quando o servidor recusou o caminho (550 ou 450: não existe ou não é do tipo
        /// pedido); falso para os demais erros (conexão, login...).
        /// </summary>
        private static bool NaoDisponivel(WebException e)
        {
            FtpWebResponse oResposta = e.Response as FtpWebResponse;
            return e.Status == WebExceptionStatus.ProtocolError && oResposta != null
                && (oResposta.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable
                    || oResposta.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailableOrBusy);
        }

        private static string DescreveErro(Exception e)
        {
            string sErro = e.Message;
            FtpWebResponse oResposta = (e as WebException)?.Response as FtpWebResponse;
            string sResposta = oResposta?.StatusDescription?.Trim() ?? "";
            if (sResposta != "" && !sErro.Contains(sResposta))
                sErro += " (" + sResposta + ")";
            return sErro.Replace("\r", "").Replace("\n", " ");
        }
        #endregion
    }
}
