using System;
using System.Drawing;
using System.Messaging;
using System.Windows.Forms;

namespace CYVIREN.Assistente.PlugIn
{
    /// <summary>
    /// Janela principal do plug-in: envia os comandos do usuário ao serviço pela fila ComandosPlugin e
    /// mostra no log o que o serviço publica nas filas Monitoramento, Assistente e Socket.
    /// </summary>
    public class FRM_Principal : Form
    {
        #region Variáveis Locais...
        private const string FilaComandosPlugin = ".\\Private$\\ComandosPlugin";
        private static readonly string[] FilasServico = { ".\\Private$\\Monitoramento", ".\\Private$\\Assistente", ".\\Private$\\Socket" };

        private static FRM_Principal aInstancia = null;
        private MessageQueue aMQComandosPlugin = null;
        private readonly MessageQueue[] aFilasServico = new MessageQueue[FilasServico.Length];
        private bool aIniciaOculto;
        private string aUltimaMensagemAgente = "";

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
                string texto = mq.EndReceive(resultado).Body.ToString().TrimEnd();
                if (mq == aFilasServico[1])
                    aUltimaMensagemAgente = texto;
                AppendLog(texto);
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

            tmFilas.Interval = 15000;
            tmFilas.Tick += (s, e) => PreparaFilas();

            Controls.Add(txtLog);
            Controls.Add(msMenu);
            MainMenuStrip = msMenu;
            ClientSize = new Size(640, 420);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CYVIREN Assistente";
        }
        #endregion
    }
}
