using System;
using System.IO;
using AppLimit.CloudComputing.SharpBox;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Sessão no DropBox (pelo SharpBox) para baixar os pacotes e arquivos das ações: autentica com
    /// o arquivo de token da conta, baixa arquivos e pastas e repassa o progresso em DownloadProgress.
    /// </summary>
    public class DropBox
    {
        #region Delegates e Eventos
        public delegate void FileOperationProgressChanged(object sender, FileDataTransferEventArgs e);

        /// <summary>
        /// Progresso de cada arquivo baixado por Download ou DownloadFolder; e.Cancel = true
        /// interrompe o download.
        /// </summary>
        public event FileOperationProgressChanged DownloadProgress;
        #endregion

        #region Variáveis Locais...
        private readonly CloudStorage aDropBoxStorage = new CloudStorage();
        private string aErro = "";
        #endregion

        #region Propriedades
        /// <summary>
        /// Armazenamento da conta; GetFolder só responde depois de Autenticacao.
        /// </summary>
        public CloudStorage DropBoxStorage
        {
            get { return aDropBoxStorage; }
        }

        public string pErro
        {
            get { return aErro; }
        }

        /// <summary>
        /// Verdadeiro enquanto há uma sessão aberta (entre Autenticacao e FechaSessao).
        /// </summary>
        public bool pAutenticado
        {
            get { return aDropBoxStorage.IsOpened; }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Abre a sessão com o token guardado no arquivo ArquivoToken; uma sessão já aberta é fechada
        /// antes.
        /// </summary>
        public bool Autenticacao(string ArquivoToken)
        {
            aErro = "";
            try
            {
                if (aDropBoxStorage.IsOpened)
                    aDropBoxStorage.Close();

                ICloudStorageAccessToken oToken;
                using (FileStream oArquivo = File.OpenRead(ArquivoToken))
                    oToken = aDropBoxStorage.DeserializeSecurityToken(oArquivo);

                aDropBoxStorage.Open(oToken);
                return true;
            }
            catch (UnauthorizedAccessException e)
            {
                aErro = "Token recusado pelo DropBox: " + e.Message;
                return false;
            }
            catch (Exception e)
            {
                aErro = "Arquivo de token " + ArquivoToken + " não pôde ser lido: " + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Baixa o arquivo CaminhoArquivo do DropBox (ex.: "/Pacotes/app.msi") para a pasta
        /// DiretorioDestino, criando-a se não existir.
        /// </summary>
        public bool Download(string CaminhoArquivo, string DiretorioDestino)
        {
            aErro = "";
            try
            {
                if (!aDropBoxStorage.IsOpened)
                {
                    aErro = "Sessão do DropBox não autenticada.";
                    return false;
                }

                string sCaminho = CaminhoArquivo.Replace('\\', '/').TrimEnd('/');
                int iBarra = sCaminho.LastIndexOf('/');
                string sPasta = iBarra <= 0 ? "/" : sCaminho.Substring(0, iBarra);
                string sNome = sCaminho.Substring(iBarra + 1);

                ICloudDirectoryEntry oPasta = aDropBoxStorage.GetFolder(sPasta);

                if (!Directory.Exists(DiretorioDestino))
                    Directory.CreateDirectory(DiretorioDestino);

                aDropBoxStorage.DownloadFile(oPasta, sNome, DiretorioDestino, RepassaProgresso);
                return true;
            }
            catch (Exception e)
            {
                aErro = "Arquivo " + CaminhoArquivo + " não pôde ser baixado: " + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Baixa os arquivos da Pasta para DiretorioDestino e as subpastas para subpastas de mesmo
        /// nome, criando as pastas que não existirem.
        /// </summary>
        public bool DownloadFolder(ICloudDirectoryEntry Pasta, string DiretorioDestino)
        {
            aErro = "";
            try
            {
                if (!aDropBoxStorage.IsOpened)
                {
                    aErro = "Sessão do DropBox não autenticada.";
                    return false;
                }

                return BaixaPasta(Pasta, DiretorioDestino);
            }
            catch (Exception e)
            {
                aErro = "Pasta " + (Pasta == null ? "" : Pasta.Name) + " não pôde ser baixada: " + e.Message;
                return false;
            }
        }

        private bool BaixaPasta(ICloudDirectoryEntry Pasta, string DiretorioDestino)
        {
            if (!Directory.Exists(DiretorioDestino))
                Directory.CreateDirectory(DiretorioDestino);

            foreach (ICloudFileSystemEntry oEntrada in Pasta)
            {
                ICloudDirectoryEntry oSubPasta = oEntrada as ICloudDirectoryEntry;
                if (oSubPasta != null)
                    BaixaPasta(oSubPasta, Path.Combine(DiretorioDestino, oSubPasta.Name));
                else
                    aDropBoxStorage.DownloadFile(Pasta, oEntrada.Name, DiretorioDestino, RepassaProgresso);
            }
            return true;
        }

        /// <summary>
        /// Fecha a sessão aberta por Autenticacao.
        /// </summary>
        public bool FechaSessao()
        {
            aErro = "";
            try
            {
                if (aDropBoxStorage.IsOpened)
                    aDropBoxStorage.Close();
                return true;
            }
            catch (Exception e)
            {
                aErro = "Sessão do DropBox não pôde ser fechada: " + e.Message;
                return false;
            }
        }

        private void RepassaProgresso(object sender, FileDataTransferEventArgs e)
        {
            FileOperationProgressChanged oEvento = DownloadProgress;
            if (oEvento != null)
                oEvento(this, e);
        }
        #endregion
    }
}
