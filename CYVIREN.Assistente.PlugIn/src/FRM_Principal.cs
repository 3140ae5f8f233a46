using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Messaging;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using CYVIREN.Apoio;
using CYVIREN.Assistente.Chamado;
using CYVIREN.Deploy;
using CYVIREN.FrameWork.Biblioteca.Criptografia;
using CYVIREN.FrameWork.UI.Alerta;

namespace CYVIREN.Assistente.PlugIn
{
    /// <summary>
    /// Janela principal do plug-in: envia os comandos do usuário ao serviço pela fila ComandosPlugin e
    /// mostra no log o que o serviço publica nas filas Monitoramento, Assistente e Socket: as linhas
    /// InformesLista| vão para DAL.ListaInformes, as InventarioInforme| viram alertas e uma
    /// MensagemAgente abre FRM_MensagemAgente. O que só a sessão do usuário faz, o serviço pede pela
    /// fila Assistente: as partes do inventário (RealizaInventarioMapeamentos|, ...Impressoras| e
    /// ...Email|, com o Equ_Codigo) e as ações programadas que rodam como o usuário (ComandosAcoes).
    /// </summary>
    public class FRM_Principal : Form
    {
        #region Variáveis Locais...
        private const string FilaComandosPlugin = ".\\Private$\\ComandosPlugin";
        private const string ArquivoRetornoAcao = "c:\\Repositorio\\ConteudoRetornoAcaoProgramada.txt";
        private static readonly string[] FilasServico = { ".\\Private$\\Monitoramento", ".\\Private$\\Assistente", ".\\Private$\\Socket" };

        private static FRM_Principal aInstancia = null;
        private MessageQueue aMQComandosPlugin = null;
        private readonly MessageQueue[] aFilasServico = new MessageQueue[FilasServico.Length];
        private bool aIniciaOculto;
        private string aUltimaMensagemAgente = "";
        private readonly ENT_ControleAlerta aAlerta = new ENT_ControleAlerta();

        private MenuStrip msMenu;
        private TextBox txtLog;
        private NotifyIcon niBandeja;
        private Timer tmFilas;
        #endregion

        #region Contrutores
        private FRM_Principal(string[] args)
        {
            aIniciaOculto = Array.Exists(args ?? new string[0], a => a.Contains("min"));
            InitializeComponent();
            CreateHandle();
        }

