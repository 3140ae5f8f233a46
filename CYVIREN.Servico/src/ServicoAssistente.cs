/*
 * Takes commands that reach the service through the plugin's message queue and carries them out.
 * MQComandosPlugin_Receive ends each asynchronous receive and checks whether the text holds
 * encoded socket instructions. Those are split apart with RegrasComunicacao, and any other text
 * goes straight to ExecutaComandosAssistente. That method matches the text against known keywords
 * to grant or revoke admin rights, run inventories, read backup logs, change USB storage policy,
 * relay chat or flag the Java updater. It reports progress through RegistraMonitoramento, using
 * the reply Mensagem and the "sent by socket server" flag. Other helpers write a per-program
 * compatibility layer to the registry, check or launch the plugin process, and kill the plugin
 * when the service stops.
 */
using System;
using System.Security;
using System.ServiceProcess;
using System.Messaging;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Management;
using System.IO;
using System.IO.Compression;
using System.Threading;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Timers;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using SocketEnumerador;
using CYVIREN.Apoio;
using CYVIREN.FrameWork.Biblioteca.Funcoes.Data;
using CYVIREN.Assistente.Cloud;

namespace CYVIREN.Servico
{
    public partial class ServicoAssistente : ServiceBase
    {
        /// <summary>
        /// Recebe as mensagens da fila de processamento do plugin.
        /// </summary>
        public void MQComandosPlugin_Receive(object source, ReceiveCompletedEventArgs e)
        {
            // Every exception is logged here instead of being thrown, and the finally block
            // re-arms the queue, so one bad message does not stop later messages from being
            // received.
            try
            {
                MessageQueue mq = (MessageQueue)source;
                // The event source is the queue that raised the event, and EndReceive completes
                // the BeginReceive started earlier on it.
                System.Messaging.Message m = mq.EndReceive(e.AsyncResult);
                
                // All later keyword matching works on the ToString of the body, not on a typed
                // object.
                string Texto = m.Body.ToString();
                // These stay null for plain-text commands, and that null is then passed as the
                // reply Mensagem.
                Mensagem oInstrucaoMensagem = null;
                List<InstrucaoComunicacao> ListaComandosRecebidos = null;

                // The raw text is echoed to monitoring only while HabilitaAuditoria is on.
                if (HabilitaAuditoria)
                    RegistraMonitoramento("Chegando na fila do Plugin:" + Texto);

                #region SocketComando

                // The text counts as an encoded instruction if it contains the class name of
                // ComandosAssistente, Mensagem or EnviaArquivo anywhere in it. A bare
                // "RealizaInventario", for example, contains none of them and takes the else
                // branch.
                if (Texto.Contains(typeof(ComandosAssistente).Name) || Texto.Contains(typeof(Mensagem).Name) || Texto.Contains(typeof(EnviaArquivo).Name))
                {
                    // LeComando reports failure through RegrasComunicacao.Erro and not by
                    // throwing, so the check below is what turns a parse error into an exception.
                    ListaComandosRecebidos = RegrasComunicacao.LeComando(Texto);
                    if (!RegrasComunicacao.Erro.Equals(""))
                        throw new Exception("Problemas ao Ler Comando Socket MQComandosPlugin_Receive.\r\n" + RegrasComunicacao.Erro);

                    // The instructions are matched on their exact runtime type, so an instruction
                    // of any other type is skipped without notice.
                    foreach (InstrucaoComunicacao oComando in ListaComandosRecebidos)
                        if (oComando.GetType() == typeof(ComandosAssistente))
                        {
                            ComandosAssistente oComandoAssistente = (ComandosAssistente)oComando;
                            // The reply keeps the (origin, destination) order when the origin code
                            // is 0 and swaps it otherwise. For example, origin 7 and destination 3
                            // give new Mensagem(3, 7, "").
                            if (Convert.ToInt32(oComandoAssistente.pEqu_CodigoOrigem) == 0)
                                oInstrucaoMensagem = new Mensagem(Convert.ToInt32(oComandoAssistente.pEqu_CodigoOrigem), Convert.ToInt32(oComandoAssistente.pEqu_CodigoDestino), "");
                            else
                                oInstrucaoMensagem = new Mensagem(Convert.ToInt32(oComandoAssistente.pEqu_CodigoDestino), Convert.ToInt32(oComandoAssistente.pEqu_CodigoOrigem), "");

                            // Texto is replaced by the inner command, so ExecutaComandosAssistente
                            // sees the bare command and not the envelope that carried it.
                            Texto = oComandoAssistente.pComando;
                            // The flag is true only when the origin code is 0, the same test used
                            // above to choose the reply order.
                            ExecutaComandosAssistente(Texto, oInstrucaoMensagem, Convert.ToInt32(oComandoAssistente.pEqu_CodigoOrigem) == 0);
                        }
                        else if (oComando.GetType() == typeof(Mensagem))
                        {
                            Mensagem oMensagem = (Mensagem)oComando;
                            // A Mensagem is not executed. It is only forwarded to monitoring with
                            // the same origin-zero flag.
                            RegistraMonitoramento(oMensagem.pTextoTransmitido, oMensagem, Convert.ToInt32(oMensagem.pEqu_CodigoOrigem) == 0);
                        }
                        else if (oComando.GetType() == typeof(EnviaArquivo))
                        {
                            EnviaArquivo oEnviaArquivo = (EnviaArquivo)oComando;
                            // The header is "origin|destination|InicioArquivo" and the trailer is
                            // "FimArquivo". For example, origin 4 and destination 9 give the
                            // header "4|9|InicioArquivo".
                            EnviaArquivoServidorSocket(oEnviaArquivo.pEqu_CodigoOrigem.ToString() + "|" + oEnviaArquivo.pEqu_CodigoDestino.ToString() + "|InicioArquivo", oEnviaArquivo.pNomeArquivoEnviar, "FimArquivo");
                        }
                }
                else
                    ExecutaComandosAssistente(Texto, null, false);
                #endregion

                
            }
            catch (Exception x)
            {
                // Errors go to the Windows event log under the "CYVIREN Assistente" source,
                // because there is no reply channel at this point.
                EventLog.WriteEntry("CYVIREN Assistente", "Erro ao receber texto no enfileirador ComandosPlugin: " + x.Message, EventLogEntryType.Error);
            }
            finally
            {
                // The queue is re-armed after success and after failure alike. Without this call,
                // no further message would be delivered to this handler.
                MQComandosPlugin.BeginReceive();
            }
        }

