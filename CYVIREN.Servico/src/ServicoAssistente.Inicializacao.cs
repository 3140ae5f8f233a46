using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Messaging;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Timers;
using AppLimit.CloudComputing.SharpBox;
using CYVIREN.Apoio;
using CYVIREN.FrameWork.Biblioteca.Criptografia;
using SocketEnumerador;

namespace CYVIREN.Servico
{
    /// <summary>
    /// Serviço do Assistente: recebe os comandos do plug-in e dos equipamentos conectados por
    /// socket (fila ComandosPlugin), faz o inventário, o monitoramento, as ações programadas e a
    /// leitura dos logs de backup, e publica o que faz nas filas que o plug-in lê.
    /// </summary>
    public partial class ServicoAssistente : ServiceBase
    {
        #region Variáveis Locais...
        /// <summary>
        /// Local private queue. Commands from the plug-in and socket texts that are not handled
        /// directly both land here, so everything goes through the one ReceiveCompleted handler.
        /// </summary>
        private const string FilaComandosPlugin = ".\\Private$\\ComandosPlugin";

        private DAL oDAL = new DAL();
        private Biblioteca clBiblioteca = new Biblioteca();
        private Criptografia oCriptografia = new Criptografia();
        private MensagemAssistente oMensagem = new MensagemAssistente();

        private MessageQueue MQComandosPlugin = null;
        private MessageQueue MQAssistente = null;
        private MessageQueue MQMonitoramento = null;
        private MessageQueue MQSocket = null;

        private System.Timers.Timer TMonitoramento;
        private System.Timers.Timer TSocketKeepAlive;
        private System.Timers.Timer TAcoes;
        private System.Timers.Timer TAtualizaInventario;
        private System.Timers.Timer TExecutaInventarioPrimeiraVez;
        private System.Timers.Timer timerFTPDownload;
        private Nullable<DateTime> DiaUltimaAtualizacaoTimers = null;

        // Dados do inventário
        private Nullable<DadosSistema> Sistema = null;
        private List<DadosRede> Rede = null;
        private Nullable<DadosEquipamento> Equipamento = null;
        private List<DadosInicializacao> Inicializacao = null;
        private List<DadosCompartilhamento> Compartilhamentos = null;
        /// <summary>
        /// Unlike the other inventory lists, this one starts empty rather than null, so it can be
        /// added to without a null check.
        /// </summary>
        private List<DadosSeguranca> Seguranca = new List<DadosSeguranca>();
        private Nullable<DadosSeguranca> Firewall = null;
        private Nullable<DadosSeguranca> AntiVirus = null;
        private Nullable<DadosSeguranca> AntiSpyware = null;
        private List<DadosDisco> Discos = null;
        private List<DadosSoftware> Softwares = null;
        private List<DadosLogEventos> LogEventos = null;
        private List<DadosStatusHardware> StatusHardware = null;
        private List<DadosWindowsUpdate> WindowsUpdate = null;

        // Versões do Assistente disponíveis para atualização
        private List<string> ListaVersoes = new List<string>();
        /// <summary>
        /// Stays empty until VerificaAtualizacao finds at least one version folder. It keeps its
        /// previous value when a later scan finds none.
        /// </summary>
        private string pPathUltimaVersao = "";

        // Sockets
        private CYVIREN.Apoio.ServerSocket oServer = null;
        private ClientSocket oClient = null;
        private IPAddress[] address;
        /// <summary>
        /// InicializaServidorSocket keeps calling Active only while this is false.
        /// ParaServidorSocket sets it to what Deactive returns.
        /// </summary>
        private bool ServidorSocketAtivo = false;
        private bool SockectConectado = false;
        private bool ConectarEquipamentoSocket = false;
        private string aErroEnviarComandoClienteSocket = "";

        // Ações programadas
        private DataTable TabelaVPN = null;
        private bool ExecutandoAcoes = false;
        private FtpClient ftp = null;
        private Mensagem oInstrucaoRetornoDownloadCloud = null;

        private bool EstaRegistrandoBackup = false;
        private bool HabilitaAuditoria = false;
        #endregion

        #region Construtor
        public ServicoAssistente()
        {
            InitializeComponent();
        }
        #endregion

