/*
 * A Windows Forms screen that lists the installations of one repository code and the ordered
 * packages of the selected installation, and fetches missing package files from Dropbox or FTP
 * into the repository's MSI folder. It also starts the installation on a BackgroundWorker. Most
 * handlers act on oInstalacaoVigente, so AtualizaPacotesInstalacao must run before them. Each
 * installation's log-change event copies its log into txtLog, which keeps itself scrolled to the
 * end. Dropbox progress arrives through an event, while FTP progress is polled by a one-second
 * timer. Failures are caught in each handler and shown in a message box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYVIREN.FrameWork.GridControl;
using System.Linq;
using CYVIREN.FrameWork.Biblioteca.Dynamic;
using DevExpress.XtraGrid.Columns;
using CYVIREN.Apoio;
using System.IO;
using System.Reflection;
using AppLimit.CloudComputing.SharpBox;
using System.Data.Linq;
using CYVIREN.Assistente.Cloud;

namespace CYVIREN.Deploy
{
    public partial class FRM_Deploy : Form
    {
        /// <summary>
        /// The business object; its pErro is empty after a successful query and holds the message
        /// otherwise, so callers check it instead of catching an exception.
        /// </summary>
        BLL_Deploy bllDeploy;
        DAL oDAL = new DAL();
        BackgroundWorker backgroundWorker1 = new BackgroundWorker();
        DropBox oDropBox = new DropBox();
        /// <summary>
        /// The FTP client currently in use, created on demand in VerificaBaixarCloud and read by
        /// the timer while a download is running.
        /// </summary>
        CYVIREN.Apoio.FtpClient ftp = null;
        /// <summary>
        /// Account code the current ftp client was built for, so packages of the same account reuse
        /// it.
        /// </summary>
        int? iCodigoSincronizaFTP = null;
        CYVIREN.Apoio.Biblioteca clBiblioteca = new CYVIREN.Apoio.Biblioteca();
        System.Windows.Forms.Timer timerFTPDownload = new System.Windows.Forms.Timer();
        /// <summary>
        /// Installation whose packages are shown in gridPacotes; the verify, download, install and
        /// mark-all handlers all read it.
        /// </summary>
        ENT_Instalacao oInstalacaoVigente = null;
        public FRM_Deploy(int End_Codigo, string aConexao)
        {
            InitializeComponent();
            try
            {
                bllDeploy = new BLL_Deploy();
                bllDeploy.pStringConexao = aConexao;
                bllDeploy.pDAL_Deploy = new DAL_Deploy();
                // Exact text match of End_Codigo against the installation's repository, so only
                // installations of that one repository are listed.
                GrupoBusca gbBuscaRep = new GrupoBusca_E(new string[1] { "deployinstalacao_repositorio.End_Codigo" }, new PredicadoDinamico.ModoBusca[1] { PredicadoDinamico.ModoBusca.Exato }, new PredicadoDinamico.TipoBusca[1] { PredicadoDinamico.TipoBusca.Texto }, new object[] { End_Codigo });

                BindingList<ENT_Instalacao> lstInstalacao = new BindingList<ENT_Instalacao>();
                lstInstalacao = (BindingList<ENT_Instalacao>)bllDeploy.Instalacao_SelecionaDados(new GrupoBusca[1] { gbBuscaRep}, new ENT_Instalacao(), lstInstalacao.GetType());
                if (!bllDeploy.pErro.Equals(""))
                    throw new Exception(bllDeploy.pErro);

                // Each installation's log change updates txtLog, so the box shows the log of
                // whichever installation wrote last.
                foreach (ENT_Instalacao Ins in lstInstalacao)
                    Ins.pIns_LogInstalacao_OnChanged += new ENT_Instalacao.pIns_LogInstalacaoOnChanged(instalacao_pIns_LogInstalacao_OnChanged);

                gridProjetoInstalacao.DataSource = lstInstalacao;
                gridViewProjetosInstalacao.Template = new ENT_Instalacao();

                // The first installation's packages load at once, which also sets
                // oInstalacaoVigente and runs the installed-software check.
                if (lstInstalacao.Count > 0)
                    AtualizaPacotesInstalacao(lstInstalacao[0]);

                backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
                backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
                // Cancellation support is what makes CancelAsync in btnExecutar_Click legal;
                // without it that call would throw.
                backgroundWorker1.WorkerReportsProgress = true;
                backgroundWorker1.WorkerSupportsCancellation = true;

                oDropBox.DownloadProgress += new DropBox.FileOperationProgressChanged(DonwloadDownloadProgress);

                // Polls FTP progress once a second; started only after an FTP download is
                // launched.
                timerFTPDownload.Interval = 1000;
                timerFTPDownload.Tick += new EventHandler(TimerFTPDownload_Tick);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Houve um problema na criação da tela de deploy: " + ex.Message);
            }
        }

        void DonwloadDownloadProgress(object sender, AppLimit.CloudComputing.SharpBox.FileDataTransferEventArgs e)
        {
            try
            {

                // Keeps the transfer going; setting it true would ask the storage library to stop.
                e.Cancel = false;
                bcdownload.EditValue = e.PercentageProgress;
                // Refresh repaints the controls right away instead of waiting for queued paint
                // messages.
                bcdownload.Refresh();
                lblProcessoDownload.Text = "Progresso Download: " + e.FileSystemEntry.Name;
                lblProcessoDownload.Refresh();
                gcPacotes.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Problemas no processo de download: " + ex.Message);
            }
        }

        private void TimerFTPDownload_Tick(object sender, EventArgs e)
        {
            // While the client reports a download in progress, the bar and label mirror its
            // percentage and file name.
            if (ftp != null && ftp.pDownloadEmAndamento == true)
            {
                bcdownload.EditValue = ftp.pProgressoDownload; 
                lblProcessoDownload.Text = "Arquivo: " + ftp.pNomeArquivoSendoBaixado;
                lblProcessoDownload.Refresh();
                gcPacotes.Refresh();
                bcdownload.Refresh();
            }
            else
            {
                // The timer stops itself once the download is no longer in progress, leaving the
                // last percentage on the bar.
                timerFTPDownload.Stop();
                bcdownload.EditValue = ftp.pProgressoDownload;
                lblProcessoDownload.Text = "Progresso Download";
            }
        }

        void instalacao_pIns_LogInstalacao_OnChanged(object sender)
        {
            try
            {
                ENT_Instalacao oInstalacao = sender as ENT_Instalacao;

                // Replaces the whole text with the installation's full log, which raises
                // txtLog_TextChanged and scrolls to the end.
                txtLog.Text = oInstalacao.pIns_LogInstalacao;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Houve um problema na manutenção as informações de log (instalacao_pIns_LogInstalacao_OnChanged): " + ex.Message);
            }
        }

        private void SetSelection()
        {
            // Putting the caret after the last character and scrolling to it keeps the newest log
            // line visible.
            txtLog.SelectionStart = txtLog.Text.Length;
            txtLog.ScrollToCaret();
        }

        private bool AtualizaPacotesInstalacao(ENT_Instalacao oInstalacaoSelecionada)
        {
            try
            {
                // Packages are queried only once per installation and cached in pListaPacotes, so
                // focusing the same row again reuses the list.
                if (oInstalacaoSelecionada.pListaPacotes == null || oInstalacaoSelecionada.pListaPacotes.Count == 0)
                {
                    GrupoBusca gbBuscaRep = new GrupoBusca_E(new string[1] { "Ins_ID" }, new PredicadoDinamico.ModoBusca[1] { PredicadoDinamico.ModoBusca.Exato }, new PredicadoDinamico.TipoBusca[1] { PredicadoDinamico.TipoBusca.Texto }, new object[] { oInstalacaoSelecionada.pIns_ID });

                    BindingList<ENT_Pacote> lstPacotes = new BindingList<ENT_Pacote>();
                    lstPacotes = (BindingList<ENT_Pacote>)bllDeploy.Instalacao_Pacote_SelecionaDados(new GrupoBusca[1] { gbBuscaRep }, new ENT_Pacote(), lstPacotes.GetType());
                    if (!bllDeploy.pErro.Equals(""))
                        throw new Exception(bllDeploy.pErro);

                    // The cache is stored sorted by pOrdem, so packages are visited and installed
                    // in that order.
                    oInstalacaoSelecionada.pListaPacotes = new BindingList<ENT_Pacote>(lstPacotes.OrderBy(x => x.pOrdem).ToList());
                }

                if (gridPacotes.DataSource != null)
                    gridPacotes.DataSource = null;

                gridPacotes.DataSource = oInstalacaoSelecionada.pListaPacotes.OrderBy(x => x.pOrdem).ToList();

                if (gridViewPacotes.Template == null)
                    gridViewPacotes.Template = new ENT_Pacote();

                // Must be set before the click below, because btnVerificar_Click reads
                // oInstalacaoVigente.
                oInstalacaoVigente = oInstalacaoSelecionada;

                // Clicking the button resets the installed flags and checks again which packages
                // are installed.
                btnVerificar.PerformClick();

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Houve um problema na seleção dos pacotes da instalação: " + ex.Message);
                return false;
            }
        }

        private bool AutenticaDropBox(ENT_Pacote opacote)
        {
            try
            {
                // A package without a cloud account code skips authentication and still returns
                // true.
                if (opacote.pCloud.pCCl_Codigo.HasValue)
                {
                    if (!Directory.Exists(@"C:\Repositorio"))
                        Directory.CreateDirectory(@"C:\Repositorio");

                    // The stored token bytes are written to this fixed file because Autenticacao
                    // takes a file path.
                    string endDestino = @"C:\Repositorio\DropBoxTokenand";

                    byte[] ByteArray = opacote.pCloud.pCCl_ArquivoToken;
                    using (Stream sArquivoToken = new MemoryStream(ByteArray, 0, ByteArray.Length))
                    {
                        sArquivoToken.Write(ByteArray, 0, ByteArray.Length);
                        using (var fileStream = System.IO.File.Create(endDestino, (int)sArquivoToken.Length))
                        {
                            fileStream.Write(ByteArray, 0, ByteArray.Length);
                        }
                        sArquivoToken.Flush();
                        sArquivoToken.Close();
                        sArquivoToken.Dispose();
                    }

                    try
                    {
                        if (!oDropBox.Autenticacao(endDestino))
                            throw new Exception("Autenticação: " + oDropBox.pErro);
                    }
                    finally
                    {
                        // The token file is deleted whether authentication succeeds, fails or
                        // throws.
                        System.IO.File.Delete(endDestino);
                    }

                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Problemas ao autenticar DropBox: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Fetches, for every package not marked installed, its file or folder when it is missing
        /// from the repository folder. Log lines are appended to the installation's log. Returns
        /// false after showing a message on any error, true otherwise even when nothing was
        /// downloaded.
        /// </summary>
        public bool VerificaBaixarCloud()
        {
            try
            {
                txtLog.Refresh();
                // A missing repository folder is created so downloads have a target.
                if (!Directory.Exists(oInstalacaoVigente.pRepositorio.pDiretorioPacotesMSI))
                {
                    oInstalacaoVigente.pIns_LogInstalacao += "Diretório de repositório dos pacotes MSI não encontrado. Criando em : " + oInstalacaoVigente.pRepositorio.pDiretorioPacotesMSI + "\r\n";
                    Directory.CreateDirectory(oInstalacaoVigente.pRepositorio.pDiretorioPacotesMSI);
                    oInstalacaoVigente.pIns_LogInstalacao += "Diretório de repositório criado.\r\n";
                    txtLog.Refresh();
                }

                // Starts at -1 so the first Dropbox package with an account code always opens a
                // session; later packages of the same account reuse it.
                int? iCodigoSincronizaCloud = -1;
                bool bFazDownLoad = false;
                // Packages flagged as installed, by verification or by ceMarcaTodos, are skipped
                // entirely.
                foreach (ENT_Pacote opacote in oInstalacaoVigente.pListaPacotes.Where(x => x.pPac_EstaInstalado == false))
                {
                    bcdownload.EditValue = 0;
                    String enderecoMsi = oInstalacaoVigente.pRepositorio.pDiretorioPacotesMSI;
                    if (opacote.pCloud.pCCL_Tipo == TipoCloud.Dropbox)
                    {
                        // The session of the package's account is opened before the folder lookup,
                        // which needs it.
                        if (opacote.pCloud.pCCl_Codigo != null && opacote.pCloud.pCCl_Codigo != iCodigoSincronizaCloud)
                        {
                            if (oDropBox.pAutenticado)
                            {
                                // Switching to another account closes the open session first.
                                if (!oDropBox.FechaSessao())
                                    throw new Exception("Fechando Sessão: " + oDropBox.pErro);
                            }
                            if (!AutenticaDropBox(opacote))
                                return false;

                            iCodigoSincronizaCloud = opacote.pCloud.pCCl_Codigo;
                        }

                        bool bIsDir = false;
                        ICloudDirectoryEntry oFolder = null;
                        try
                        {
                            // GetFolder throwing is taken to mean the path is a single file, not a
                            // folder.
                            oFolder = oDropBox.DropBoxStorage.GetFolder(opacote.pPac_ArquivoSuplementarPatchCompleta);
                            bIsDir = true;
                        }
                        catch (Exception) { }

                        if (bIsDir)
                        {
                            // Example: "/Apps/Pacote/" splits into "", "Apps", "Pacote", "", so
                            // index Length-2 gives "Pacote" and the target becomes the repository
                            // folder plus "Pacote\".
                            String[] lstArq = opacote.pPac_ArquivoSuplementarPatchCompleta.Split('/');
                            if (lstArq != null && lstArq.Length > 0)
                                enderecoMsi += lstArq[lstArq.Length - 2].ToString() + "\\";
                            // The folder prefix is added only when the name has no backslash yet,
                            // so repeated runs do not prefix it twice.
                            if (!opacote.pPac_NomeMsi.Contains("\\"))
                                opacote.pPac_NomeMsi = lstArq[lstArq.Length - 2].ToString() + "\\" + opacote.pPac_NomeMsi;
                        }
                        else
                        {
                            enderecoMsi = enderecoMsi + opacote.pPac_NomeMsi;
                        }

                        // Downloads only when the expected local file or folder does not exist
                        // yet.
                        if (((!bIsDir && !File.Exists(enderecoMsi)) || (bIsDir && !Directory.Exists(enderecoMsi))) &&
                            opacote.pPac_EstaInstalado == false)
                        {
                            oInstalacaoVigente.pIns_LogInstalacao += "Pacote " + enderecoMsi + " não existe no diretório de destino. Baixando...\r\n";
                            txtLog.Refresh();
                            if (opacote.pCloud.pCCl_Codigo != null)
                            {
                                if (!bIsDir)
                                {
                                    // A single file goes straight into the repository folder.
                                    if (!oDropBox.Download(opacote.pPac_ArquivoSuplementarPatchCompleta, oInstalacaoVigente.pRepositorio.pDiretorioPacotesMSI))
                                        throw new Exception("Download: " + oDropBox.pErro);
                                }
                                else
                                {
                                    ICloudDirectoryEntry oFolderDownload = oDropBox.DropBoxStorage.GetFolder(opacote.pPac_ArquivoSuplementarPatchCompleta);
                                    // An empty or missing remote folder downloads nothing but
                                    // still counts as done below.
                                    if (oFolderDownload != null && oFolderDownload.ToList().Count > 0)
                                    {
                                        if (!oDropBox.DownloadFolder(oFolderDownload, enderecoMsi))
                                            throw new Exception("Download de diretorio: " + oDropBox.pErro);
                                    }
                                }

                                bFazDownLoad = true;

                                oInstalacaoVigente.pIns_LogInstalacao += "Download efetuado com sucesso.\r\n";
                                txtLog.Refresh();
                            }
                        }

                        if (!bFazDownLoad)
                            oInstalacaoVigente.pIns_LogInstalacao += "Não é necessário fazer download ou não existe arquivos no cloud para serem baixados.\r\n";
                        else
                            oInstalacaoVigente.pIns_LogInstalacao += "Todos os arquivos foram baixados com sucesso.\r\n";
                    }
                    else if (!String.IsNullOrEmpty(opacote.pCloud.pCCl_EnderecoFTP))
                    {
                        // A package of another account gets a client of its own server and credentials.
                        if (ftp == null || opacote.pCloud.pCCl_Codigo != iCodigoSincronizaFTP)
                        {
                            ftp = new FtpClient(opacote.pCloud.pCCl_EnderecoFTP, opacote.pCloud.pCCl_UsuarioFTP, opacote.pCloud.pCCl_SenhaFTP);
                            iCodigoSincronizaFTP = opacote.pCloud.pCCl_Codigo;
                        }

                        bool bIsDir = false;
                        // Asks the FTP server whether the remote path is a folder, which decides
                        // whether a local file or folder is checked.
                        bIsDir = clBiblioteca.FTP_IsDirectory(opacote.pPac_ArquivoSuplementarPatchCompleta, ref ftp);

                        // Example: with the repository folder "D:\Pacotes\" and remote path
                        // "pasta/app.msi", the local path checked is "D:\Pacotes\pasta\app.msi".
                        enderecoMsi = enderecoMsi + opacote.pPac_ArquivoSuplementarPatchCompleta.Replace("/", "\\");

                        if (((!bIsDir && !System.IO.File.Exists(enderecoMsi)) || (bIsDir && !Directory.Exists(enderecoMsi))) 
                            && opacote.pPac_EstaInstalado == false)
                        {
                            oInstalacaoVigente.pIns_LogInstalacao += "Pacote " + enderecoMsi + " não existe no diretório de destino. Baixando...\r\n";
                            // Fills the client's list of files to fetch; nothing is downloaded if
                            // that list stays empty.
                            if (clBiblioteca.PreparaDownloadFTP(ref ftp, opacote.pPac_ArquivoSuplementarPatchCompleta, oInstalacaoVigente.pRepositorio.pDiretorioPacotesMSI, false))
                            {
                                if (ftp.pListaArquivosBaixar.Count > 0)
                                {
                                    if (clBiblioteca.Download_FTP(ref ftp))
                                    {
                                        oInstalacaoVigente.pIns_LogInstalacao += "Conexão do FTP executada e lista baixada. Iniciando download de arquivos.\r\n";
                                        txtLog.Refresh();

                                        // FTP progress is not reported by events, so the timer
                                        // polls the client and updates the bar while files arrive.
                                        timerFTPDownload.Start();
                                        bFazDownLoad = true;
                                    }
                                }
                            }
                        }

                        if (!bFazDownLoad)
                            oInstalacaoVigente.pIns_LogInstalacao += "Não é necessário fazer download ou não existe arquivos no cloud para serem baixados.\r\n";
                        else
                            oInstalacaoVigente.pIns_LogInstalacao += "Todos os arquivos foram indicados para download. Verifique o resultado final.\r\n";
                    }
                }

                // Any Dropbox session still open after the loop is closed.
                if (oDropBox.pAutenticado)
                {
                    if (!oDropBox.FechaSessao())
                        throw new Exception("Fechando Sessão: " + oDropBox.pErro);
                }

                txtLog.Refresh();

                return true;

            }
            catch (Exception ex)
            {
                MessageBox.Show("Houve um problema para verificação e download dos msi via cloud: " + ex.Message);
                return false;
            }
        }

        private void btnRetornar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnVerificar_Click(object sender, EventArgs e)
        {
            try
            {
                //Limpa instalacao do pacote
                foreach (ENT_Pacote oPack in oInstalacaoVigente.pListaPacotes)
                {
                    // Flags are cleared first so only packages found by VerificaSoftwareExiste end
                    // up marked installed.
                    oPack.pPac_EstaInstalado = false;
                    oPack.pPac_VersaoInstalada = "";
                }

                // The grid is refreshed both before and after the check so the cleared state shows
                // while it runs.
                gridViewPacotes.RefreshData();
                gridPacotes.Refresh();

                oInstalacaoVigente.VerificaSoftwareExiste();

                gridViewPacotes.RefreshData();
                gridPacotes.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Houve um problema na busca softwares instalados: " + ex.Message);
            }
        }

        private void txtLog_TextChanged(object sender, EventArgs e)
        {
            // BeginInvoke defers scrolling until the text change has finished; empty text and a
            // hidden form are skipped.
            if (this.Visible && txtLog.Text != null && txtLog.Text != "")
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    SetSelection();
                }));
        }

        private void btnExecutar_Click(object sender, EventArgs e)
        {
            try
            {
                // The button's caption holds the state: "Instalar" starts an installation, any
                // other caption stops it.
                if (btnExecutar.Text == "Instalar")
                {
                    oInstalacaoVigente.pCancelaInstalacaoPacotes = false;

                    // PerformClick runs that button's handler to completion before the worker is
                    // started.
                    btnVerificaRepositorio.PerformClick();
                    
                    // IsBusy guards against starting the worker twice, which would throw.
                    if (!backgroundWorker1.IsBusy)
                        backgroundWorker1.RunWorkerAsync();

                    btnExecutar.Text = "Parar Instalação";
                }
                else
                {
                    // CancelAsync only sets CancellationPending; the installation's own
                    // pCancelaInstalacaoPacotes flag is set as well.
                    backgroundWorker1.CancelAsync();
                    oInstalacaoVigente.pCancelaInstalacaoPacotes = true;
                    btnExecutar.Text = "Instalar";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;

                // CancellationPending is read only once, before ExecutaInstalacao starts on the
                // worker thread.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                }
                else
                {
                    oInstalacaoVigente.ExecutaInstalacao();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Runs on the UI thread when the worker ends, whether finished or cancelled, so
                // the grid shows new state and the caption resets.
                gridViewPacotes.RefreshData();
                gridPacotes.Refresh();

                btnExecutar.Text = "Instalar";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void gridViewProjetosInstalacao_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                // Negative handles mean no data row is focused, so nothing is loaded.
                if (e.FocusedRowHandle < 0)
                    return;

                ENT_Instalacao oInstalacaoSelecionada = (ENT_Instalacao)gridViewProjetosInstalacao.GetRow(e.FocusedRowHandle);

                AtualizaPacotesInstalacao(oInstalacaoSelecionada);

                oInstalacaoVigente = oInstalacaoSelecionada;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Houve um problema na busca de pacotes da instalação (gridViewProjetosInstalacao_FocusedRowChanged): " + ex.Message);
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            try
            {
                // VerificaBaixarCloud shows its own errors and returns false; the result is not
                // read here.
                VerificaBaixarCloud();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Houve um problema na verificação dos pacotes no repositorio " + ex.Message);
            }
        }

        private void FRM_Deploy_Shown(object sender, EventArgs e)
        {
            // Checks installed software again each time the form is shown.
            btnVerificar.PerformClick();
        }

        private void ceMarcaTodos_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                foreach (ENT_Pacote oPack in oInstalacaoVigente.pListaPacotes)
                {
                    // Marking all as installed excludes every package from VerificaBaixarCloud,
                    // which visits only packages whose flag is false.
                    oPack.pPac_EstaInstalado = ceMarcaTodos.Checked;
                }

                gridViewPacotes.RefreshData();
                gridPacotes.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Houve um problema na seleção dos softwares para instalar." + ex.Message);
            }
        }
    }
}