        /// <summary>
        /// Runs the first branch whose keyword test matches TextoRecebido, so the order of the
        /// branches matters. It returns false when an exception is caught or when fetching informes
        /// or the equipment code fails. In every other case it returns true, including when no
        /// branch matches. Progress messages carry oInstrucaoMensagem and ÉServidorSocketEviando,
        /// so they reach the party that sent the command.
        /// </summary>
        private bool ExecutaComandosAssistente(string TextoRecebido, Mensagem oInstrucaoMensagem, bool ÉServidorSocketEviando)
        {
            try
            {
                // The expected format is "MudaPermissao|login|True". The error list is cleared
                // first so that entry [0] read after a failed call belongs to this command and not
                // to an earlier one.
                if (TextoRecebido.Contains("MudaPermissao"))
                {
                    ((List<object[]>)clBiblioteca.oListaLogErros).Clear();
                    string[] ListaParametros;
                    ListaParametros = TextoRecebido.Split('|');
                    string Login = ListaParametros[1];
                    string Tipo = ListaParametros[2];
                    // Only "true" in any letter case grants the permission. Any other value, such
                    // as "1", takes the revoke branch.
                    bool Valor = Tipo.ToUpper() == "TRUE" ? true : false;
                    if (Valor)
                    {
                        RegistraMonitoramento("Iniciando " + (Valor? "concessão":"revogação")+ " de permissão para " + Login + "...", oInstrucaoMensagem, ÉServidorSocketEviando);
                        if (!clBiblioteca.PermissaoParaUsuario(Login, Valor))
                            throw new Exception("Erro ao mudar permissão: " + ((List<object[]>)clBiblioteca.oListaLogErros)[0][1].ToString());

                        RegistraMonitoramento("Permissão administrativa concedida.", oInstrucaoMensagem, ÉServidorSocketEviando);

                        // The config path is filled in lazily so the connection string can be read
                        // even if nothing set the path earlier.
                        if (string.IsNullOrEmpty(oCriptografia.pCaminhoAppConfig))
                            oCriptografia.pCaminhoAppConfig = Biblioteca.ProgramFilesx86() + @"\CYVIREN Brasil\CYVIREN Assistente\App.config";
                        // The grant is stamped with the database server's date rather than the
                        // local clock.
                        DateTime DataServidor = FuncoesData.PegaDataServidor(oCriptografia.PegaChaveApp("ConnectionString"));

                        RegistraMonitoramento("Registrando controle concessão...", oInstrucaoMensagem, ÉServidorSocketEviando);
                        // Perc.xml in the install folder records the login and the grant date. The
                        // revoke branch deletes this same file.
                        if (!clBiblioteca.CriaXMLPermissãoAdministrativa(Biblioteca.ProgramFilesx86() + @"\CYVIREN Brasil\CYVIREN Assistente\" + "Perc.xml", Login, DataServidor))
                            throw new Exception("Erro ao mudar permissão: " + ((List<object[]>)clBiblioteca.oListaLogErros)[0][1].ToString());

                        RegistraMonitoramento("Controle de concessão registrado. Permissão será revogada em 1 hora.", oInstrucaoMensagem, ÉServidorSocketEviando);

                        // The logoff notice is shown unless UAC is reported as enabled on an OS
                        // with major version 6 or later. A null result, meaning unknown, counts as
                        // not enabled.
                        bool? UACHabilitado = clBiblioteca.VerificaUACHabilitado();
                        if (!(UACHabilitado != null && UACHabilitado == true && Environment.OSVersion.Version.Major >= 6))
                        {
                            // This notice is sent without the reply message, unlike the other
                            // steps of this branch.
                            RegistraMonitoramento("Favor fazer Logoff de seu usuário para concluir a permissão administrativa.");
                        }
                    }
                    else
                    {
                        // Revocation does not write Perc.xml or read the server date. It only
                        // removes the permission and then deletes the control file.
                        RegistraMonitoramento("Revogando permissão do usuário: " + Login, oInstrucaoMensagem, ÉServidorSocketEviando);
                        if (!clBiblioteca.PermissaoParaUsuario(Login, false))
                            throw new Exception("Erro ao revogar permissão administrativa: " + ((List<object[]>)clBiblioteca.oListaLogErros)[0][1].ToString());
                        // A missing control file is skipped, so revoking twice does not fail.
                        string oCaminhoXments = Biblioteca.ProgramFilesx86() + @"\CYVIREN Brasil\CYVIREN Assistente\Perc.xml";
                        if (System.IO.File.Exists(oCaminhoXments))
                            System.IO.File.Delete(oCaminhoXments);
                        RegistraMonitoramento("Permissão revogada.");
                        RegistraMonitoramento("A permissão do usuário será revogada ao fazer logoff.", oInstrucaoMensagem, ÉServidorSocketEviando);
                    }
                }
                else if (TextoRecebido.Equals("RealizaInventario"))
                {
                    // The timer handlers are called directly with null sender and args. Inventory,
                    // actions and keep-alive run one after another on this thread, in that order.
                    TExecutaInventarioPrimeiraVez_Elapsed(null, null);
                    RegistraMonitoramento("Comando de correção de alertas executado com sucesso. Verifique se o resultado é o esperado.", oInstrucaoMensagem, ÉServidorSocketEviando);
                    TAcoes_Elapsed(null, null);

                    TSocketKeepAlive_Elapsed(null, null);
                }
                else if (TextoRecebido.Equals("Informes"))
                {
                    RegistraMonitoramento("Buscando informes.", oInstrucaoMensagem, ÉServidorSocketEviando);
                    // DAL.ListaInformes belongs to the type and not to oDAL, so it is cleared here
                    // so that only this fetch's results are sent.
                    DAL.ListaInformes.Clear();
                    if (!oDAL.SelecionaInformes(Convert.ToInt32(oDAL.Equ_Codigo), null))
                    {
                        // On failure the error is logged and the method returns false. The finally
                        // block below still runs.
                        EventLog.WriteEntry("CYVIREN Assistente", "Problemas ao buscar informes do equipamento.\r\n" + oDAL.Erro + "\r\nIrá tentar novamente mais tarde.", EventLogEntryType.Error);
                        return false;
                    }

                    foreach (ENT_Informes oENTInformes in DAL.ListaInformes)
                    {
                        // Each informe goes out with the "InformesLista|" prefix and without the
                        // reply message.
                        RegistraMonitoramento("InformesLista|" + oENTInformes.pInf_MensagemCompleta);
                    }
                }
                else if (TextoRecebido.ToLower().Contains("registrabackup") && (!TextoRecebido.ToLower().Contains("registrabackupftp") && !TextoRecebido.ToLower().Contains("registrabackuppostgreftp") 
                    && !TextoRecebido.ToLower().Contains("registrabackupmysqlftp")) && !TextoRecebido.ToLower().Contains("registragbackup") && !TextoRecebido.ToLower().Contains("registrabackupwindowsok")
                    && !TextoRecebido.ToLower().Contains("registrabackupwindowsfail") && !TextoRecebido.ToLower().Contains("registrabackupazureok") && !TextoRecebido.ToLower().Contains("registrabackupazurefail"))
                {
                    // This branch is meant only for the bare "registrabackup" command. The
                    // exclusions on the condition are needed because the FTP, Windows and Azure
                    // backup commands also contain "registrabackup" and would otherwise be caught
                    // here.
                    RegistraMonitoramento("Executando leitura de log do backup do Cobian...", oInstrucaoMensagem, ÉServidorSocketEviando);
                    // The thread blocks for 10 seconds before the log is read, and queue handling
                    // waits with it.
                    Thread.Sleep(10000);
                    // Whatever text is left after the keyword is an optional date. For example,
                    // "RegistraBackup" alone leaves "" and reads the current date's log. Text that
                    // Convert.ToDateTime cannot parse throws and ends up in the catch below.
                    string oData = TextoRecebido.ToLower().Replace("registrabackup", "");
                    oData = oData.TrimEnd().TrimStart();
                    if (string.IsNullOrEmpty(oData))
                    {
                        RegistraMonitoramento("Executando leitura de log do backup do Cobian da data atual...", oInstrucaoMensagem, ÉServidorSocketEviando);
                        RegistraBackupCobian(null);
                    }
                    else
                    {
                        RegistraMonitoramento("Executando leitura de log do backup do Cobian de " + oData + " ...", oInstrucaoMensagem, ÉServidorSocketEviando);
                        RegistraBackupCobian(Convert.ToDateTime(oData));
                    }
                    RegistraMonitoramento("Leitura de Log do backup do Cobian realizada com sucesso. Verifique o resultado.", oInstrucaoMensagem, ÉServidorSocketEviando);
                }
                else if (TextoRecebido.ToLower().Contains("registrabackupftp"))
                {
                    // This branch follows the same pattern as the branch above: a 10-second pause,
                    // then an optional date after the keyword, with null meaning the current date.
                    Thread.Sleep(10000);
                    string oData = TextoRecebido.ToLower().Replace("registrabackupftp", "");
                    oData = oData.TrimEnd().TrimStart();
                    if (string.IsNullOrEmpty(oData))
                    {
                        RegistraMonitoramento("Executando leitura de log do backup SQL FTP Backup...", oInstrucaoMensagem, ÉServidorSocketEviando);
                        RegistraBackupSQLFTPBackup(null);
                    }
                    else
                    {
                        RegistraMonitoramento("Executando leitura de log do backup do SQL FTP Backup de " + oData + " ...", oInstrucaoMensagem, ÉServidorSocketEviando);
                        RegistraBackupSQLFTPBackup(Convert.ToDateTime(oData));
                    }
                    RegistraMonitoramento("Leitura de Log do backup do SQL FTP Backup realizada com sucesso. Verifique o resultado.", oInstrucaoMensagem, ÉServidorSocketEviando);
                }
                else if (TextoRecebido.ToLower().Contains("registrabackuppostgreftp"))
                {
                    // This branch follows the same pattern for the "registrabackuppostgreftp"
                    // keyword.
                    Thread.Sleep(10000);
                    string oData = TextoRecebido.ToLower().Replace("registrabackuppostgreftp", "");
                    oData = oData.TrimEnd().TrimStart();
                    if (string.IsNullOrEmpty(oData))
                    {
                        RegistraMonitoramento("Executando leitura de log do backup Postgre FTP Backup...", oInstrucaoMensagem, ÉServidorSocketEviando);
                        RegistraBackupPostgreFTPBackup(null);
                    }
                    else
                    {
                        RegistraMonitoramento("Executando leitura de log do backup Postgre FTP Backup de " + oData + " ...", oInstrucaoMensagem, ÉServidorSocketEviando);
                        RegistraBackupPostgreFTPBackup(Convert.ToDateTime(oData));
                    }
                    RegistraMonitoramento("Leitura de Log do backup do Postgre FTP Backup realizada com sucesso. Verifique o resultado.", oInstrucaoMensagem, ÉServidorSocketEviando);
                }
                else if (TextoRecebido.ToLower().Contains("registrabackupmysqlftp"))
                {
                    // This branch follows the same pattern for the "registrabackupmysqlftp"
                    // keyword.
                    Thread.Sleep(10000);
                    string oData = TextoRecebido.ToLower().Replace("registrabackupmysqlftp", "");
                    oData = oData.TrimEnd().TrimStart();
                    if (string.IsNullOrEmpty(oData))
                    {
                        RegistraMonitoramento("Executando leitura de log do backup MySQL FTP Backup...", oInstrucaoMensagem, ÉServidorSocketEviando);
                        RegistraBackupMySQLFTPBackup(null);
                    }
                    else
                    {
                        RegistraMonitoramento("Executando leitura de log do backup MySQL FTP Backup de " + oData + " ...", oInstrucaoMensagem, ÉServidorSocketEviando);
                        RegistraBackupMySQLFTPBackup(Convert.ToDateTime(oData));
                    }
                    RegistraMonitoramento("Leitura de Log do backup do MySQL FTP Backup realizada com sucesso. Verifique o resultado.", oInstrucaoMensagem, ÉServidorSocketEviando);
                }
                else if (TextoRecebido.ToLower().Contains("registragbackup"))
                {
                    RegistraMonitoramento("Executando leitura de log do backup GBackup. Comando recebido: " + TextoRecebido, oInstrucaoMensagem, ÉServidorSocketEviando);
                    Thread.Sleep(10000);
                    // Unlike the other branches, Replace here is case-sensitive. The keyword is
                    // stripped only when it is spelled exactly "RegistraGBackup", and the rest is
                    // passed on as raw text without being parsed as a date.
                    string oData = TextoRecebido.Replace("RegistraGBackup", "");
                    oData = oData.TrimEnd().TrimStart();
                    RegistraBackupGBackup(oData);
                    RegistraMonitoramento("Leitura de Log do backup do CYVIREN Backup Nuvem realizada com sucesso. Verifique o resultado.", oInstrucaoMensagem, ÉServidorSocketEviando);
                }
                else if (TextoRecebido.ToLower().Contains("registrabackupwindowsok"))
                {
                    RegistraMonitoramento("Executando leitura para backup do windows realizado com sucesso. Comando recebido: " + TextoRecebido, oInstrucaoMensagem, ÉServidorSocketEviando);
                    string oData = TextoRecebido.ToLower().Replace("registrabackupwindowsok", "");
                    oData = oData.TrimEnd().TrimStart();
                    RegistraMonitoramento("Executando leitura de log do backup do windows executado com sucesso...", oInstrucaoMensagem, ÉServidorSocketEviando);
                    // This branch and the three after it all call RegistraBackupWindows. They
                    // differ only in the label ("Backup Windows" or "Backup Azure") and the
                    // success flag.
                    RegistraBackupWindows("Backup Windows", true);
                    RegistraMonitoramento("Leitura de backup do windows realizada com sucesso. Verifique o resultado.", oInstrucaoMensagem, ÉServidorSocketEviando);
                }
                else if (TextoRecebido.ToLower().Contains("registrabackupwindowsfail"))
                {
                    RegistraMonitoramento("Executando leitura para backup do windows realizado com falha. Comando recebido: " + TextoRecebido, oInstrucaoMensagem, ÉServidorSocketEviando);
                    string oData = TextoRecebido.ToLower().Replace("registrabackupwindowsfail", "");
                    oData = oData.TrimEnd().TrimStart();
                    RegistraMonitoramento("Executando leitura de log do backup do windows executado com falha...", oInstrucaoMensagem, ÉServidorSocketEviando);
                    // The failure variant passes false as the success flag.
                    RegistraBackupWindows("Backup Windows", false);
                    RegistraMonitoramento("Leitura de backup do windows realizada com sucesso. Verifique o resultado.", oInstrucaoMensagem, ÉServidorSocketEviando);
                }
                else if (TextoRecebido.ToLower().Contains("registrabackupazureok"))
                {
                    RegistraMonitoramento("Executando leitura para backup do azure realizado com sucesso. Comando recebido: " + TextoRecebido, oInstrucaoMensagem, ÉServidorSocketEviando);
                    string oData = TextoRecebido.ToLower().Replace("registrabackupazureok", "");
                    oData = oData.TrimEnd().TrimStart();
                    RegistraMonitoramento("Executando leitura de log do backup do azure executado com sucesso...", oInstrucaoMensagem, ÉServidorSocketEviando);
                    // The Azure results use the same method, with a different label.
                    RegistraBackupWindows("Backup Azure", true);
                    RegistraMonitoramento("Leitura de backup do azure realizada com sucesso. Verifique o resultado.", oInstrucaoMensagem, ÉServidorSocketEviando);
                }
                else if (TextoRecebido.ToLower().Contains("registrabackupazurefail"))
                {
                    RegistraMonitoramento("Executando leitura para backup do azure realizado com falha. Comando recebido: " + TextoRecebido, oInstrucaoMensagem, ÉServidorSocketEviando);
                    string oData = TextoRecebido.ToLower().Replace("registrabackupazurefail", "");
                    oData = oData.TrimEnd().TrimStart();
                    RegistraMonitoramento("Executando leitura de log do backup do azure executado com falha...", oInstrucaoMensagem, ÉServidorSocketEviando);
                    RegistraBackupWindows("Backup Azure", false);
                    RegistraMonitoramento("Leitura de backup do azure realizada com sucesso. Verifique o resultado.", oInstrucaoMensagem, ÉServidorSocketEviando);
                }
                else if (TextoRecebido.Contains("RealizaInventarioCompleto"))
                {
                    // The system information is computed once and kept in Sistema. Later full
                    // inventories reuse it.
                    if (!Sistema.HasValue)
                        Sistema = clBiblioteca.InformacoesdoSistema();

                    if (Sistema.HasValue)
                    {
                        // The network information is read again on every call and used to look up
                        // the equipment's code. If the lookup fails, the first-inventory timer is
                        // restarted so the lookup is retried later.
                        Rede = clBiblioteca.InformacoesdaRede(Sistema.Value.SO);
                        if (!oDAL.SelecionaCodigoEquipamento(Rede))
                        {
                            EventLog.WriteEntry("CYVIREN Assistente", "Problemas ao buscar ID de identificação do equipamento.\r\n" + oDAL.Erro + "\r\nIrá tentar novamente mais tarde.", EventLogEntryType.Error);
                            TExecutaInventarioPrimeiraVez.Start();
                            return false;
                        }
                    }

                    bool ExecutaLogSisEvt = false;
                    // The expected format is "RealizaInventarioCompleto" followed by twelve
                    // booleans separated by '|'. Removing the keyword makes element 0 the first
                    // flag, as in "RealizaInventarioCompletoTrue|False|…". Fewer than twelve
                    // fields, or a non-boolean value, throws and is caught below.
                    string[] oListaParametros = TextoRecebido.Replace("RealizaInventarioCompleto", "").Split('|');
                    ExecutaLogSisEvt = ExecutaInventario(Convert.ToBoolean(oListaParametros[0].ToString()), Convert.ToBoolean(oListaParametros[1].ToString()), Convert.ToBoolean(oListaParametros[2].ToString()), Convert.ToBoolean(oListaParametros[3].ToString()), Convert.ToBoolean(oListaParametros[4].ToString()), Convert.ToBoolean(oListaParametros[5].ToString()), Convert.ToBoolean(oListaParametros[6].ToString()), Convert.ToBoolean(oListaParametros[7].ToString()), Convert.ToBoolean(oListaParametros[8].ToString()), Convert.ToBoolean(oListaParametros[9].ToString()), Convert.ToBoolean(oListaParametros[10].ToString()), Convert.ToBoolean(oListaParametros[11].ToString()));
                    RegistraMonitoramento("Inventário Completo realizado com sucesso.", oInstrucaoMensagem, ÉServidorSocketEviando);
                }
                else if (TextoRecebido.IndexOf("AtualizaVersao") >= 0)
                {
                    // An IndexOf result of 0 or more is the same test as Contains.
                    VerificaAtualizacao();
                }
                else if (TextoRecebido.IndexOf("PegaIPWAN") >= 0)
                {
                    string oIPInternet = PegaIPWAN();
                    RegistraMonitoramento("IP da Internet: " + oIPInternet, oInstrucaoMensagem, ÉServidorSocketEviando);
                }
                else if (TextoRecebido.IndexOf("USB_") >= 0)
                {
                    // The USB subcommands must match exactly. Any other text starting with "USB_"
                    // does nothing and still returns true.
                    if (TextoRecebido == "USB_disableAllStorageDevices")
                    {
                        clBiblioteca.USB_disableAllStorageDevices();
                        RegistraMonitoramento("USB desabilitada para dispositivos de gravação.", oInstrucaoMensagem, ÉServidorSocketEviando);
                    }
                    else if (TextoRecebido == "USB_enableAllStorageDevices")
                    {
                        clBiblioteca.USB_enableAllStorageDevices();
                        RegistraMonitoramento("USB habilitada para dispositivos de gravação.", oInstrucaoMensagem, ÉServidorSocketEviando);
                    }
                    else if (TextoRecebido == "USB_disableWriteProtect")
                    {
                        clBiblioteca.USB_disableWriteProtect();
                        RegistraMonitoramento("USB leitura e gravação habilitado.", oInstrucaoMensagem, ÉServidorSocketEviando);
                    }
                    else if (TextoRecebido == "USB_enableWriteProtect")
                    {
                        clBiblioteca.USB_enableWriteProtect();
                        RegistraMonitoramento("USB somente leitura habilitado.", oInstrucaoMensagem, ÉServidorSocketEviando);
                    }
                }
                else if (TextoRecebido.IndexOf("Chat|") >= 0)
                {
                    // The expected layout is "Chat|origin|destination|title|message". Only field 4
                    // is used as the message, so any further '|' cuts the message short.
                    string[] TextoDividido = TextoRecebido.Split('|');
                    string Titulo = TextoDividido[3];
                    string Mensagem = TextoDividido[4];
                    string ComandoGerado = RegrasComunicacao.GeraComando(new Chat(Convert.ToInt32(TextoDividido[1]), Convert.ToInt32(TextoDividido[2]), Titulo, Mensagem));

                    if (!RegrasComunicacao.Erro.Equals(""))
                        throw new Exception("Problemas ao Gerar comando socket.\r\n" + RegrasComunicacao.Erro);

                    // A non-zero origin sends the chat command to the socket server. An origin of
                    // 0 sends it to the connected client whose pIdEquipamentoRemoto equals the
                    // destination field.
                    if (Convert.ToInt32(TextoDividido[1]) != 0)
                        EnviaComandoServidorSocket(ComandoGerado);
                    else
                    {
                        Equipamento oEquipamento = null;
                        // List.Find returns null when no connected equipment matches, and that
                        // null is passed on as is.
                        oEquipamento = oServer.pListaEquipamentosConectados.Find(
                            delegate(Equipamento oListaClientesConectados)
                            {
                                return oListaClientesConectados.pIdEquipamentoRemoto.Equals(TextoDividido[2]);
                            });

                        EnviaComandoClienteSocket(ComandoGerado, oEquipamento);
                    }
                }
                else if (TextoRecebido.IndexOf("AtualizaJava") >= 0)
                {
                    // AtualizaJava also returns true when the updater is not installed, so that
                    // case still produces the "concluded" message.
                    if (AtualizaJava())
                        RegistraMonitoramento("Instrução para atualização do java foi concluida.", oInstrucaoMensagem, ÉServidorSocketEviando);
                    else
                        RegistraMonitoramento("Houve um problema para chamar a atualização do java. Verifique.", oInstrucaoMensagem, ÉServidorSocketEviando);
                }

                // This is also the result when none of the branches matched the text.
                return true;
            }
            catch (Exception x)
            {
                EventLog.WriteEntry("CYVIREN Assistente", "Erro ao chamar ExecutaComandosAssistente: " + x.Message, EventLogEntryType.Error);
                return false;
            }
            finally
            {
                // This re-arms the plugin queue whenever the queue exists, including when the
                // method is called from paths outside the receive handler.
                if (MQComandosPlugin != null)
                    MQComandosPlugin.BeginReceive();
            }
        }

        /// <summary>
        /// Writes a value named after exeFilePath with the data "WIN2000" under
        /// AppCompatFlags\Layers, the registry key Windows reads for per-program compatibility
        /// layers. On OS major version 6 or later it uses HKLM, with Wow6432Node on 64-bit systems.
        /// On older systems it uses the hive of the user running the plugin and falls back to the
        /// service's own HKCU. If no key opens, it throws, and the catch returns false.
        /// </summary>
        private bool SetModoCompatibilidadeW2000(string exeFilePath)
        {
            string sID = String.Empty;
            try
            {
                RegistryKey key = null;
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    if (Biblioteca.Sistema64Bits())
                    {
                        key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers", true);
                    }
                    else
                    {
                        key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers", true);
                    }
                }
                else
                {
                    // Only the first plugin process found is used, because the loop breaks after
                    // one pass. Its session's user SID selects the hive under HKEY_USERS.
                    Process[] pLocalizados = Process.GetProcessesByName("CYVIREN.Assistente.PlugIn");
                    if (pLocalizados.Length > 0)
                    {
                        for (int i = 0; i < pLocalizados.Length; i++)
                        {
                            string sessionID, UserInfo;
                            sID = Biblioteca.GetProcessInfoByPID(pLocalizados[i].Id, out sessionID, out UserInfo);
                            break;
                        }
                    }
                    if (Biblioteca.Sistema64Bits())
                    {
                        key = Registry.Users.OpenSubKey(sID + @"\SOFTWARE\Wow6432Node\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers", true);
                    }
                    else
                    {
                        key = Registry.Users.OpenSubKey(sID + @"\SOFTWARE\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers", true);
                    }

                    //Se não conseguir acessar o USER por algum motivo tenta o do mesmo serviço
                    if (key == null)
                    {
                        if (Biblioteca.Sistema64Bits())
                        {
                            key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers", true);
                        }
                        else
                        {
                            key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers", true);
                        }
                    }
                }

                if (key == null)
                    throw new InvalidOperationException("Não pode abrir a chave " + sID + @"\SOFTWARE\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers.");

                // The key is disposed right after the single value is written.
                using (key)
                {
                    key.SetValue(exeFilePath, "WIN2000", RegistryValueKind.String);
                }

                return true;
            }
            catch (Exception x)
            {
                EventLog.WriteEntry("CYVIREN Assistente", "Erro ao chamar Setar modo compatibilidade Windows 2000: " + x.Message, EventLogEntryType.Error);
                return false;
            }
        }

        /// <summary>
        /// Looks for the Java updater under the x86 common program files folder and sets only its
        /// compatibility layer. It does not start the updater. A missing updater is reported to
        /// monitoring and counted as success.
        /// </summary>
        private bool AtualizaJava()
        {
            try
            {
                string oCaminho = Biblioteca.CommonProgramFilesx86() + @"\Java\Java Update\jucheck.exe";

                if (!File.Exists(oCaminho))
                {
                    RegistraMonitoramento("Não foi encontrado o caminho para atualização do Java em seu computador: " + oCaminho);
                    return true;
                }

                return SetModoCompatibilidadeW2000(oCaminho);
            }
            catch (Exception x)
            {
                EventLog.WriteEntry("CYVIREN Assistente", "Erro ao atualizar Java: " + x.Message, EventLogEntryType.Error);
                return false;
            }
        }

        /// <summary>
        /// Queries WMI Win32_Process for the given id and calls GetOwner on each match. A return
        /// value of 0 means success, and the first such owner is returned. When there is no match
        /// or every call fails, the result is "NO OWNER".
        /// </summary>
        private static string GetProcessOwner(int processId)
        {
            string query = "Select * From Win32_Process Where ProcessID = " + processId;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
            ManagementObjectCollection processList = searcher.Get();

            foreach (ManagementObject obj in processList)
            {
                // The one-element array receives GetOwner's first out parameter, the user name.
                // The domain is not requested.
                String[] argList = new string[] { string.Empty };
                int returnVal = Convert.ToInt32(obj.InvokeMethod("GetOwner", argList));
                if (returnVal == 0)
                    return argList[0];
            }
            return "NO OWNER";
        }

        /// <summary>
        /// Locks on this so concurrent callers do not both launch the plugin. It returns true when
        /// the plugin is running while at least one user is logged on, and tries to start the
        /// plugin if it is missing. With no user logged on, it kills plugin processes older than 5
        /// minutes unless a backup is being registered, and returns false. Any exception also
        /// yields false.
        /// </summary>
        private bool PlugInAtivo()
        {
            //Localiza se existe mais de um usuário logado.
            //Caso exista mais de um usuário logado tem que verificar os dois usuários verificyando se existe os processos iniciados.
            //Caso mais de um usuário está logado e o PlugIn não existe, dispara ele!

            lock (this)
            {
                int ntentativa = 0;
                Process[] pLocalizados = null;
                try
                {
                    List<string> ListaUsuariosLogados = clBiblioteca.UsuarioLogou();

                    pLocalizados = Process.GetProcessesByName("CYVIREN.Assistente.PlugIn");
                    // The quick return applies only with exactly one logged-on user. With more
                    // users, the loop below runs and returns true at its first check if any plugin
                    // process exists, with no check of which user owns it.
                    if (ListaUsuariosLogados.Count == 1 && pLocalizados.Length > 0)
                        return true;

                    if (ListaUsuariosLogados.Count > 0)
                    {
                        while (true)
                        {
                            // Trace: attempt 0 checks, launches and waits 2 seconds; attempt 1
                            // does the same; attempt 2 breaks. So there are at most two launches,
                            // and a plugin started by the second launch is only seen on a later
                            // call.
                            if (ntentativa > 1)
                                break;

                            pLocalizados = Process.GetProcessesByName("CYVIREN.Assistente.PlugIn");
                            if (pLocalizados.Length > 0)
                            {
                                return true;
                            }

                            ProcessStarter PS = new ProcessStarter();
                            try
                            {

                                String oCaminhoPlugIn = Biblioteca.ProgramFilesx86() + @"\CYVIREN Brasil\CYVIREN Assistente\CYVIREN.Assistente.PlugIn.exe";

                                PS.ProcessName = "CYVIREN Assistente";
                                PS.ProcessPath = oCaminhoPlugIn;
                                // The plugin is started with the "/min" argument through
                                // ProcessStarter.
                                PS.Arguments = "/min";
                                PS.Run();

                                Thread.Sleep(2000);
                                ntentativa++;
                            }
                            catch (Exception x)
                            {
                                // A launch failure stops the retries at once, and the method
                                // returns false.
                                EventLog.WriteEntry("CYVIREN Assistente", "Erro ao abrir CYVIREN.Assistente.Plugin.exe " + x.Message);
                                break;
                            }
                        }
                        return false;
                    }
                    else
                    {
                        //Caso exista o processo para fazer backup e não apareça usuário algum logado, mata o processo.
                        if (pLocalizados.Length > 0 && !EstaRegistrandoBackup)
                        {
                            for (int i = 0; i < pLocalizados.Length; i++)
                            {
                                // The age is measured from the process start time, so a plugin
                                // started less than 5 minutes ago is left running, which gives a
                                // fresh launch time to settle.
                                TimeSpan Tempo = DateTime.Now - pLocalizados[i].StartTime;
                                if (Tempo.TotalMinutes > 5)
                                {
                                    EventLog.WriteEntry("CYVIREN Assistente", "Matando processo CYVIREN.Assistente.PlugIn que estava em execução a " + Tempo.TotalMinutes.ToString() + " minutos.");
                                    pLocalizados[i].Kill();
                                }
                                else
                                    EventLog.WriteEntry("CYVIREN Assistente", "Processo CYVIREN.Assistente.PlugIn esta em execução a " + Tempo.TotalMinutes.ToString() + " minutos. Não será derrubado");
                            }
                        }
                        else
                        {
                            // With no logged-on user and a backup registration in progress, the
                            // plugin is kept and only a note is logged.
                            if (EstaRegistrandoBackup)
                                EventLog.WriteEntry("CYVIREN Assistente", "Processo CYVIREN.Assistente.PlugIn esta em execução para rotina de backup e não será derrubado.");
                        }
                        return false;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    pLocalizados = null;
                }
            }
        }

        /// <summary>
        /// When the service stops, only the first plugin process found is killed. Any other
        /// instances keep running.
        /// </summary>
        protected override void OnStop()
        {
            Process[] pLocalizados = Process.GetProcessesByName("CYVIREN.Assistente.PlugIn");
            if (pLocalizados.Length > 0)
                pLocalizados[0].Kill();
        }
    }
}
