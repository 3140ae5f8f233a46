/*
 * Publishes service status and drives the socket server. The one-argument RegistraMonitoramento
 * timestamps a text and, when PlugInAtivo() is true, writes it to private MSMQ queues. Those
 * queues are opened or created once, cached in fields and reused by later calls. The
 * three-argument overload logs the same way and then sends the text back as a socket command,
 * either through the socket server or straight to a connected client in oServer's list.
 * InicializaServidorSocket replaces oServer, wires its handlers and retries activation, while
 * ParaServidorSocket deactivates it and marks each connected equipment's socket as off in the
 * database.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using CYVIREN.Apoio;
using System.Messaging;
using System.Threading;
using System.Net.Sockets;
using System.Configuration.Install;
using System.Management;
using SocketEnumerador;
using System.Windows.Forms;
using System.IO;
using System.Net.NetworkInformation;


namespace CYVIREN.Servico
{
    public partial class ServicoAssistente : ServiceBase
    {
        /// <summary>
        /// Returns true without logging or sending when Texto is null or empty, and also when there
        /// is no message to answer. It returns false when logging fails or any later step throws.
        /// </summary>
        bool RegistraMonitoramento(string Texto,
                                   SocketEnumerador.Mensagem oInstrucaoMensagem, 
                                   bool ÉServidorSocketEviando)
        {
            string ComandoSocket;

            try
            {
                if (string.IsNullOrEmpty(Texto))
                    return true;

                // Logging runs before the line breaks are stripped, so the queued log line keeps
                // them; if logging fails, no reply is sent.
                if (!RegistraMonitoramento(Texto))
                    return false;

                // "\r\n" is removed first, then Environment.NewLine, which also strips a lone "\n"
                // where NewLine is "\n"; for example "ok\r\nfim" becomes "okfim".
                if (Texto.Contains(System.Environment.NewLine) || Texto.Contains("\r\n"))
                    Texto = Texto.Replace("\r\n", "").Replace(System.Environment.NewLine, "");

                //Tratando responder uma mensagem pelo servidor socket
                if (oInstrucaoMensagem == null)
                    return true;

                // The caller's message object is changed in place to carry the stripped text.
                oInstrucaoMensagem.pTextoTransmitido = Texto;
                // A new message is built from the origin and destination codes converted to int,
                // so a code that is not numeric throws and ends in the catch below.
                ComandoSocket = RegrasComunicacao.GeraComando(new SocketEnumerador.Mensagem(Convert.ToInt32(oInstrucaoMensagem.pEqu_CodigoOrigem),
                                                                           Convert.ToInt32(oInstrucaoMensagem.pEqu_CodigoDestino),
                                                                           Texto));

                // GeraComando reports failure through the Erro string rather than by throwing, so
                // any non-empty value aborts the reply here.
                if (!RegrasComunicacao.Erro.Equals(""))
                    throw new Exception("Problemas ao Gerar comando socket para transmitir Mensagem no registro de monitoramento.\r\n" + RegrasComunicacao.Erro);
             
                // When ÉServidorSocketEviando is false, the command goes to the socket server;
                // otherwise this process is the server and writes directly to the destination's
                // own connection.
                if (!ÉServidorSocketEviando)
                    EnviaComandoServidorSocket(ComandoSocket);
                else
                {
                    Equipamento oEquipamento = null;
                    // Find returns the first connected equipment whose code equals the
                    // destination, or null when none matches.
                    oEquipamento = oServer.pListaEquipamentosConectados.Find(delegate(Equipamento eq)
                        {
                            return (eq.pEqu_Codigo == Convert.ToInt32(oInstrucaoMensagem.pEqu_CodigoDestino));
                        });

                    if (oEquipamento != null)
                        EnviaComandoClienteSocket(ComandoSocket, oEquipamento);
                    else
                        throw new Exception("Problemas ao responder ao originador do comando a ser executado no servidor socket. O originador não foi encontrado na lista de equipamentos conectados com o código " + oInstrucaoMensagem.pEqu_CodigoDestino + ".\r\n" + RegrasComunicacao.Erro);
                }
                    

                return true;
            }
            catch (Exception e)
            {
                // The error goes through the one-argument overload, so it reaches the monitoring
                // queue without trying another socket reply.
                RegistraMonitoramento("Erro finalizando enviar comando de volta pelo socket: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Empty or null text returns true without any effect. Otherwise the text is prefixed with
        /// the current time as day/month/year hour:minute (24-hour) plus " - ", and ends with
        /// "\r\n". Any exception goes to the event log and returns false.
        /// </summary>
        bool RegistraMonitoramento(string Texto)
        {
            string NovaMensagem;
            Process oProcess;


            try
            {
                if (!string.IsNullOrEmpty(Texto))
                {
                    NovaMensagem = DateTime.Now.ToString("dd/MM/yyyy HH:mm") + " - " + Texto + "\r\n";
                    string sqlServer;
                    int i;
                    // The queues are used only while PlugInAtivo() is true; otherwise the text
                    // goes to the event log in the else branch.
                    if (PlugInAtivo())
                    {
                        // The process handle only proves that "mqsvc" is running and is disposed
                        // at once; when it is missing, the method returns false and nothing is
                        // written anywhere.
                        oProcess = GetaProcess("mqsvc");
                        try
                        {
                            if (oProcess == null)
                                return false;
                        }
                        finally
                        {
                            if (oProcess != null)
                                ((IDisposable)oProcess).Dispose();
                        }

                        if (MQAssistente == null)
                        {
                            if (MessageQueue.Exists(".\\Private$\\Assistente"))
                                MQAssistente = new MessageQueue(".\\Private$\\Assistente");
                            else
                                MQAssistente = MessageQueue.Create(".\\Private$\\Assistente");

                            try
                            {
                                MQAssistente.SetPermissions("Todos", MessageQueueAccessRights.ReceiveMessage | MessageQueueAccessRights.PeekMessage | MessageQueueAccessRights.GetQueueProperties, AccessControlEntryType.Set);
                            }
                            catch
                            {
                                try
                                {
                                    MQAssistente.SetPermissions("Everyone", MessageQueueAccessRights.ReceiveMessage | MessageQueueAccessRights.PeekMessage | MessageQueueAccessRights.GetQueueProperties, AccessControlEntryType.Set);

                                }
                                catch (Exception e)
                                {
                                    EventLog.WriteEntry("CYVIREN Assistente", "Erro permissionar  fila assistente " + e.Message, EventLogEntryType.Error);
                                    MQAssistente = null;
                                }
                            }
                        }

                        // Same open-or-create and permission steps for the monitoring queue; a
                        // null field means no monitoring line is written this call.
                        if (MQMonitoramento == null)
                        {
                            if (MessageQueue.Exists(".\\Private$\\Monitoramento"))
                                MQMonitoramento = new MessageQueue(".\\Private$\\Monitoramento");
                            else
                                MQMonitoramento = MessageQueue.Create(".\\Private$\\Monitoramento");

                            try
                            {
                                MQMonitoramento.SetPermissions("Todos", MessageQueueAccessRights.ReceiveMessage | MessageQueueAccessRights.PeekMessage | MessageQueueAccessRights.GetQueueProperties, AccessControlEntryType.Set);
                            }
                            catch
                            {
                                try
                                {
                                    MQMonitoramento.SetPermissions("Everyone", MessageQueueAccessRights.ReceiveMessage | MessageQueueAccessRights.PeekMessage | MessageQueueAccessRights.GetQueueProperties, AccessControlEntryType.Set);
                                }
                                catch (Exception e)
                                {
                                    EventLog.WriteEntry("CYVIREN Assistente", "Erro permissionar  fila monitoramento " + e.Message, EventLogEntryType.Error);
                                    MQMonitoramento = null;
                                }
                            }
                        }

                        // Same steps for the socket queue; a null field sends only an audit entry
                        // below.
                        if (MQSocket == null)
                        {
                            if (MessageQueue.Exists(".\\Private$\\Socket"))
                                MQSocket = new MessageQueue(".\\Private$\\Socket");
                            else
                                MQSocket = MessageQueue.Create(".\\Private$\\Socket");

                             try
                             {
                                MQSocket.SetPermissions("Todos", MessageQueueAccessRights.ReceiveMessage | MessageQueueAccessRights.PeekMessage | MessageQueueAccessRights.GetQueueProperties, AccessControlEntryType.Set);
                             }
                            catch
                            {
                                try
                                {
                                    MQSocket.SetPermissions("Everyone", MessageQueueAccessRights.ReceiveMessage | MessageQueueAccessRights.PeekMessage | MessageQueueAccessRights.GetQueueProperties, AccessControlEntryType.Set);
                                }
                                catch (Exception e)
                                {
                                    EventLog.WriteEntry("CYVIREN Assistente", "Erro permissionar fila socket " + e.Message, EventLogEntryType.Error);
                                    MQSocket = null;
                                }
                            }
                        }
                        
                        // Only the monitoring queue receives the timestamped text of this call.
                        if (MQMonitoramento != null)
                            MQMonitoramento.Send(NovaMensagem);

                        // The assistant queue receives oMensagem.pMensagem, a field of the class,
                        // not the Texto argument.
                        if (MQAssistente != null)
                            MQAssistente.Send(oMensagem.pMensagem);

                        // Every call sends a full snapshot of oServer's connections, one line per
                        // equipment as host, connection time and code; two connections give two
                        // "\r\n"-terminated lines in one message.
                        if (MQSocket != null)
                        {
                            sqlServer = "";
                            if (oServer != null && oServer.pListaEquipamentosConectados.Count > 0)
                            {
                                for (i = 0; i < oServer.pListaEquipamentosConectados.Count; i++)
                                    sqlServer += oServer.pListaEquipamentosConectados[i].pEqu_HostName + " - " +
                                                 oServer.pListaEquipamentosConectados[i].pDataConexao.ToString() + " - " +
                                                 oServer.pListaEquipamentosConectados[i].pEqu_Codigo + "\r\n";

                                if (!string.IsNullOrEmpty(sqlServer))
                                    MQSocket.Send(sqlServer);
                                else
                                {
                                    if (HabilitaAuditoria)
                                        EventLog.WriteEntry("CYVIREN Assistente", "EquipamentosConectados igual a vazio mas tem " + oServer.ActiveConnections.ToString() + " conexões ativas.", EventLogEntryType.Information);
                                }
                            }
                            else
                            {
                                // When HabilitaAuditoria is set, the event log records why no
                                // snapshot was sent, telling a null server apart from an empty
                                // list.
                                if (HabilitaAuditoria)
                                {
                                    if (oServer == null)
                                        EventLog.WriteEntry("CYVIREN Assistente", "oServer igual a nulo " + NovaMensagem, EventLogEntryType.Information);
                                    else
                                        EventLog.WriteEntry("CYVIREN Assistente", "oServer.pListaEquipamentosConectados.Count igual a zero " + NovaMensagem, EventLogEntryType.Information);
                                }
                            }
                        }
                        else
                        {
                            if (HabilitaAuditoria)
                                EventLog.WriteEntry("CYVIREN Assistente", "MQSocket igual a nulo " + NovaMensagem, EventLogEntryType.Information);
                        }
                    }
                    else
                        if (Texto != "Rotina monitoramento concluida...")
                            EventLog.WriteEntry("CYVIREN Assistente", "Plugin Inativo: " + NovaMensagem, EventLogEntryType.Information);
                }

                return true;
            }
            catch (Exception e)
            {
                EventLog.WriteEntry("CYVIREN Assistente", "Erro ao registrar monitoramento " + e.Message, EventLogEntryType.Error);
                return false;
            }
        }
        
        /// <summary>
        /// Returns true even when activation still fails after the retries; only an exception
        /// yields false. Port and IP come from oDAL after AtualizaDadosSocket(true).
        /// </summary>
        bool InicializaServidorSocket(string IP)
        {
            try
            {
                AtualizaDadosSocket(true);

                // When the port is taken and no server is active, a server object is built only so
                // that ParaServidorSocket, which dereferences oServer, has one to deactivate.
                if (VerificaSePortaEstaEmUso(oDAL.PortaServicoSocket))
                {
                    RegistraMonitoramento("Porta " + oDAL.PortaServicoSocket + " já esta em uso. Desativando escuta...");

                    if (!ServidorSocketAtivo)
                        oServer = new CYVIREN.Apoio.ServerSocket(oDAL.PortaServicoSocket, IP);

                    ParaServidorSocket();
                }

                // A fresh server replaces any earlier one, and all handlers are attached before
                // activation, so events raised while it starts reach this class.
                oServer = new CYVIREN.Apoio.ServerSocket(oDAL.PortaServicoSocket, IP);
                oServer.OnConnect += new CYVIREN.Apoio.ServerSocket.ConnectionDelegate(oServer_OnConnect);
                oServer.OnDisconnect += new CYVIREN.Apoio.ServerSocket.ConnectionDelegate(oServer_OnDisconnect);
                oServer.OnError += new CYVIREN.Apoio.ServerSocket.ErrorDelegate(oServer_OnError);
                oServer.OnListen += new CYVIREN.Apoio.ServerSocket.ListenDelegate(oServer_OnListen);
                oServer.OnRead += new CYVIREN.Apoio.ServerSocket.ConnectionDelegate(oServer_OnRead);
                oServer.OnSendFile += new CYVIREN.Apoio.ServerSocket.ConnectionDelegate(oServer_OnSendFile);
                oServer.OnWrite += new CYVIREN.Apoio.ServerSocket.ConnectionDelegate(oServer_OnWrite);

                RegistraMonitoramento("Inicializando servidor no IP " + IP + " na porta " + oDAL.PortaServicoSocket.ToString() + "...");

                // The loop does nothing if ServidorSocketAtivo is already true. Five failures give
                // five log lines, "1/5" to "5/5", with a 2-second sleep after each, about 10
                // seconds in all, and then i = 6 breaks out.
                for (int i = 1; !ServidorSocketAtivo; i++)
                {
                    if (i > 5)
                    {
                        // Tentou 5 vezes e não conseguiu...não vai mais tentar principalmente neste caso da porta ser usada por outro servidor
                        break;
                    }
                   ServidorSocketAtivo = oServer.Active();
                    if (ServidorSocketAtivo)
                    {
                        RegistraMonitoramento("Servidor inicializado...");
                        break;
                    }
                    else
                        RegistraMonitoramento("Servidor não iniciado.Tentando novamente " + i.ToString() + "/5");

                    System.Threading.Thread.Sleep(2000);
                }

                return true;
            }
            catch (Exception e)
            {
                RegistraMonitoramento("Erro ao Inicializar servidor " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Deactive returns the state the server is left in, so true means it is still running and
        /// the method returns before touching the database.
        /// </summary>
        private void ParaServidorSocket()
        {
            try
            {
                RegistraMonitoramento("Parando servidor...");

                ServidorSocketAtivo = oServer.Deactive();
                if (ServidorSocketAtivo)
                {
                    RegistraMonitoramento("Servidor não pode ser parado...");
                    return;
                }

                RegistraMonitoramento("Servidor parado...");

                //Caso seja um cliente o que foi desativado então altera no banco que esta com socket desativado
                for(int i=0; i < oServer.pListaEquipamentosConectados.Count; i++)
                {
                    // Only equipment with a code is updated, using the connection string from
                    // oCriptografia. The first database error throws, which stops the remaining
                    // updates, and the catch logs it.
                    if (oServer.pListaEquipamentosConectados[i].pEqu_Codigo != null)
                    {
                        oDAL.AtualizaSocket((int)oServer.pListaEquipamentosConectados[i].pEqu_Codigo, false, oCriptografia.PegaChaveApp("ConnectionString"));
                        if (oDAL.Erro != "")
                            throw new Exception(oDAL.Erro);
                    }
                }
            }
            catch (Exception e)
            {
                RegistraMonitoramento("Erro ao parar servidor " + e.Message);
            }
        }

        void oServer_OnWrite(Socket soc, Equipamento oEquipamento)
        {
            try
            {
            }
            catch (Exception e)
            {
                RegistraMonitoramento("Erro ao escrever no servidor: " + e.Message);
            }
        }

        /// <summary>
        /// A null equipment makes the host-name access throw, and the catch logs that as a send
        /// error.
        /// </summary>
        void oServer_OnSendFile(Socket soc, Equipamento oEquipamento)
        {
            try
            {
                RegistraMonitoramento("Enviando arquivo para " + oEquipamento.pEqu_HostName + "...");
            }
            catch (Exception e)
            {
                RegistraMonitoramento("Erro ao enviar arquivo no servidor: " + e.Message);
            }
        }
    } 
}