        #region Início
        /// <summary>
        /// Abre a fila de comandos do plug-in e começa a recebê-los, cria os timers (com o intervalo
        /// 100, que AtualizaTimers entende como "ainda não configurado") e dispara o primeiro
        /// inventário.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                // MessageQueue.Create throws when the queue already exists, so the existing queue
                // is opened instead.
                MQComandosPlugin = MessageQueue.Exists(FilaComandosPlugin) ? new MessageQueue(FilaComandosPlugin) : MessageQueue.Create(FilaComandosPlugin);
                // Bodies are read as XML-serialized strings, so whatever is sent to this queue
                // must be a plain string.
                MQComandosPlugin.Formatter = new XmlMessageFormatter(new Type[] { typeof(string) });
                MQComandosPlugin.ReceiveCompleted += new ReceiveCompletedEventHandler(MQComandosPlugin_Receive);
                // BeginReceive delivers a single message. Another BeginReceive is needed for each
                // following message.
                MQComandosPlugin.BeginReceive();

                TMonitoramento = new System.Timers.Timer { Interval = 100 };
                TSocketKeepAlive = new System.Timers.Timer { Interval = 100 };
                TAcoes = new System.Timers.Timer { Interval = 100 };
                TAtualizaInventario = new System.Timers.Timer { Interval = 100 };

                // Reports download progress once per second. Its handler stops it as soon as no
                // FTP download is running.
                timerFTPDownload = new System.Timers.Timer { Interval = 1000 };
                timerFTPDownload.Elapsed += new ElapsedEventHandler(timerFTPDownload_Elapsed);

                // Must be set before any PegaChaveApp call, and the first inventory timer started
                // below already reads the socket keys.
                oCriptografia.pCaminhoAppConfig = Biblioteca.ProgramFilesx86() + @"\CYVIREN Brasil\CYVIREN Assistente\App.config";

