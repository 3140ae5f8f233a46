/*
 * These are timer handlers and helpers of a Windows service. On each tick they run one scheduled
 * action, refresh inventory and informes, keep the socket server and client up, revoke expired
 * administrator grants, check VPNs, and turn a Cobian Backup daily log into per-task records saved
 * to the database. Most database calls go through oDAL, which reports failure by filling its Erro
 * string rather than throwing. Handlers therefore check Erro right after each call and convert it
 * into an exception for their own catch. State shared across ticks lives in fields: the
 * ExecutandoAcoes and EstaRegistrandoBackup flags, the cached Sistema, Rede and TabelaVPN, and the
 * ConectarEquipamentoSocket decision that monitoring writes and the socket keepalive reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Messaging;

using CYVIREN.Apoio;
using CYVIREN.FrameWork.Biblioteca.Funcoes.Data;
using SocketEnumerador;
using CYVIREN.Assistente.Cloud;

namespace CYVIREN.Servico
{
    public partial class ServicoAssistente : ServiceBase
    {
        #region "Código Refatorado"

        /// <summary>
        /// Runs at most one scheduled action per tick. It reads row 0 of the pending actions and
        /// builds a ComandosAcoes from it. The action then either runs inside this service,
        /// optionally after a Dropbox or FTP download, or is forwarded to the user interface
        /// through the MQAssistente queue. The ExecutandoAcoes flag and stopping TAcoes guard
        /// against overlapping runs, and finally restarts the timer on every exit path.
        /// </summary>
        private void TAcoes_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // When a previous run still holds the flag, this tick only logs. Finally still
                // restarts the timer and clears the flag.
                if (!ExecutandoAcoes)
                {
                    ExecutandoAcoes = true; // Indicador que irá executar ação.
                    TAcoes.Stop(); // Parando timer caso demore muito execução nãoo acionar e iniciar outra execução.

                    RegistraMonitoramento("Analisando ações...");

                    // The data layer signals failure through oDAL.Erro, so it is tested right
                    // after the call and rethrown for the catch below to log.
                    DataTable dt = this.oDAL.SelecionaAcoesProgramadas();
                    if (!string.IsNullOrEmpty(this.oDAL.Erro))
                        throw new Exception("Problema ao selecionar ações programadas: " + this.oDAL.Erro);
                    // Returning here still goes through finally, so the timer restarts and the
                    // flag is cleared.
                    if (dt.Rows.Count == 0)
                    {
                        RegistraMonitoramento("Não existem ações programadas para este computador");
                        return;
                    }

                    // Only row 0 is read on each tick. EqA_Codigo is the key under which the
                    // result is recorded, and it is the value appended to the parameters when the
                    // action is forwarded.
                    Int32 EquipamentoAcao = Convert.ToInt32(dt.Rows[0]["EqA_Codigo"]);


                    String Title = dt.Rows[0]["Aco_Descricao"].ToString();
                    String Comando = dt.Rows[0]["Aco_ComandoExecutar"].ToString();
                    String Parametros = dt.Rows[0]["Aco_ParametrosComando"].ToString();
                    String Ftp_BaixarPatch = dt.Rows[0]["Aco_ArquivoSuplementarPatchCompleta"].ToString();
                    String Ftp_DiretorioExecutavelUsar = dt.Rows[0]["Aco_ArquivoSuplementarDiretorioExecucao"].ToString();
                    String bExecutarComoServico = dt.Rows[0]["Aco_ExecutaComoServico"].ToString();
                    String bRetornarResultado = dt.Rows[0]["Aco_RetornaResultado"].ToString();
                    String DiretorioGerarArquivoRetorno = dt.Rows[0]["EqA_DiretorioGerarArquivoRetorno"].ToString();

                    // This default is the only path the output file is ever written to below. That
                    // write happens only when the row has no return path of its own.
                    if (string.IsNullOrEmpty(DiretorioGerarArquivoRetorno))
                        DiretorioGerarArquivoRetorno = "c:\\Repositorio\\ConteudoRetornoAcaoProgramada.txt";

                    String UsuarioLogar = "";
                    String SenhaUsuario = "";
                    // Absent credentials stay as empty strings and are passed on as such.
                    if (dt.Rows[0]["EqA_UsuarioAcao"] != DBNull.Value)
                        UsuarioLogar = dt.Rows[0]["EqA_UsuarioAcao"].ToString();
                    if (dt.Rows[0]["EqA_SenhaAcao"] != DBNull.Value)
                        SenhaUsuario = dt.Rows[0]["EqA_SenhaAcao"].ToString();

                    byte[] byteToken = null;
                    // The token column is binary and is decoded as UTF-8 text. A non-empty token
                    // later selects the Dropbox download branch.
                    if (dt.Rows[0]["CCL_ArquivoToken"] != DBNull.Value)
                        byteToken = (byte[])(dt.Rows[0]["CCL_ArquivoToken"]);
                    String Tokens = "";
                    if (byteToken != null)
                        Tokens = System.Text.Encoding.UTF8.GetString(byteToken);

                    String SobreporDownload = dt.Rows[0]["EqA_SobreporDownload"].ToString();

                    String CCl_EnderecoFTP = dt.Rows[0]["CCl_EnderecoFTP"].ToString();
                    String CCl_UsuarioFTP = dt.Rows[0]["CCl_UsuarioFTP"].ToString();
                    String CCl_SenhaFTP = dt.Rows[0]["CCl_SenhaFTP"].ToString();
                    String CCl_Tipo = dt.Rows[0]["CCl_Tipo"].ToString();

                    // An empty CCl_Tipo means Dropbox. Any other value must be a name or number
                    // Enum.Parse accepts for TipoCloud; otherwise it throws, and the catch
                    // abandons the action for this tick.
                    TipoCloud eCCl_Tipo = TipoCloud.Dropbox;
                    if (!string.IsNullOrEmpty(CCl_Tipo))
                        eCCl_Tipo = (TipoCloud)Enum.Parse(typeof(TipoCloud), CCl_Tipo);

                    ComandosAcoes oComandosAcoes = null;

                    // Three constructor calls are used: Dropbox passes the token, FTP passes
                    // address, user and password, and any other type passes empty FTP fields with
                    // overwrite off. Flags equal to "S" become true; anything else, including
                    // empty, is false. Both equipment arguments are the same Equ_Codigo value.
                    if (eCCl_Tipo == TipoCloud.Dropbox)
                        oComandosAcoes = new ComandosAcoes(oDAL.Equ_Codigo.Value, oDAL.Equ_Codigo.Value, Comando, Parametros, Ftp_BaixarPatch, Ftp_DiretorioExecutavelUsar, UsuarioLogar, SenhaUsuario, bExecutarComoServico == "S", bRetornarResultado == "S", Tokens, SobreporDownload == "S");
                    else if (eCCl_Tipo == TipoCloud.FTP)
                        oComandosAcoes = new ComandosAcoes(oDAL.Equ_Codigo.Value, oDAL.Equ_Codigo.Value, Comando, Parametros, Ftp_BaixarPatch, Ftp_DiretorioExecutavelUsar, UsuarioLogar, SenhaUsuario, bExecutarComoServico == "S", bRetornarResultado == "S", CCl_EnderecoFTP, CCl_UsuarioFTP, CCl_SenhaFTP, SobreporDownload == "S");
                    else
                        oComandosAcoes = new ComandosAcoes(oDAL.Equ_Codigo.Value, oDAL.Equ_Codigo.Value, Comando, Parametros, Ftp_BaixarPatch, Ftp_DiretorioExecutavelUsar, UsuarioLogar, SenhaUsuario, bExecutarComoServico == "S", bRetornarResultado == "S", "", "", "", false);

                    // The shared download instruction is cleared before a new action is prepared.
                    oInstrucaoRetornoDownloadCloud = null;

                    // True means the action runs in this service process. False means it is sent
                    // to the user interface process through the message queue.
                    if (oComandosAcoes.pExecutarComoServico)
                    {
                        // Branch order decides the source: a non-empty token wins over an FTP
                        // address. With neither, the action runs without any download.
                        if (!string.IsNullOrEmpty(oComandosAcoes.pTokenCloud))
                        {
                            DropBox oDropBox = new DropBox();
                            oDropBox.DownloadProgress += new DropBox.FileOperationProgressChanged(oDropBox_DownloadProgress);
                            clBiblioteca.ExecutaAcao(ref oComandosAcoes, ref oDropBox);
                        }
                        else if (!string.IsNullOrEmpty(oComandosAcoes.pCCl_EnderecoFTP))
                        {
                            // The client is kept in a field rather than a local, and
                            // timerFTPDownload is started below once the file list is ready.
                            this.ftp = new FtpClient(CCl_EnderecoFTP, CCl_UsuarioFTP, CCl_SenhaFTP);
                            // When preparation returns false, nothing runs and nothing is logged
                            // in this branch. Errors may still surface through oListaLogErros
                            // below.
                            if (clBiblioteca.PreparaDownloadFTP(ref this.ftp, Ftp_BaixarPatch, Ftp_DiretorioExecutavelUsar, SobreporDownload == "S"))
                            {
                                // With files to fetch, the action is prepared with the FTP client
                                // and the download timer takes over. With an empty list, the
                                // command runs directly.
                                if (this.ftp.pListaArquivosBaixar.Count > 0)
                                {
                                    if (clBiblioteca.ExecutaAcao(ref oComandosAcoes, ref this.ftp))
                                    {
                                        RegistraMonitoramento("Conexão do FTP executada e lista baixada. Iniciando download de arquivos.");
                                        timerFTPDownload.Start();
                                    }
                                }
                                else
                                {
                                    if (clBiblioteca.ExecutaAcao(ref oComandosAcoes))
                                        RegistraMonitoramento("Ação executada sem download necessário no FTP.");
                                }
                            }
                        }
                        else
                            clBiblioteca.ExecutaAcao(ref oComandosAcoes);

                        // Element 1 of each collected error entry is joined with CRLF, logged, and
                        // appended to the command output. A list that exists but is empty still
                        // appends an empty entry. That makes sRetorno at least "\r\n", so an
                        // output file is written.
                        String sErros = "";
                        if (clBiblioteca.oListaLogErros != null)
                        {
                            foreach (Object[] Erro in clBiblioteca.oListaLogErros)
                                sErros += Erro[1].ToString() + "\r\n";

                            RegistraMonitoramento(sErros);

                            if (oComandosAcoes.pRetornoComando == null)
                                oComandosAcoes.pRetornoComando = new ListaRetornoComando<string>();

                            oComandosAcoes.pRetornoComando.Add(sErros);
                        }
                        // This message is logged whether or not errors were collected above.
                        RegistraMonitoramento("Ação " + Title + " executada com sucesso. Gravando resultado.");

                        string sRetorno = "";

                        if (oComandosAcoes.pRetornoComando != null && oComandosAcoes.pRetornoComando.Count > 0)
                            foreach (string RetornoComando in oComandosAcoes.pRetornoComando)
                                sRetorno += RetornoComando + "\r\n";

                        // Output goes to a file only when the row has no configured return path,
                        // which means it always goes to the default path. For example, output
                        // ["ok"] writes "ok\r\n". ASCII encoding turns any non-ASCII character,
                        // such as an accented letter, into '?'.
                        if (!string.IsNullOrEmpty(sRetorno) && string.IsNullOrEmpty(dt.Rows[0]["EqA_DiretorioGerarArquivoRetorno"].ToString()))
                        {
                            ASCIIEncoding asen = new ASCIIEncoding();
                            byte[] bytes = asen.GetBytes(sRetorno);
                            // Convert string to MemoryStream 
                            using (MemoryStream Stream = new MemoryStream(bytes, 0, bytes.Length))
                            {
                                Stream.Write(bytes, 0, bytes.Length);

                                // The file receives the byte array directly. The memory stream
                                // only supplies the buffer size for File.Create.
                                using (FileStream file = File.Create(DiretorioGerarArquivoRetorno, (Int32)Stream.Length))
                                {
                                    file.Write(bytes, 0, bytes.Length);
                                }

                                Stream.Flush();
                                Stream.Close();
                                Stream.Dispose();
                            }
                        }
                        else if (!string.IsNullOrEmpty(dt.Rows[0]["EqA_DiretorioGerarArquivoRetorno"].ToString()))
                        {
                            // This marker only makes sRetorno non-empty, so the configured path is
                            // still passed when the result is recorded. No content is written
                            // here.
                            sRetorno = "arquivo especifico";
                        }

                        // Records the result for this equipment-action row. It passes the default
                        // path when there is output or a configured path, and an empty string
                        // otherwise.
                        oDAL.AcoesProgamadasGravaResultado(EquipamentoAcao, (string.IsNullOrEmpty(sRetorno) ? "" : DiretorioGerarArquivoRetorno));

                        if (!oDAL.Erro.Equals(""))
                            throw new Exception(oDAL.Erro);

                        RegistraMonitoramento("Rotina ações concluida...");
                    }
                    else
                    {
                        // When MQAssistente is null, the action is neither forwarded nor recorded
                        // on this tick.
                        PlugInAtivo();

                        if (MQAssistente != null)
                        {
                            // The equipment-action code is appended in brackets, so parameters
                            // "-x" with code 42 are sent as "-x[42]".
                            oComandosAcoes.pParametros += "[" + EquipamentoAcao.ToString() + "]";

                            // RegrasComunicacao also reports failure through its Erro string
                            // instead of throwing.
                            String strMQ = RegrasComunicacao.GeraComando(oComandosAcoes);
                            if (!RegrasComunicacao.Erro.Equals(""))
                                throw new Exception("Problemas ao gerar comando para execução de programação de ação no perfil do usuário logado.\r\n" + RegrasComunicacao.Erro);

                            MQAssistente.Send(strMQ);
                            RegistraMonitoramento("Ação agendada enviada para interface do usuário.");
                        }
                    }

                    ExecutandoAcoes = false; // Indica que terminou uma ação mesmo se for no plugin que está caro.
                }
                else
                    RegistraMonitoramento("Já esta executando uma ação. Aguardando para tentar novamente depois.");
            }
            catch (Exception ex)
            {
                // Any failure is only logged; the flag and timer are restored in finally.
                RegistraMonitoramento("Erro na execução de ações: " + ex.Message);
                ExecutandoAcoes = false;
            }
            finally
            {
                TAcoes.Start(); // Iniciando timer novamente.
                this.ExecutandoAcoes = false; // Por segurança reinicia aqui também o controle.
            }

        }

        /// <summary>
        /// Refreshes the informes list, checks for updates, then runs the inventory. It uses the
        /// equipment's stored options when they can be read and a fixed default set otherwise.
        /// Errors are logged and never rethrown.
        /// </summary>
        private void TAtualizaInventario_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // ListaInformes is reached through the type, so it is shared state and is emptied
                // before each refill. A failed query goes to the Windows event log but does not
                // stop the inventory below.
                DAL.ListaInformes.Clear();// limpa os informes a cada atualizacao de inventario
                // When Equ_Codigo has no value, Convert.ToInt32 receives a boxed null and yields
                // 0.
                if (!oDAL.SelecionaInformes(Convert.ToInt32(oDAL.Equ_Codigo), "N"))
                {
                    EventLog.WriteEntry("CYVIREN Assistente", "Problemas ao buscar informes do equipamento.\r\n" + oDAL.Erro + "\r\nIrá tentar novamente mais tarde.", EventLogEntryType.Error);
                }
                foreach (ENT_Informes Informe in DAL.ListaInformes) // verifico todos os informes
                {
                    RegistraMonitoramento("InventarioInforme|" + Informe.pInf_MensagemCompleta);
                }


                VerificaAtualizacao();
                RegistraMonitoramento("Atualizando o inventário...");

                // A null result means no inventory options could be read. The comment below ties
                // this to a first run.
                Nullable<Inventariado> OpcoesInventario = oDAL.SelecionaDadosInventario();

                // Caso seja a primeira execução o ID do equipamento pode não ter sido criado pois o service CYVIREN Update
                // ainda não foi concluído com sucesso.
                if (OpcoesInventario == null)
                {
                    // This default set has twelve flags in the same order as the call below. All
                    // are true except the tenth (LogEventos) and the twelfth (WindowsUpdate).
                    if (ExecutaInventario(true, true, true, true, true, true, true, true, true, false, true, false))
                        RegistraMonitoramento("Atualização de inventário concluida...");
                }
                else
                {
                    // Arguments are positional and must keep ExecutaInventario's parameter order.
                    // Field names are used exactly as the Inventariado struct spells them.
                    if (ExecutaInventario(OpcoesInventario.Value.InvantarioInicializacao, OpcoesInventario.Value.InventarioCompartilhamentos, OpcoesInventario.Value.InvantarioMapeamento, OpcoesInventario.Value.InventarioFirewall, OpcoesInventario.Value.InventarioAntiVirus, OpcoesInventario.Value.InventarioAntiSpyware, OpcoesInventario.Value.InvantarioSoftware, OpcoesInventario.Value.InventarioImpressoras, OpcoesInventario.Value.InventarioDiscos, OpcoesInventario.Value.InventarioLogEventos, OpcoesInventario.Value.InventarioEmail, OpcoesInventario.Value.InventarioWindowsUpdate))
                        RegistraMonitoramento("Atualização de inventário concluida...");
                }
            }
            catch (Exception ex)
            {
                RegistraMonitoramento("Problemas na atualização de inventário: " + ex.Message);
            }
        }

        /// <summary>
        /// Pings each monitored VPN and records only those that reply. TabelaVPN is cached after
        /// the first load, so later calls reuse it until it is set back to null. The method returns
        /// false only when an exception was caught.
        /// </summary>
        private Boolean RealizaMonitoramentoVPN()
        {
            try
            {
                if (TabelaVPN == null)
                {
                    TabelaVPN = oDAL.SelecionaVPN_Monitoradas();
                    if (!string.IsNullOrEmpty(this.oDAL.Erro))
                        throw new Exception("Problema ao selecionar vpns monitoradas: " + this.oDAL.Erro);
                }

                // With no monitored VPNs, there is nothing to do and the call counts as success.
                if (TabelaVPN.Rows.Count == 0)
                    return true;


                Int32 VPN_ID;
                String VPN_Descricao;
                String VPN_Endereco;
                Boolean VPN_Respondeu;

                foreach (DataRow dr in TabelaVPN.Rows)
                {
                    VPN_ID = Convert.ToInt32(dr["VPN_ID"]);
                    VPN_Descricao = dr["VPN_Descricao"].ToString();
                    VPN_Endereco = dr["VPN_Endereco"].ToString();


                    // Only a reply leads to a database write; a VPN that stays silent is just
                    // logged.
                    VPN_Respondeu = RespondePing(VPN_Endereco, 2, 5000, 0);
                    if (VPN_Respondeu)
                    {
                        oDAL.VPNMonitoradasGravaResultado(VPN_ID);
                        // A data-layer error on one VPN throws out of the loop. The remaining VPNs
                        // are not checked this round, and the method returns false.
                        if (!string.IsNullOrEmpty(this.oDAL.Erro))
                            throw new Exception("Problema ao gravar monitoramento de VPN: " + this.oDAL.Erro);

                    }
                    else
                        RegistraMonitoramento("VPN: " + VPN_Endereco.ToString() + " não respondeu.");

                }
                // The method returns true even when some VPNs did not reply. The caller in
                // TMonitoramento_Elapsed ignores the value.
                return true;
            }
            catch (Exception ex)
            {
                RegistraMonitoramento("Problemas na realização do monitoramento da VPN: " + ex.Message);
                return false;
            }

        }
        #endregion

        /// <summary>
        /// Keeps the socket side alive. First it starts the local socket server when it is down or
        /// its port no longer matches the configured one, then it refreshes socket data. On any
        /// host other than the configured internal socket server, it then makes sure the client is
        /// connected, or disconnects it when this equipment should not connect.
        /// </summary>
        private void TSocketKeepAlive_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The shared error list is cleared so errors seen later in this tick come from
                // this tick only.
                if (clBiblioteca.oListaLogErros != null)
                    clBiblioteca.oListaLogErros.Clear();

                #region "Inicializando Servidor Socket"

                // The || short-circuits, so oServer.Port is read only when the server is flagged
                // as active.
                if (!ServidorSocketAtivo || oServer.Port != oDAL.PortaServicoSocket)
                {
                    IPAddress[] address;
                    // Sistema and Rede are cached in fields. Rede keeps its value after a failed
                    // equipment lookup, so later ticks skip that lookup. The failure path starts
                    // the first-run inventory timer and returns without starting the server.
                    if (Sistema == null)
                        Sistema = clBiblioteca.InformacoesdoSistema();

                    if (Sistema != null)
                    {
                        if (Rede == null)
                        {
                            Rede = clBiblioteca.InformacoesdaRede(Sistema.Value.SO);
                            if (!oDAL.SelecionaCodigoEquipamento(Rede))
                            {
                                EventLog.WriteEntry("CYVIREN Assistente", "Problemas ao buscar ID de identificação do equipamento.\r\n" + oDAL.Erro + "\r\nIrá tentar novamente mais tarde.", EventLogEntryType.Error);
                                TExecutaInventarioPrimeiraVez.Start();
                                return;
                            }
                        }
                    }

                    foreach (DadosRede InfRede in Rede)
                    {
                        if (InfRede.Atividade)
                        {
                            var ipAddress = InfRede.IP;

                            if (InfRede.IP.Contains(";"))
                                ipAddress = InfRede.IP.Split(';')[0];


                            string ip = "";
                            // The address is resolved through DNS and the first IPv4 result is
                            // kept. When none is IPv4, ip stays empty and InicializaServidorSocket
                            // receives "".
                            address = Dns.GetHostAddresses(ipAddress);
                            foreach (var add in address)
                            {
                                IPAddress ipv4 = add;
                                if (ipv4.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    ip = ipv4.ToString();
                                    break;
                                }
                            }

                            InicializaServidorSocket(ip);
                            // The break stops after the first active adapter, so only one server
                            // start is attempted per tick.
                            break;
                        }
                    }
                }

                #endregion

                // Socket data is refreshed on every tick, even when the server start above was
                // skipped.
                AtualizaDadosSocket(true);

                // The comparison is case-insensitive. The host named as the internal socket server
                // skips all client handling, so it never connects to itself.
                if (oDAL.EnderecoServicoSocketInterno.ToLower() != Dns.GetHostName().ToLower())
                {
                    // This value is set by TMonitoramento_Elapsed from oDAL.ExecutaMonitoramento.
                    if (ConectarEquipamentoSocket)
                    {
                        if (HabilitaAuditoria)
                            RegistraMonitoramento("Verificando se cliente socket está conectado ao servidor.");

                        Boolean Conectado = oClient != null && SockectConectado;

                        if (Conectado)
                        {
                            if (HabilitaAuditoria)
                                RegistraMonitoramento("Socket cliente indica conexão. Enviando teste.");
                            // A claimed connection is probed by sending a TesteConexaoSocket
                            // command. The connection state is read again afterwards, so the
                            // decision below uses the state after the probe.
                            String sComandoSocket = RegrasComunicacao.GeraComando(new TesteConexaoSocket());
                            if (!RegrasComunicacao.Erro.Equals(""))
                                throw new Exception("Problemas ao Gerar comando socket para transmitir Teste de conexão socket.\r\n" + RegrasComunicacao.Erro);

                            if (!EnviaComandoServidorSocket(sComandoSocket))
                                RegistraMonitoramento("Não conseguiu enviar comando de teste de conexão socket para um servidor onde a conexão se dizia feita.");

                            Conectado = oClient != null && SockectConectado;

                            if (HabilitaAuditoria)
                                RegistraMonitoramento("Comando de teste enviado. Socket cliente " + (!Conectado ? " não " : "") + " indica conexão.");
                        }
                        else
                        {
                            if (HabilitaAuditoria)
                                RegistraMonitoramento("Socket cliente não indica conexão. Buscando informações para conectar.");
                        }

                        Boolean LimpaSocket = false;
                        String ServidorSocketAtual = "";
                        String EnderecoIpComprimido = "";

                        if (oClient != null)
                        {
                            if (!string.IsNullOrEmpty(oClient.RemoteHost))
                            {
                                ServidorSocketAtual = oClient.RemoteHost;
                                if (oClient.RemoteHost.Contains("."))
                                {
                                    String[] sEquipagamentos = oClient.RemoteHost.Split('.');
                                    if (!string.IsNullOrEmpty(sEquipagamentos[0]))
                                    {
                                        ServidorSocketAtual = sEquipagamentos[0];
                                        try
                                        {
                                            int A;
                                            if (int.TryParse(sEquipagamentos[0], out A))
                                                ServidorSocketAtual = oDAL.EnderecoServicoSocketInterno;
                                        }
                                        catch (Exception)
                                        {
                                            ServidorSocketAtual = sEquipagamentos[0];
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without a host name, the remote address is used. The configured
                                // socket address is parsed as an IP; if parsing throws, it is
                                // resolved through DNS to its first IPv4 address.
                                ServidorSocketAtual = oClient.RemoteAddress;

                                IPAddress ipAddress = null;
                                try
                                {
                                    ipAddress = IPAddress.Parse(oDAL.EnderecoServicoSocket);
                                }
                                catch (Exception)
                                {
                                    address = Dns.GetHostAddresses(oDAL.EnderecoServicoSocket);
                                    foreach (var add in address)
                                    {
                                        IPAddress ipv4 = add;
                                        if (ipv4.AddressFamily == AddressFamily.InterNetwork)
                                        {
                                            ipAddress = ipv4;
                                            break;
                                        }
                                    }
                                }

                                // When nothing usable was resolved, the configured text is kept as
                                // it is.
                                if (ipAddress == null || string.IsNullOrEmpty(ipAddress.ToString()) || ipAddress.ToString() == "0")
                                    EnderecoIpComprimido = oDAL.EnderecoServicoSocket;
                                else
                                    EnderecoIpComprimido = ipAddress.ToString();
                            }


                            LimpaSocket = false;
                        }

                        // LimpaSocket is false on every path above, so a reconnect is attempted
                        // here whenever Conectado is false.
                        if (!Conectado || LimpaSocket)
                        {
                            if (!Conectado)
                                RegistraMonitoramento("Iniciando conexão com o servidor socket...");
                            else if (LimpaSocket)
                                RegistraMonitoramento("Reiniciando conexão com o servidor socket alterado de " + ServidorSocketAtual);

                            InicializaConexaoSocket();
                        }
                        else
                        {
                            if (HabilitaAuditoria)
                                RegistraMonitoramento("Cliente socket indica estar conectado e não houve alteração no endereço de conexão. Não houve tentativa de reconexão.");
                        }
                    }
                    else
                    {
                        // When this equipment must not connect, any open client connection is
                        // closed.
                        if (oClient != null && oClient.Connected)
                        {
                            if (HabilitaAuditoria)
                                RegistraMonitoramento("Cliente Socket recebeu notificação para desconectar pois o equipamento não deve receber conexão.");
                            oClient.Disconnect();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged and are not rethrown.
                RegistraMonitoramento("Erro na execução de teste de sockt: " + ex.Message);
            }
        }

        /// <summary>
        /// Runs the periodic monitoring. In order, it refreshes timer settings and starts the
        /// update service, revokes an expired administrator grant, checks VPNs, records monitoring
        /// (which also sets ConectarEquipamentoSocket), and arms a receive on the plugin command
        /// queue. An exception at any step skips the steps after it.
        /// </summary>
        private void TMonitoramento_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (clBiblioteca.oListaLogErros != null)
                    clBiblioteca.oListaLogErros.Clear();

                AtualizaTimers();
                InicializaCYVIREN_Update();

                // HABILITANDO PERMISSÃO DE USUÁRIO
                // Parte dessa etapa é responsabilidade do usuário, ele tem que solicitar através do CYVIREN a permissão de administrador,
                // Caso esteja logado sem permissões administrativas.
                // Sendo assim, o arquivo Perc.xml só é criado quando o usuário tem acesso administrativo local.
                // O service pode trabalhar caso o usuário esteja logado e tenha login administrativo local e de rede.

                string ArquivoPerc = Biblioteca.ProgramFilesx86() + "\\CYVIREN Brasil\\CYVIREN Assistente\\Perc.xml";
                // Dados[0] is the user and Dados[1] the grant time. Age is measured against the
                // database server's clock, not the local one. A grant at 10:00 checked at 10:45
                // logs 15 minutes left; at 11:00 the age reaches 60 minutes and the grant is
                // revoked.
                if (File.Exists(ArquivoPerc))
                {
                    RegistraMonitoramento("Validando permissões Administrativas...");
                    // Validando permissões administrativas do usuário.
                    String[] Dados = clBiblioteca.LeXMLPermissãoAdministrativa(ArquivoPerc);
                    // When reading fails and errors were collected, the first error's message is
                    // thrown.
                    if (Dados == null)
                    {
                        if (clBiblioteca.oListaLogErros != null && clBiblioteca.oListaLogErros.Count > 0)
                            throw new Exception(clBiblioteca.oListaLogErros[0][1].ToString());
                    }

                    DateTime Servidor = FuncoesData.PegaDataServidor(oCriptografia.PegaChaveApp("ConnectionString"));
                    TimeSpan resultado = Servidor - Convert.ToDateTime(Dados[1]);
                    if (resultado.TotalMinutes >= 60.00) // Tempo validade liberado para execução administrador é de 1 hora.
                    {
                        RegistraMonitoramento("Revogando permissão do usuário: " + Dados[0].ToString());
                        // A failed revocation throws before the delete, so the file remains and
                        // the revocation is attempted again on the next tick.
                        if (!clBiblioteca.PermissaoParaUsuario(Dados[0].ToString(), false))
                            throw new Exception("Erro ao revogar permissão administrativa: " + ((List<object[]>)clBiblioteca.oListaLogErros)[0][1].ToString());

                        // The grant file is deleted only after the revocation succeeds.
                        File.Delete(ArquivoPerc);
                        RegistraMonitoramento("Permissão revogada.");

                    }
                    else RegistraMonitoramento("Prazo de validade: " + Math.Round((60.00 - resultado.TotalMinutes), 0) + " minutos.");
                }

                // The return value is not used; failures are logged inside the method.
                RealizaMonitoramentoVPN();

                // The result decides whether the socket keepalive connects the client or
                // disconnects it.
                ConectarEquipamentoSocket = oDAL.ExecutaMonitoramento(oCriptografia.PegaChaveApp("ConnectionString"));
                if (!oDAL.Erro.Equals(""))
                    throw new Exception(oDAL.Erro);
                RegistraMonitoramento("Rotina monitoramento concluida...");
                // An asynchronous receive is started on the plugin command queue at the end of
                // each successful tick.
                if (MQComandosPlugin != null)
                    this.MQComandosPlugin.BeginReceive();
            }
            catch (Exception ex)
            {
                RegistraMonitoramento("Erro na execução de monitoramento: " + ex.Message);
            }
        }
        /// <summary>
        /// Reports whether another process holds the file locked. It opens the file read-only with
        /// ReadWrite sharing and inspects any IOException. The low 16 bits of the HRESULT are the
        /// Win32 code: 0x80070020 &amp; 0xFFFF = 32 (sharing violation), and 33 is a lock
        /// violation. Any other IOException, such as a missing file, returns false; other exception
        /// types propagate.
        /// </summary>
        public Boolean ArquivoEmUso(String arquivo)
        {
            try
            {
                using (File.Open(arquivo, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                }
            }
            catch (IOException exception)
            {
                int errorCode = Marshal.GetHRForException(exception) & ((1 << 16) - 1);
                return errorCode == 32 || errorCode == 33;
            }
            return false;
        }
        /// <summary>
        /// Reads the Cobian Backup log for one day, today when DataLog is null. It pairs each
        /// task's start and end lines into an ENT_Backup_Log and saves all records with up to five
        /// attempts. When the log exceeds 1 MB, the ERR and Host lines are also copied to a side
        /// file. EstaRegistrandoBackup is true for the whole run and cleared in finally.
        /// </summary>
        private void RegistraBackupCobian(Nullable<DateTime> DataLog)
        {
            try
            {
                EstaRegistrandoBackup = true;
                RegistraMonitoramento("Analisando rotinas de backup Cobian...");
                DateTime DataInicio = DateTime.Now;
                DateTime DataFim = DateTime.Now;
                TimeSpan Total;
                DateTime Hoje = DateTime.Now;
                String DataArquivo = "";
                // DataLog only picks the file name, built from the "yyyy-MM-dd" text of that date.
                if (DataLog != null)
                    DataArquivo = ((System.DateTime)(DataLog)).ToString("yyyy-MM-dd");
                else
                    DataArquivo = Hoje.ToString("yyyy-MM-dd");

                // arquivo cobian log data retroativa: log 2014-08-13.txt
                // Arquivo Cobian log atual : log 2014-08-18.txt.current
                // Em execução : log 2014-08-18.txt.running 

                // Concatenando cada informação
                // Win 7: C:\Program Files (x86)\
                // Win Xp: C:\Program Files\
                BindingList<ENT_Backup_Log> Logs = new BindingList<ENT_Backup_Log>();
                ENT_Backup_Log Log = null;
                // Only the plain ".txt" name is read. A missing file throws, and the catch logs
                // it.
                String Caminho = Biblioteca.ProgramFilesx86() + "\\Cobian Backup 11\\Logs\\" + "log " + DataArquivo + ".txt";
                if (!File.Exists(Caminho))
                    throw new Exception("Arquivo de Log " + Caminho + " não encontrado.");

                // A lock is only warned about; reading still proceeds below with shared access.
                if (ArquivoEmUso(Caminho))
                    RegistraMonitoramento("**************ATENÇÃO: Arquivo " + Caminho + " está em uso mesmo em modo leitura.");

                // Guardando localização do arquivo no banco caso seja maior que 1 mega e crie copia alternativa
                String ArquivoBackup = "";
                FileInfo FileInfo = new FileInfo(Caminho);
                List<String> Erros = null;
                // The length is converted to megabytes: 1,572,864 bytes / 1024 / 1024 = 1.5, which
                // is over 1. In that case the side file path is set and Erros is created. A
                // non-null Erros is what switches on error-line collection and makes each record
                // point to the side file.
                float file_length = FileInfo.Length / 1024f / 1024f;
                if (file_length > 1)
                {
                    RegistraMonitoramento("**************ATENÇÃO: Arquivo " + Caminho + " maior que 1 mega.");
                    ArquivoBackup = "c:\\repositorio\\ArquivoParaleloBackup" + DataArquivo + ".txt";
                    Erros = new List<string>();

                }

                String TextoArquivo;
                // FileShare.ReadWrite lets the log be read while Cobian may still have it open for
                // writing.
                using (StreamReader Reader = new StreamReader(File.Open(Caminho, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // Ler cada linha do arquivo de log.
                    TextoArquivo = Reader.ReadToEnd();

                    String NomeTarefaAtual = String.Empty;
                    String[] Linhas;

                    // Splitting on both '\r' and '\n' leaves an empty entry between each CR LF
                    // pair. Those entries are dropped by the length check below.
                    Linhas = TextoArquivo.Split(new char[] { '\r', '\n' });
                    foreach (var TextoLinhaAtual in Linhas)
                    {

                        String TextoLinha = TextoLinhaAtual;
                        // Lines of 5 characters or fewer are skipped. A line between 6 and 20
                        // characters that is not an error line is skipped before Substring(21).
                        if (TextoLinha.Length <= 5)
                            continue;
                        // Error lines are tested before the 21-character check, so short ERR or
                        // Host lines are still collected.
                        if (TextoLinha.StartsWith("ERR") || TextoLinha.StartsWith("Host"))
                        {
                            if (Erros != null)
                                Erros.Add(TextoLinha);
                            continue;
                        }

                        if (TextoLinha.Length < 21)
                            continue;

                        // The first 21 characters are the timestamp, parsed below with
                        // Convert.ToDateTime in the current culture. The remainder is the message
                        // text.
                        String Texto = TextoLinha.Substring(21);
                        String TarefaRetorno = String.Empty;

                        if (Texto.StartsWith("*"))
                        {
                            // A start line opens a new record holding the task name and start
                            // time. NomeTarefaAtual remembers the task so its end line can be
                            // matched.
                            if (Texto.StartsWith("** Backupeando a tarefa "))
                            {
                                // INICIO PROCESSAMENTO BACKUP
                                String sTarefa = Texto.Substring(Texto.IndexOf("** Backupeando a tarefa ") + 24, Texto.LastIndexOf("\"") - (Texto.IndexOf("Arquivos backupeados:") + 24));

                                Log = new ENT_Backup_Log();
                                Log.pEBL_ArquivoRetorno = (Erros != null ? ArquivoBackup : Caminho);
                                Log.pEBL_NomeTarefa = sTarefa.Replace("\"", "");
                                NomeTarefaAtual = Log.pEBL_NomeTarefa;
                                DataInicio = Convert.ToDateTime(TextoLinha.Substring(0, 21));
                                Log.pEBL_DataExecucao = DataInicio;
                                RegistraMonitoramento("Coletando informações de backup. Tarefa " + Log.pEBL_NomeTarefa);
                            }
                            else if (Texto.StartsWith("** Backup terminado para a tarefa "))
                            {

                                // Tive um problema em que a tarefa inicia 23:00 horas e termina antes da meia noite esta programada
                                // para começar denovo as 00:00 horas a data estava errada, pois ele coloca a data de quando concluiu a tarefa,
                                // que acabou sendo na outro dia.Essa condição foi inserida para tratar esse problema.
                                String sNomeTarefa = Texto.Substring(Texto.IndexOf("** Backup terminado para a tarefa ") + 35, Texto.LastIndexOf("\"") - (Texto.IndexOf("** Backup terminado para a tarefa ") + 35));
                                // An end line for a task other than the one last started means its
                                // start is not in this file. Its start is then set to 21:00 of the
                                // previous day: an end at 00:30 gives 3 h 30 min elapsed. Hoje is
                                // the current date even when DataLog selects another day.
                                if (sNomeTarefa.Replace("\"", "") != NomeTarefaAtual)
                                {
                                    Log = new ENT_Backup_Log();
                                    Log.pEBL_ArquivoRetorno = (Erros != null ? ArquivoBackup : Caminho);
                                    Log.pEBL_NomeTarefa = sNomeTarefa.Replace("\"", "");
                                    DataInicio = Hoje.Date.AddDays(-1).AddHours(21);
                                    Log.pEBL_DataExecucao = DataInicio;
                                    RegistraMonitoramento("Tarefa " + Log.pEBL_NomeTarefa + " foi iniciada ontem e a data da Execução será informada diferente do horário iniciado.");
                                }


                                // The counts are taken from between the labels, and '.' thousand
                                // separators are removed: " 1.234 " becomes 1234. Convert.ToInt32
                                // accepts the surrounding spaces.
                                String sArquivosBackup = Texto.Substring(Texto.IndexOf("Arquivos backupeados:") + 21, Texto.IndexOf("Tamanho total:") - (Texto.IndexOf("Arquivos backupeados:") + 21));
                                String sErros = Texto.Substring(Texto.IndexOf("Erros:") + 6, Texto.IndexOf("Arquivos processados:") - (Texto.IndexOf("Erros:") + 6));
                                DataFim = Convert.ToDateTime(TextoLinha.Substring(0, 21));
                                Total = DataFim - DataInicio;
                                Log.pEBL_TempoDecorrido = Total;
                                Log.pEBL_NumeroArquivosCopiados = Convert.ToInt32(sArquivosBackup.Replace(".", ""));
                                Log.pEBL_NumeroArquivosErro = Convert.ToInt32(sErros.Replace(".", ""));

                                // Each task keeps one record. Its first end line adds it, and
                                // later end lines for the same task replace that record, so the
                                // last run in the file wins.
                                if (Logs.Count(f => f.pEBL_NomeTarefa == sNomeTarefa.Replace("\"", "")) == 0)
                                {
                                    Logs.Add(Log);
                                    RegistraMonitoramento("Guardando primeiro armazenamento de dados para a tarefa " + Log.pEBL_NomeTarefa);
                                }
                                else
                                {
                                    for (int x = 0; x < Logs.Count; x++)
                                    {
                                        if (Logs[x].pEBL_NomeTarefa.Equals(Texto.Substring(Texto.IndexOf("** Backup terminado para a tarefa ") + 35, Texto.LastIndexOf("\"") - (Texto.IndexOf("** Backup terminado para a tarefa ") + 35))))
                                        {
                                            Logs[x] = Log;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                    }
                }

                // The side file is written only when the log exceeded 1 MB and at least one ERR or
                // Host line was found. StreamWriter overwrites any existing file of that name.
                if (Erros != null && Erros.Count() > 0)
                {
                    using (StreamWriter Writer = new StreamWriter(ArquivoBackup))
                    {
                        foreach (var TextoLinhaAtual in Erros)
                        {
                            String TextoLinha = TextoLinhaAtual;
                            Writer.WriteLine(TextoLinha);
                        }
                    }
                }

                if (Logs.Count > 0)
                {
                    RegistraMonitoramento("Gravando informações de " + Logs.Count.ToString() + " tarefa(s)...");

                    // Up to five attempts are made, with 30 seconds of sleep after each of the
                    // first four failures, so about two minutes at worst. The fifth failure throws
                    // oDAL.Erro.
                    Int32 iTentativas = 5;
                    for (var tentativa = 1; tentativa <= iTentativas; tentativa++)
                    {
                        if (!oDAL.GravaLogBackup(Logs, oCriptografia.PegaChaveApp("ConnectionString")))
                        {
                            if (tentativa == iTentativas)
                                throw new Exception(oDAL.Erro);
                            System.Threading.Thread.Sleep(30000);
                            RegistraMonitoramento("Recolhimento de informações de backup apresentou erro. Tentando novamente " + tentativa.ToString() + "/" + iTentativas.ToString());
                        }
                        else
                            break;
                    }

                    RegistraMonitoramento("Recolhimento de informações de backup concluida...");
                }
                else
                    RegistraMonitoramento("Não existem logs de backup para serem gravados.");
            }
            catch (Exception ex)
            {
                // The inner exception's message, when present, is appended directly after the
                // outer message.
                RegistraMonitoramento("Erro na execução de backup: " + ex.Message + (ex.InnerException == null ? "" : ex.InnerException.Message));
            }
            finally
            {
                // The flag is cleared on every exit path, including a missing file or a failed
                // save.
                EstaRegistrandoBackup = false;
            }
        }
    }
}