        /// <summary>
        /// Devolve a janela principal do processo, criando-a na primeira chamada.
        /// </summary>
        public static FRM_Principal Instancia(string[] args)
        {
            if (aInstancia == null || aInstancia.IsDisposed)
                aInstancia = new FRM_Principal(args);
            return aInstancia;
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Fila lida pelo serviço (MQComandosPlugin); nula enquanto não pôde ser aberta.
        /// </summary>
        public MessageQueue pMQComandosPlugin
        {
            get { return aMQComandosPlugin; }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Envia o texto de um comando à fila do serviço (usado quando o plug-in já está aberto).
        /// </summary>
        public static void EnviaComando(string comando)
        {
            using (MessageQueue mq = AbreFila(FilaComandosPlugin))
                mq.Send(comando);
        }

        private static MessageQueue AbreFila(string caminho)
        {
            MessageQueue mq = MessageQueue.Exists(caminho) ? new MessageQueue(caminho) : MessageQueue.Create(caminho);
            mq.Formatter = new XmlMessageFormatter(new Type[] { typeof(string) });
            return mq;
        }

        /// <summary>
        /// Abre as filas que ainda não estão abertas; o timer tenta de novo as que falharem.
        /// </summary>
        private void PreparaFilas()
        {
            try
            {
                if (aMQComandosPlugin == null)
                    aMQComandosPlugin = AbreFila(FilaComandosPlugin);

                for (int i = 0; i < FilasServico.Length; i++)
                    if (aFilasServico[i] == null)
                    {
                        aFilasServico[i] = AbreFila(FilasServico[i]);
                        aFilasServico[i].BeginReceive(MessageQueue.InfiniteTimeout, aFilasServico[i], RecebeMensagem);
                    }
                tmFilas.Enabled = false;
            }
            catch (Exception ex)
            {
                AppendLog("Enfileiramento de mensagens indisponível: " + ex.Message);
                tmFilas.Enabled = true;
            }
        }

        private void RecebeMensagem(IAsyncResult resultado)
        {
            MessageQueue mq = (MessageQueue)resultado.AsyncState;
            try
            {
                System.Messaging.Message mensagem = mq.EndReceive(resultado);
                object corpo;
                try
                {
                    corpo = mensagem.Body;
                }
                catch (InvalidOperationException)
                {
                    // Not a text: the Assistente queue also brings a MensagemAgente. Read with a
                    // formatter of its own, since Mono's formatter tries only its first type.
                    mensagem.Formatter = new XmlMessageFormatter(new Type[] { typeof(MensagemAgente) });
                    corpo = mensagem.Body;
                }
                if (corpo is MensagemAgente)
                    BeginInvoke(new Action<MensagemAgente>(MostraMensagemAgente), (MensagemAgente)corpo);
                else
                {
                    string texto = corpo.ToString().TrimEnd();
                    // The service repeats its status on the Assistente queue with every line it
                    // logs: the log shows it again only when it changes.
                    bool repetida = mq == aFilasServico[1] && texto == aUltimaMensagemAgente;
                    if (mq == aFilasServico[1])
                        aUltimaMensagemAgente = texto;
                    if (!repetida)
                        BeginInvoke(new Action<string>(TrataLinha), texto);
                }
            }
            catch (Exception ex)
            {
                if (IsDisposed)
                    return;
                AppendLog("Erro ao ler a fila " + mq.Path + ": " + ex.Message);
            }
            if (!IsDisposed)
                mq.BeginReceive(MessageQueue.InfiniteTimeout, mq, RecebeMensagem);
        }

        /// <summary>
        /// Registra a linha recebida e atende os informes que ela traz.
        /// </summary>
        private void TrataLinha(string texto)
        {
            AppendLog(texto);
            int posicao = texto.IndexOf("InformesLista|");
            if (posicao >= 0)
                DAL.ListaInformes.Add(new ENT_Informes { pInf_MensagemCompleta = texto.Substring(posicao + "InformesLista|".Length) });
            posicao = texto.IndexOf("InventarioInforme|");
            if (posicao >= 0)
                aAlerta.MostraAlerta(this, "Informe", texto.Substring(posicao + "InventarioInforme|".Length));
            if (texto.StartsWith("RealizaInventario") && texto.Contains("|"))
                Task.Run(() => RealizaInventarioUsuario(texto));
            else if (texto.Contains("<ComandosAcoes"))
                Task.Run(() => ExecutaAcaoUsuario(texto));
        }

        /// <summary>
        /// Coleta a parte do inventário pedida (mapeamentos, impressoras ou e-mails do usuário) e a
        /// grava no equipamento que o pedido traz.
        /// </summary>
        private void RealizaInventarioUsuario(string texto)
        {
            try
            {
                string[] Partes = texto.Split('|');
                int Equ_Codigo = Convert.ToInt32(Partes[1]);
                Biblioteca clBiblioteca = new Biblioteca();
                DAL oDAL = new DAL();
                string Parte;
                int Itens;
                bool Gravou;
                switch (Partes[0])
                {
                    case "RealizaInventarioMapeamentos":
                        var Mapeamentos = clBiblioteca.InformacoesdeMapeamento();
                        Parte = "mapeamentos";
                        Itens = Mapeamentos.Count;
                        Gravou = oDAL.Inventario_GravaDadosUsuario(Equ_Codigo, Mapeamentos, null, null);
                        break;
                    case "RealizaInventarioImpressoras":
                        var Impressoras = clBiblioteca.InformacoesdeImpressoras();
                        Parte = "impressoras";
                        Itens = Impressoras.Count;
                        Gravou = oDAL.Inventario_GravaDadosUsuario(Equ_Codigo, null, Impressoras, null);
                        break;
                    case "RealizaInventarioEmail":
                        var Emails = clBiblioteca.InformacoesdeEmail();
                        Parte = "e-mails";
                        Itens = Emails.Count;
                        Gravou = oDAL.Inventario_GravaDadosUsuario(Equ_Codigo, null, null, Emails);
                        break;
                    default:
                        return;
                }

                foreach (object[] Erro in clBiblioteca.oListaLogErros)
                    AppendLog(Erro[1].ToString());
                AppendLog(Gravou ? "Inventário de " + Parte + " do equipamento " + Equ_Codigo + " gravado: " + Itens + " item(ns)."
                                 : "Problemas ao gravar o inventário de " + Parte + ": " + oDAL.Erro);
            }
            catch (Exception ex)
            {
                AppendLog("Problemas ao realizar o inventário pedido (" + texto + "): " + ex.Message);
            }
        }

        /// <summary>
        /// Executa a ação programada que o serviço mandou rodar como o usuário, como o serviço executa
        /// as suas: baixa antes o arquivo da nuvem ou do FTP, quando a ação tem um, e grava o
        /// resultado para o EqA_Codigo que o serviço pôs entre colchetes no fim dos parâmetros (a
        /// saída no arquivo ArquivoRetornoAcao, ou um caminho vazio quando não houve saída).
        /// </summary>
        private void ExecutaAcaoUsuario(string texto)
        {
            try
            {
                var Lista = SocketEnumerador.RegrasComunicacao.LeComando(texto);
                if (Lista == null)
                    throw new Exception(SocketEnumerador.RegrasComunicacao.Erro);

                foreach (SocketEnumerador.ComandosAcoes oComandosAcoes in Lista.OfType<SocketEnumerador.ComandosAcoes>())
                {
                    SocketEnumerador.ComandosAcoes oAcao = oComandosAcoes;
                    int Inicio = oAcao.pParametros.LastIndexOf('[');
                    int EqA_Codigo = Convert.ToInt32(oAcao.pParametros.Substring(Inicio + 1, oAcao.pParametros.Length - Inicio - 2));
                    oAcao.pParametros = oAcao.pParametros.Substring(0, Inicio);
                    AppendLog("Executando a ação programada " + EqA_Codigo + ": " + oAcao.pComando + " " + oAcao.pParametros);

                    Biblioteca clBiblioteca = new Biblioteca();
                    if (!string.IsNullOrEmpty(oAcao.pTokenCloud))
                    {
                        DropBox oDropBox = new DropBox();
                        clBiblioteca.ExecutaAcao(ref oAcao, ref oDropBox);
                    }
                    else if (!string.IsNullOrEmpty(oAcao.pCCl_EnderecoFTP))
                    {
                        FtpClient ftp = new FtpClient(oAcao.pCCl_EnderecoFTP, oAcao.pCCl_UsuarioFTP, oAcao.pCCl_SenhaFTP);
                        if (clBiblioteca.PreparaDownloadFTP(ref ftp, oAcao.pArquivoBaixar, oAcao.pDiretorioExecucao, oAcao.pSobreporDownload))
                        {
                            if (ftp.pListaArquivosBaixar.Count > 0)
                                clBiblioteca.ExecutaAcao(ref oAcao, ref ftp);
                            else
                                clBiblioteca.ExecutaAcao(ref oAcao);
                        }
                    }
                    else
                        clBiblioteca.ExecutaAcao(ref oAcao);

                    // Como no serviço, os erros vão para a saída da ação.
                    StringBuilder sRetorno = new StringBuilder();
                    foreach (string Linha in oAcao.pRetornoComando ?? new SocketEnumerador.ListaRetornoComando<string>())
                        sRetorno.Append(Linha + "\r\n");
                    foreach (object[] Erro in clBiblioteca.oListaLogErros)
                    {
                        AppendLog(Erro[1].ToString());
                        sRetorno.Append(Erro[1] + "\r\n");
                    }

                    if (sRetorno.Length > 0)
                        File.WriteAllText(ArquivoRetornoAcao, sRetorno.ToString(), Encoding.ASCII);

                    DAL oDAL = new DAL();
                    oDAL.AcoesProgamadasGravaResultado(EqA_Codigo, sRetorno.Length > 0 ? ArquivoRetornoAcao : "");
                    if (!oDAL.Erro.Equals(""))
                        throw new Exception(oDAL.Erro);
                    AppendLog("Ação programada " + EqA_Codigo + " executada. Resultado gravado.");
                }
            }
            catch (Exception ex)
            {
                AppendLog("Problemas ao executar a ação programada: " + ex.Message);
            }
        }

        private void MostraMensagemAgente(MensagemAgente mensagem)
        {
            AppendLog(mensagem.Msg_Titulo + ": " + mensagem.Msg_Texto);
            new FRM_MensagemAgente(mensagem.Msg_Titulo, mensagem.Msg_Texto).Show(this);
        }

        /// <summary>
        /// Abre a lista de informes e pede ao serviço que a envie de novo.
        /// </summary>
        private void AbreInformes()
        {
            DAL.ListaInformes.Clear();
            if (aMQComandosPlugin != null)
                aMQComandosPlugin.Send("Informes");
            new FRM_Informes().Show(this);
        }

        /// <summary>
        /// Abre a pesquisa de chamados (uma por processo); ao fechar, a próxima abertura cria outra.
        /// </summary>
        private void AbreChamados()
        {
            try
            {
                FRM_PesquisaChamado tela = FRM_PesquisaChamado.Instancia();
                if (!tela.Visible)
                {
                    tela.FormClosed += (s, e) => FRM_PesquisaChamado.FechaTela();
                    tela.Show(this);
                }
                tela.Activate();
            }
            catch (Exception ex)
            {
                AppendLog("Problemas ao abrir os chamados: " + ex.Message);
            }
        }

        /// <summary>
        /// Abre o resumo dos atendimentos (um por processo); ao fechar, a próxima abertura cria
        /// outro.
        /// </summary>
        private void AbreResumoChamados()
        {
            try
            {
                Criptografia oCriptografia = new Criptografia();
                oCriptografia.pCaminhoAppConfig = Biblioteca.ProgramFilesx86() + "\\CYVIREN Brasil\\CYVIREN Assistente\\App.config";
                FRM_Chamados_Resumo tela = FRM_Chamados_Resumo.Instancia(oCriptografia.PegaChaveApp("ConnectionString"));
                if (!tela.Visible)
                {
                    tela.FormClosed += (s, e) => FRM_Chamados_Resumo.FechaTela();
                    tela.Show(this);
                }
                tela.Activate();
            }
            catch (Exception ex)
            {
                AppendLog("Problemas ao abrir o resumo dos chamados: " + ex.Message);
            }
        }

        /// <summary>
        /// Abre o deploy das instalações do endereço do cliente: o cliente é achado pela
        /// identificação e o complemento do App.config, como o serviço o acha.
        /// </summary>
        private void AbreDeploy()
        {
            try
            {
                Criptografia oCriptografia = new Criptografia();
                oCriptografia.pCaminhoAppConfig = Biblioteca.ProgramFilesx86() + "\\CYVIREN Brasil\\CYVIREN Assistente\\App.config";
                DAL oDAL = new DAL();
                oDAL.SelecionaCodigoCliente(oCriptografia.PegaChaveApp("Identificacao", 1), Convert.ToInt32(oCriptografia.PegaChaveApp("Complemento", 1)), null);
                if (oDAL.End_CodigoCliente == null)
                {
                    AppendLog("Identificação do cliente informada não encontrada. " + oDAL.Erro);
                    return;
                }
                new FRM_Deploy(oDAL.End_CodigoCliente.Value, oCriptografia.PegaChaveApp("ConnectionString")).Show(this);
            }
            catch (Exception ex)
            {
                AppendLog("Problemas ao abrir o deploy: " + ex.Message);
            }
        }

        /// <summary>
        /// Acrescenta uma linha ao log; pode ser chamado de qualquer thread.
        /// </summary>
        public void AppendLog(string texto)
        {
            if (IsDisposed || string.IsNullOrEmpty(texto))
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(AppendLog), texto);
                return;
            }
            txtLog.AppendText(texto + Environment.NewLine);
        }