                // Fires once, 100 ms after OnStart returns, so the slow first inventory does not
                // hold up the service start. Retries restart it explicitly, so two runs never
                // overlap.
                TExecutaInventarioPrimeiraVez = new System.Timers.Timer { Interval = 100, AutoReset = false };
                TExecutaInventarioPrimeiraVez.Elapsed += new ElapsedEventHandler(TExecutaInventarioPrimeiraVez_Elapsed);
                TExecutaInventarioPrimeiraVez.Start();
            }
            catch (Exception x)
            {
                // Failures are only logged; the service still reports itself as started.
                EventLog.WriteEntry("CYVIREN Assistente", "Erro ao iniciar o serviço: " + x.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Primeira execução: identifica o equipamento, faz a atualização de inventário (informes,
        /// versão e inventário com as opções do equipamento) e configura os timers. Sem
        /// identificar o equipamento, tenta de novo em 5 minutos.
        /// </summary>
        private void TExecutaInventarioPrimeiraVez_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Stopped before the interval is changed, so every later Start waits 5 minutes
                // (300000 ms) instead of 100 ms.
                TExecutaInventarioPrimeiraVez.Stop();
                TExecutaInventarioPrimeiraVez.Interval = 300000;

                // Forced, so edits to the socket keys in App.config are picked up on every
                // attempt.
                AtualizaDadosSocket(true);

                Sistema = clBiblioteca.InformacoesdoSistema();
                // Without system information the network data and the equipment code lookup are
                // skipped, and Equ_Codigo keeps whatever it held before.
                if (Sistema != null)
                {
                    Rede = clBiblioteca.InformacoesdaRede(Sistema.Value.SO);
                    oDAL.SelecionaCodigoEquipamento(Rede);
                }

                // Called directly with null sender and arguments, so that handler must not depend
                // on them.
                TAtualizaInventario_Elapsed(null, null);

                // Retries every 5 minutes while the equipment is still unidentified. The timers
                // below are configured either way.
                if (oDAL.Equ_Codigo == null)
                    TExecutaInventarioPrimeiraVez.Start();

                AtualizaTimers();
            }
            catch (Exception x)
            {
                EventLog.WriteEntry("CYVIREN Assistente", "Erro no primeiro inventário: " + x.Message, EventLogEntryType.Error);
                // Also retries in 5 minutes when the exception came after the interval change
                // above.
                TExecutaInventarioPrimeiraVez.Start();
            }
        }
        #endregion

        #region Apoio
        /// <summary>
        /// O processo em execução com esse nome, ou nulo.
        /// </summary>
        private Process GetaProcess(string Nome)
        {
            // When several processes share the name, only the first is returned. The caller must
            // dispose it.
            return Process.GetProcessesByName(Nome).FirstOrDefault();
        }

        /// <summary>
        /// O endereço de internet deste equipamento, lido da página que o App.config indica
        /// (EnderecoIPWAN); vazio quando não foi possível.
        /// </summary>
        private string PegaIPWAN()
        {
            try
            {
                using (WebClient oCliente = new WebClient())
                    return oCliente.DownloadString(oCriptografia.PegaChaveApp("EnderecoIPWAN")).Trim();
            }
            catch (Exception x)
            {
                EventLog.WriteEntry("CYVIREN Assistente", "Erro ao buscar o IP da internet: " + x.Message, EventLogEntryType.Error);
                return "";
            }
        }

        /// <summary>
        /// Pinga o endereço até responder, no máximo Tentativas vezes, cada uma esperando
        /// TempoLimite ms; TempoMaximo (ms, 0 sem limite) encerra as tentativas antes.
        /// </summary>
        private bool RespondePing(string Endereco, int Tentativas, int TempoLimite, int TempoMaximo)
        {
            // Started before the first ping, so TempoMaximo bounds the total time. Example:
            // Tentativas 5, TempoLimite 1000, TempoMaximo 2500 gives at most 3 pings, because
            // after the third timeout 3000 ms ≥ 2500.
            Stopwatch oRelogio = Stopwatch.StartNew();
            using (Ping oPing = new Ping())
                for (int i = 1; i <= Tentativas; i++)
                {
                    try
                    {
                        // Any exception, such as an unresolvable name, counts as a failed attempt.
                        // Tentativas ≤ 0 returns false without pinging.
                        if (oPing.Send(Endereco, TempoLimite).Status == IPStatus.Success)
                            return true;
                    }
                    catch (Exception)
                    {
                    }
                    // Checked only after an attempt, so the limit can be exceeded by up to one
                    // TempoLimite.
                    if (TempoMaximo > 0 && oRelogio.ElapsedMilliseconds >= TempoMaximo)
                        break;
                }
            return false;
        }
        #endregion

        #region Atualização
        /// <summary>
        /// Lista as versões do Assistente disponíveis (uma pasta por versão em Versoes, na pasta de
        /// instalação, ex.: Versoes\3.2.1\), guarda a mais nova em pPathUltimaVersao e, quando ela
        /// é mais nova que a instalada, chama o atualizador.
        /// </summary>
        private void VerificaAtualizacao()
        {
            try
            {
                // Cleared first, so the list reflects only this scan. A missing folder leaves it
                // empty.
                ListaVersoes.Clear();
                string PastaVersoes = Biblioteca.ProgramFilesx86() + @"\CYVIREN Brasil\CYVIREN Assistente\Versoes\";
                if (!Directory.Exists(PastaVersoes))
                    return;

                Version Versao;
                foreach (string Pasta in Directory.GetDirectories(PastaVersoes))
                    if (Version.TryParse(Path.GetFileName(Pasta), out Versao))
                        ListaVersoes.Add(Path.GetFileName(Pasta));
                if (ListaVersoes.Count == 0)
                    return;

                // Sorted by Version, not as text, so "3.10.0" comes after "3.9.0".
                ListaVersoes = ListaVersoes.OrderBy(v => Version.Parse(v)).ToList();
                string UltimaVersao = ListaVersoes.Last();
                pPathUltimaVersao = PastaVersoes + UltimaVersao + @"\";

                Version Instalada;
                // When the installed version cannot be read, it is treated as older and the update
                // starts.
                if (!Version.TryParse(clBiblioteca.VersaoCYVIRENAssistenteInstalada(), out Instalada) || Version.Parse(UltimaVersao) > Instalada)
                {
                    RegistraMonitoramento("Nova versão " + UltimaVersao + " do Assistente disponível. Iniciando atualização...");
                    InicializaCYVIREN_Update();
                }
            }
            catch (Exception x)
            {
                RegistraMonitoramento("Problemas ao verificar atualização: " + x.Message);
            }
        }

        /// <summary>
        /// Garante que o serviço de atualização (CYVIREN Update) está em execução.
        /// </summary>
        private void InicializaCYVIREN_Update()
        {
            try
            {
                // Any status other than Running, including a pending start, leads to Start. An
                // exception from Start is only logged.
                using (ServiceController oAtualizador = new ServiceController("CYVIREN Update"))
                    if (oAtualizador.Status != ServiceControllerStatus.Running)
                        oAtualizador.Start();
            }
            catch (Exception x)
            {
                EventLog.WriteEntry("CYVIREN Assistente", "Erro ao iniciar o CYVIREN Update: " + x.Message, EventLogEntryType.Error);
            }
        }
        #endregion

        #region Ações programadas
        /// <summary>
        /// Acompanha o download do FTP de uma ação programada até o fim.
        /// </summary>
        private void timerFTPDownload_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Stops once there is no client or its download has ended. An empty pErro is
                // reported as success.
                if (ftp == null || !ftp.pDownloadEmAndamento)
                {
                    timerFTPDownload.Stop();
                    if (ftp != null)
                        RegistraMonitoramento(string.IsNullOrEmpty(ftp.pErro) ? "Download do FTP concluído." : "Erro no download do FTP: " + ftp.pErro);
                    return;
                }
                RegistraMonitoramento("Baixando " + ftp.pNomeArquivoSendoBaixado + ": " + ftp.pProgressoDownload.ToString() + "%");
            }
            catch (Exception x)
            {
                RegistraMonitoramento("Erro acompanhando download do FTP: " + x.Message);
            }
        }

        private void oDropBox_DownloadProgress(object sender, FileDataTransferEventArgs e)
        {
            // Each progress step is also sent back through the socket as a reply to
            // oInstrucaoRetornoDownloadCloud, as a client. When that is null, the step is only
            // recorded locally.
            RegistraMonitoramento("Baixando " + e.FileSystemEntry.Name + ": " + e.PercentageProgress.ToString() + "%", oInstrucaoRetornoDownloadCloud, false);
        }
        #endregion

        #region Sockets
        /// <summary>
        /// Lê do App.config o servidor socket (EnderecoServicoSocket, o nome do equipamento que o
        /// hospeda na rede interna EnderecoServicoSocketInterno) e a porta (PortaServicoSocket);
        /// sem Forcar, só quando ainda não foram lidos.
        /// </summary>
        private void AtualizaDadosSocket(bool Forcar)
        {
            try
            {
                // A port of 0 means the settings were never read. The port is read first, so if it
                // is not numeric the exception leaves the address fields unchanged.
                if (!Forcar && oDAL.PortaServicoSocket != 0)
                    return;
                oDAL.PortaServicoSocket = Convert.ToInt32(oCriptografia.PegaChaveApp("PortaServicoSocket"));
                oDAL.EnderecoServicoSocket = oCriptografia.PegaChaveApp("EnderecoServicoSocket") ?? "";
                oDAL.EnderecoServicoSocketInterno = oCriptografia.PegaChaveApp("EnderecoServicoSocketInterno") ?? "";
            }
            catch (Exception x)
            {
                EventLog.WriteEntry("CYVIREN Assistente", "Erro ao ler os dados do servidor socket: " + x.Message, EventLogEntryType.Error);
            }
        }

        private bool VerificaSePortaEstaEmUso(int Porta)
        {
            // Only listening TCP sockets on this machine count; established connections on that
            // port do not.
            return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(p => p.Port == Porta);
        }

        /// <summary>
        /// Conecta este equipamento ao servidor socket como cliente.
        /// </summary>
        private void InicializaConexaoSocket()
        {
            try
            {
                // The previous client is disconnected before it is replaced, so only one
                // connection to the server remains.
                if (oClient != null)
                    oClient.Disconnect();

                oClient = new ClientSocket();
                oClient.OnConnect += new ClientSocket.ConnectionDelegate(oClient_OnConnect);
                oClient.OnDisconnect += new ClientSocket.ConnectionDelegate(oClient_OnDisconnect);
                oClient.OnRead += new ClientSocket.ReadDelegate(oClient_OnRead);
                oClient.OnError += new ClientSocket.ErrorDelegate(oClient_OnError);

                // An unknown equipment code is sent as 0. OnConnect may also set this flag.
                SockectConectado = oClient.Connect(oDAL.EnderecoServicoSocket, oDAL.PortaServicoSocket, oDAL.Equ_Codigo.GetValueOrDefault(), Dns.GetHostName());
                if (!SockectConectado)
                    RegistraMonitoramento("Não foi possível conectar ao servidor socket " + oDAL.EnderecoServicoSocket + ":" + oDAL.PortaServicoSocket.ToString() + ".");
            }
            catch (Exception x)
            {
                RegistraMonitoramento("Erro ao conectar ao servidor socket: " + x.Message);
            }
        }

        /// <summary>
        /// O que chega de um equipamento: o teste de conexão é descartado, um envelope para outro
        /// equipamento conectado a este servidor é repassado a ele, o chat e a mensagem que chegaram
        /// ao destino são mostrados (a fila os mandaria de volta) e o resto vai para a fila de
        /// comandos, onde MQComandosPlugin_Receive o atende.
        /// </summary>
        private void TrataRecebidoSocket(string Texto, Equipamento oOrigem)
        {
            try
            {
                if (string.IsNullOrEmpty(Texto))
                    return;

                List<InstrucaoComunicacao> ListaComandos = RegrasComunicacao.LeComando(Texto);
                // Text that does not parse, or parses to no commands, is forwarded unchanged to
                // the command queue.
                if (!RegrasComunicacao.Erro.Equals("") || ListaComandos == null || ListaComandos.Count == 0)
                {
                    MQComandosPlugin.Send(Texto);
                    return;
                }

                foreach (InstrucaoComunicacao oComando in ListaComandos)
                {
                    if (oComando is TesteConexaoSocket)
                        continue;

                    Equipamento oDestino = null;
                    if (oOrigem != null && oServer != null)
                        oDestino = oServer.pListaEquipamentosConectados.Find(eq => eq != oOrigem && eq.pEqu_Codigo == oComando.pEqu_CodigoDestino);

                    // Relaying comes first: a Chat or Mensagem addressed to another connected
                    // equipment is forwarded, not shown here.
                    if (oDestino != null)
                        EnviaComandoClienteSocket(RegrasComunicacao.GeraComando(oComando), oDestino);
                    else if (oComando is Chat)
                        RegistraMonitoramento("Chat - " + ((Chat)oComando).pTitulo + ": " + ((Chat)oComando).pMensagem);
                    else if (oComando is Mensagem)
                        RegistraMonitoramento(((Mensagem)oComando).pTextoTransmitido);
                    else
                        MQComandosPlugin.Send(RegrasComunicacao.GeraComando(oComando));
                }
            }
            catch (Exception x)
            {
                RegistraMonitoramento("Erro ao tratar o recebido pelo socket: " + x.Message);
            }
        }

        void oServer_OnConnect(Socket soc, Equipamento oEquipamento)
        {
            RegistraMonitoramento("Equipamento " + oEquipamento.pEqu_HostName + " (" + oEquipamento.pEqu_Codigo + ") conectado.");
            // Equipment without a code is announced but not recorded in the database.
            if (oEquipamento.pEqu_Codigo != null)
                oDAL.AtualizaSocket((int)oEquipamento.pEqu_Codigo, true, oCriptografia.PegaChaveApp("ConnectionString"));
        }

        void oServer_OnDisconnect(Socket soc, Equipamento oEquipamento)
        {
            RegistraMonitoramento("Equipamento " + oEquipamento.pEqu_HostName + " (" + oEquipamento.pEqu_Codigo + ") desconectado.");
            if (oEquipamento.pEqu_Codigo != null)
                oDAL.AtualizaSocket((int)oEquipamento.pEqu_Codigo, false, oCriptografia.PegaChaveApp("ConnectionString"));
        }

        void oServer_OnError(string Erro, Socket soc, int CodigoErro)
        {
            RegistraMonitoramento("Erro no servidor socket: " + Erro);
        }

        void oServer_OnListen()
        {
            RegistraMonitoramento("Servidor socket aguardando conexões na porta " + oDAL.PortaServicoSocket.ToString() + ".");
        }

        void oServer_OnRead(Socket soc, Equipamento oEquipamento)
        {
            // A read that brought a file is only reported; its text is not processed.
            if (!string.IsNullOrEmpty(oEquipamento.pArquivoRecebido))
                RegistraMonitoramento("Arquivo recebido de " + oEquipamento.pEqu_HostName + ": " + oEquipamento.pArquivoRecebido);
            else
                TrataRecebidoSocket(oEquipamento.pTextoRecebido, oEquipamento);
        }

        void oClient_OnConnect(ClientSocket oCliente)
        {
            SockectConectado = true;
            RegistraMonitoramento("Conectado ao servidor socket " + oDAL.EnderecoServicoSocket + ":" + oDAL.PortaServicoSocket.ToString() + ".");
        }

        void oClient_OnDisconnect(ClientSocket oCliente)
        {
            SockectConectado = false;
            RegistraMonitoramento("Desconectado do servidor socket.");
        }

        void oClient_OnRead(ClientSocket oCliente, string Texto, string Arquivo)
        {
            if (!string.IsNullOrEmpty(Arquivo))
                RegistraMonitoramento("Arquivo recebido do servidor socket: " + Arquivo);
            else
                TrataRecebidoSocket(Texto, null);
        }

        void oClient_OnError(ClientSocket oCliente, string Erro)
        {
            RegistraMonitoramento("Erro no cliente socket: " + Erro);
        }
        #endregion
    }
}