        /// <summary>
        /// A janela passa a trabalhar (bandeja e filas) quando é exibida pela primeira vez; com /min
        /// ela fica oculta até o duplo clique na bandeja.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (value && !niBandeja.Visible)
            {
                niBandeja.Visible = true;
                PreparaFilas();
            }
            base.SetVisibleCore(aIniciaOculto ? false : value);
        }

        private void MostraJanela()
        {
            aIniciaOculto = false;
            Show();
            WindowState = FormWindowState.Normal;
            Activate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                niBandeja.Visible = false;
                niBandeja.Dispose();
                tmFilas.Dispose();
                aAlerta.Dispose();
                if (aMQComandosPlugin != null)
                    aMQComandosPlugin.Dispose();
                foreach (MessageQueue mq in aFilasServico)
                    if (mq != null)
                        mq.Close();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            msMenu = new MenuStrip();
            txtLog = new TextBox();
            niBandeja = new NotifyIcon();
            tmFilas = new Timer();

            msMenu.Items.Add("Inventário completo", null, (s, e) => new FRM_Configuracao(this).Show(this)).Name = "miInventario";
            msMenu.Items.Add("Atendimento", null, (s, e) => new FRM_AbrirChamadoBlip(Environment.MachineName, Environment.UserName).Show(this)).Name = "miAtendimento";
            msMenu.Items.Add("Informes", null, (s, e) => AbreInformes()).Name = "miInformes";
            msMenu.Items.Add("Chamados", null, (s, e) => AbreChamados()).Name = "miChamados";
            msMenu.Items.Add("Resumo dos chamados", null, (s, e) => AbreResumoChamados()).Name = "miResumoChamados";
            msMenu.Items.Add("Deploy", null, (s, e) => AbreDeploy()).Name = "miDeploy";
            msMenu.Items.Add("Mensagem do agente", null, (s, e) => new FRM_MensagemAgente("Mensagem do agente", aUltimaMensagemAgente).Show(this)).Name = "miMensagemAgente";

            txtLog.Name = "txtLog";
            txtLog.Dock = DockStyle.Fill;
            txtLog.Multiline = true;
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Vertical;
            txtLog.BackColor = Color.White;

            niBandeja.Text = "CYVIREN Assistente";
            niBandeja.Icon = SystemIcons.Application;
            niBandeja.DoubleClick += (s, e) => MostraJanela();

            aAlerta.pListaImagens = new ImageList();
            aAlerta.pListaImagens.Images.Add(Properties.Resources.icon_cyviren);

            tmFilas.Interval = 15000;
            tmFilas.Tick += (s, e) => PreparaFilas();

            Controls.Add(txtLog);
            Controls.Add(msMenu);
            MainMenuStrip = msMenu;
            ClientSize = new Size(1040, 420);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CYVIREN Assistente";
        }
        #endregion
    }
}
