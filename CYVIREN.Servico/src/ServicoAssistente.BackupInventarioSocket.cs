/*
 * Gathers backup results and machine inventory for the service and sends commands and files over
 * its sockets, all through state shared by this partial class. RegistraBackupGBackup scans a log
 * directory for today's file and turns its start and end markers into one ENT_Backup_Log.
 * RegistraBackupWindows builds one record from a task name and a success flag. Both hand their
 * list to oDAL.GravaLogBackup with up to five attempts and keep EstaRegistrandoBackup raised while
 * they run. ExecutaInventario resolves the equipment code through oDAL, collects the requested
 * sections through clBiblioteca, writes them with oDAL.Inventario_GravaDados and fills oMensagem
 * for the monitoring handler it then calls. AtualizaTimers loads timer intervals from the database
 * at most once a day, and the Envia* methods serialize socket sends on a lock over this object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Messaging;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using System.Xml.XPath;
using AppLimit.CloudComputing.SharpBox;
using CYVIREN.Apoio;
using CYVIREN.Assistente;



namespace CYVIREN.Servico
{
    public partial class ServicoAssistente : ServiceBase
    {
        #region Backup
        /// <summary>
        /// Reads today's log files from the given directory and records at most one backup run,
        /// under the task name "Backup Nuvem". Every failure ends up in the monitoring log and is
        /// never thrown to the caller. The directory must be a non-empty string: an empty one makes
        /// the Substring below throw, and the outer catch reports that.
        /// </summary>
        private void RegistraBackupGBackup(string Diretorio)
        {
            try
            {
                // Raised for the whole run and cleared only in the finally block, so it stays true
                // through the retry waits below, which can add up to two minutes.
                EstaRegistrandoBackup = true;
                RegistraMonitoramento("Analisando rotinas de backup GBackup...");
                // Ensures a trailing backslash, so for example "Logs" becomes "Logs\" before the
                // existence check and the file listing.
                if (Diretorio.Substring(Diretorio.Length - 1) != "\\")
                    Diretorio = Diretorio + "\\";

                if (!Directory.Exists(Diretorio))
                    throw new Exception("Diretório de logs informado para o GBackup não existe. Verifique no evento pos backup do GBackup.\r\n" + Diretorio);

                // Both default to now. InicioBackup is later overwritten by the start marker or by
                // the fallback of 21:00 on the previous day, and FimBackup by the end marker.
                DateTime InicioBackup = DateTime.Now;
                DateTime FimBackup = DateTime.Now;
                DateTime DataAtual = DateTime.Now;
                // Log files are matched by a name that begins with the current date in yyyy-MM-dd
                // form, so only logs named for today are considered.
                string DataVerificar = DataAtual.ToString("yyyy-MM-dd");
                // Keyed by task name. Because the task name is always "Backup Nuvem" here, the
                // list never holds more than one record, and a later matching file replaces the
                // record built from an earlier one.
                BindingList<ENT_Backup_Log> ListaBackupLog = new BindingList<ENT_Backup_Log>();
                // Declared outside the file loop, so the record built while reading a file is the
                // one that gets stored when that file's end marker is reached.
                ENT_Backup_Log oBackupLog = null;
                string CaminhoLog = "";

                string[] Logs = Directory.GetFiles(Diretorio);
                foreach (string ArquivoEncontrado in Logs)
                {
                    // File names shorter than ten characters make the Substring(0, 10) check
                    // throw. The per-file catch below logs that and moves on to the next file.
                    try
                    {
                        // Busca arquivo de log por data atual
                        if (Path.GetFileName(ArquivoEncontrado).Substring(0, 10) == DataVerificar)
                        {
                            RegistraMonitoramento("Encontrado arquivo de backup para data de  " + DataVerificar.ToString());
                            CaminhoLog = ArquivoEncontrado;
                            string ArquivoLog = CaminhoLog;

                            if (!File.Exists(ArquivoLog))
                                throw new Exception("Arquivo de log " + ArquivoLog + " não encontrado.");

                            // Only a warning is logged here, and reading continues either way. The
                            // file is opened below with FileShare.ReadWrite, which lets another
                            // process keep writing to it while it is read.
                            if (ArquivoEmUso(ArquivoLog))
                                RegistraMonitoramento("**************ATENÇÃO: Arquivo " + ArquivoLog + " está em uso mesmo em modo leitura.");
                            string LinhasErrosLog = "";
                            FileInfo oArquivoLog = new FileInfo(ArquivoLog);
                            List<string> oListaLogError = null;
                            // Size in mebibytes. A 1,572,864-byte log gives 1.5, which is over the
                            // limit, so its warning and error lines are also collected into a
                            // separate file whose name ends with today's date.
                            float Tamanho = (oArquivoLog.Length / 1024f) / 1024f;
                            if (Tamanho > 1)
                            {
                                RegistraMonitoramento("**************ATENÇÃO: Arquivo " + ArquivoLog + " maior que 1 mega.");
                                LinhasErrosLog = @"c:\repositorio\ArquivoParaleloGBackup" + DataVerificar + ".txt";
                                // A non-null oListaLogError marks a large log. It decides both
                                // whether error lines are kept and which path becomes the record's
                                // ArquivoRetorno.
                                oListaLogError = new List<string>();
                            }

                            using (StreamReader oArquivo = new StreamReader(File.Open(ArquivoLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                            {
                                {
                                    RegistraMonitoramento("Iniciando leitura do arquivo.");

                                    // The whole log is read into memory at once and only then
                                    // split into lines.
                                    string ArquivoCompleto = oArquivo.ReadToEnd();
                                    string linha = string.Empty;
                                    string ArquivoErro = string.Empty;
                                    // Splitting on "\r" and "\n" separately turns every CRLF into
                                    // a line plus an empty entry. The empty entries are dropped by
                                    // the length check below.
                                    string[] Linhas = ArquivoCompleto.Split(new string[] { "\r", "\n" }, StringSplitOptions.None);
                                    string NomeTarefa = "";
                                    int ArquivosCopiados = 0;
                                    int ArquivosErro = 0;
                                    foreach (string linha_itera in Linhas)
                                    {
                                        linha = linha_itera;
                                        // Lines of 30 characters or fewer are skipped, which also
                                        // guarantees that Substring(29) below returns at least one
                                        // character. Within the first 29 characters, the 19
                                        // starting at index 1 are the part parsed as the line's
                                        // timestamp.
                                        if (linha.Length > 30)
                                        {
                                            // Logs de Erro
                                            if (linha.Contains("[warn]") || linha.Contains("[erro]"))
                                            {
                                                if (oListaLogError != null)
                                                    oListaLogError.Add(linha);
                                                ArquivosErro++;
                                            }

                                            // inicio is the message text after the fixed-width
                                            // prefix, and each branch below tests it for one kind
                                            // of marker.
                                            string inicio = linha.Substring(29);
                                            //Inicio e Fim do Backup
                                            if (inicio.StartsWith("Iniciar "))
                                            {
                                                NomeTarefa = "Backup Nuvem";
                                                oBackupLog = new ENT_Backup_Log();
                                                // ArquivoRetorno points to the separate error file
                                                // for logs over 1 MB and to the log itself
                                                // otherwise.
                                                oBackupLog.pEBL_ArquivoRetorno = oListaLogError != null ? LinhasErrosLog : ArquivoLog;
                                                oBackupLog.pEBL_NomeTarefa = NomeTarefa;
                                                ArquivoErro = oBackupLog.pEBL_NomeTarefa;

                                                // pt-BR formatting reads the timestamp with the day
                                                // before the month, so two-digit day, month and time
                                                // fields are interpreted in that order.
                                                IFormatProvider oProvider = new System.Globalization.CultureInfo("pt-BR").DateTimeFormat;

                                                InicioBackup = Convert.ToDateTime(linha.Substring(1, 19), oProvider);
                                                oBackupLog.pEBL_DataExecucao = InicioBackup;

                                                RegistraMonitoramento("Coletando informações de backup. Tarefa " + oBackupLog.pEBL_NomeTarefa);
                                            }
                                            else if (inicio.Contains("Número Total de Novos Arquivos"))
                                            {
                                                // The counts of new, modified and moved files are
                                                // summed into ArquivosCopiados. Text left after
                                                // removing a label that is not a valid integer
                                                // throws and is swallowed, so that line adds
                                                // nothing. For example, 12 new, 3 modified and 0
                                                // moved give 15.
                                                try
                                                {
                                                    ArquivosCopiados = ArquivosCopiados + Convert.ToInt32(inicio.Replace("Número Total de Novos Arquivos = ", ""));
                                                }
                                                catch (Exception) { }
                                            }
                                            else if (inicio.Contains("Número Total de Arquivos Modificados = "))
                                            {
                                                try
                                                {
                                                    ArquivosCopiados = ArquivosCopiados + Convert.ToInt32(inicio.Replace("Número Total de Arquivos Modificados = ", ""));
                                                }
                                                catch (Exception) { }
                                            }
                                            else if (inicio.Contains("Número Total de Arquivos Movidos = "))
                                            {
                                                try
                                                {
                                                    ArquivosCopiados = ArquivosCopiados + Convert.ToInt32(inicio.Replace("Número Total de Arquivos Movidos = ", ""));
                                                }
                                                catch (Exception) { }
                                            }
                                            else if (inicio.Contains("Backup Concluído ") || inicio.Contains("Backup interrompido pelo usuário") | inicio.Contains("Iniciando pós-comandos"))
                                            {
                                                // An end marker (completed, interrupted by the user,
                                                // or post-commands starting) closes the record. If
                                                // no start marker was seen in this file, a fresh
                                                // record is built and the run is assumed to have
                                                // begun at 21:00 on the previous day. An end line
                                                // stamped 02:30 today then yields an elapsed time of
                                                // 5 h 30 min.
                                                if (string.IsNullOrEmpty(ArquivoErro))
                                                {
                                                    NomeTarefa = "Backup Nuvem";
                                                    oBackupLog = new ENT_Backup_Log();
                                                    oBackupLog.pEBL_ArquivoRetorno = oListaLogError != null ? LinhasErrosLog : ArquivoLog;
                                                    oBackupLog.pEBL_NomeTarefa = NomeTarefa;
                                                    InicioBackup = DataAtual.Date.AddDays(-1).AddHours(21);
                                                    oBackupLog.pEBL_DataExecucao = InicioBackup;
                                                    RegistraMonitoramento("Tarefa " + oBackupLog.pEBL_NomeTarefa + " foi iniciada ontem e a data da execução será informada diferente do horário iniciado.");
                                                }

                                                IFormatProvider oProvider = new System.Globalization.CultureInfo("pt-BR").DateTimeFormat;

                                                // FimBackup comes from the end line itself, so the
                                                // elapsed time is this value minus the start time
                                                // chosen above. A malformed timestamp throws here
                                                // and drops the whole file through the per-file
                                                // catch.
                                                FimBackup = Convert.ToDateTime(linha.Substring(1, 19), oProvider);
                                                TimeSpan TempoDecorrido = FimBackup - InicioBackup;
                                                oBackupLog.pEBL_TempoDecorrido = TempoDecorrido;
                                                oBackupLog.pEBL_NumeroArquivosCopiados = ArquivosCopiados;
                                                oBackupLog.pEBL_NumeroArquivosErro = ArquivosErro;

                                                // The record is added the first time its task name
                                                // appears and otherwise replaces the stored one in
                                                // place. This keeps one entry per name, holding the
                                                // most recent data.
                                                if (ListaBackupLog.Count(f => f.pEBL_NomeTarefa.Equals(NomeTarefa)) == 0)
                                                {
                                                    ListaBackupLog.Add(oBackupLog);
                                                    RegistraMonitoramento("Guardando primeiro armazenamento de dados para a tarefa " + oBackupLog.pEBL_NomeTarefa);
                                                }
                                                else
                                                {
                                                    for (int i = 0; i < ListaBackupLog.Count; i++)
                                                    {
                                                        // Atualiza Informações com dados mais recentes
                                                        if (ListaBackupLog[i].pEBL_NomeTarefa.Equals(NomeTarefa))
                                                        {
                                                            ListaBackupLog[i] = oBackupLog;
                                                            break;
                                                        }
                                                    }
                                                }

                                                // Leaves the line loop after the first end marker,
                                                // so nothing later in the same file, including a
                                                // second run, is read. The error-file step below
                                                // still runs.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            // Error lines are written to the separate file only for logs over 1 MB
                            // that had at least one warning or error line. StreamWriter overwrites
                            // that file if it already exists.
                            if (oListaLogError != null)
                            {
                                if (oListaLogError.Count() > 0)
                                {
                                    using (StreamWriter oArquivoSaida = new StreamWriter(LinhasErrosLog))
                                    {
                                        foreach (string linhaErro in oListaLogError)
                                        {
                                            string linha = linhaErro;
                                            oArquivoSaida.WriteLine(linha);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure in one file is logged, and the loop continues with the
                        // remaining files in the directory.
                        RegistraMonitoramento("Houve um problema durante a leitura do arquivo " + ArquivoEncontrado + " de backup em nuvem: " + e.Message + "\r\n" + "Deve continuar a leitura dos demais arquivos do diretório.");
                    }
                }

                // Nothing is written when no matching file reached an end marker.
                if (ListaBackupLog.Count > 0)
                {
                    RegistraMonitoramento("Gravando informações de " + ListaBackupLog.Count.ToString() + " tarefa(s)...");
                    // Up to five attempts, 30 seconds apart. A write that fails four times has
                    // slept 2 minutes in total before the fifth try, and a fifth failure throws
                    // oDAL.Erro to the outer catch. The completion message is therefore logged
                    // only after a successful write.
                    int i = 5;
                    for (int j = 1; j <= i; j++)
                    {
                        // The connection string is read through oCriptografia on every attempt.
                        if (!oDAL.GravaLogBackup(ListaBackupLog, oCriptografia.PegaChaveApp("ConnectionString")))
                        {
                            if (j == i)
                                throw new Exception(oDAL.Erro);

                            Thread.Sleep(30000);
                            RegistraMonitoramento("Recolhimento de informações de backup apresentou erro. Tentando novamente " + j.ToString() + "/" + i.ToString());
                        }
                        else
                            break;
                    }
                    RegistraMonitoramento("Recolhimento de informações de backup concluida...");
                }
                else
                    RegistraMonitoramento("Não existem logs de backup para serem gravados.");
            }
            catch (Exception e)
            {
                // The inner exception is appended through ToString, so its type and stack trace
                // are logged as well as its message.
                RegistraMonitoramento("Erro na execução de backup GBackup: " + e.Message + (e.InnerException == null ? "" : e.InnerException.ToString()));
            }
            finally
            {
                EstaRegistrandoBackup = false;
            }
        }

        /// <summary>
        /// Records a single backup result reported by the caller, with no log parsing. The success
        /// flag becomes an error count of 0 or 1, the execution time is the moment of the call, and
        /// an empty task name falls back to "Backup Windows".
        /// </summary>
        private void RegistraBackupWindows(string NomeTarefa, bool Sucesso)
        {
            try
            {
                EstaRegistrandoBackup = true;
                RegistraMonitoramento("Analisando rotinas de backup do windows...");

                BindingList<ENT_Backup_Log> ListaBackupLog = new BindingList<ENT_Backup_Log>();
                ENT_Backup_Log oBackupLog = new ENT_Backup_Log();
                if (string.IsNullOrEmpty(NomeTarefa))
                    NomeTarefa = "Backup Windows";

                oBackupLog.pEBL_ArquivoRetorno = "";
                oBackupLog.pEBL_NomeTarefa = NomeTarefa;
                oBackupLog.pEBL_NumeroArquivosErro = Sucesso ? 0 : 1;
                oBackupLog.pEBL_DataExecucao = DateTime.Now;
                // The list holds just this one record. It is written with the same five-attempt,
                // 30-second retry used for the log-based records.
                ListaBackupLog.Add(oBackupLog);

                if (ListaBackupLog.Count > 0)
                {
                    RegistraMonitoramento("Gravando informações de " + ListaBackupLog.Count.ToString() + " tarefa(s) de backup do windows...");
                    int i = 5;
                    for (int j = 1; j <= i; j++)
                    {
                        if (!oDAL.GravaLogBackup(ListaBackupLog, oCriptografia.PegaChaveApp("ConnectionString")))
                        {
                            if (j == i)
                                throw new Exception(oDAL.Erro);

                            Thread.Sleep(30000);
                            RegistraMonitoramento("Recolhimento de informações de backup do windows apresentou erro. Tentando novamente " + j.ToString() + "/" + i.ToString());
                        }
                        else
                            break;
                    }
                    RegistraMonitoramento("Recolhimento de informações de backup do windows concluida...");
                }
                else
                    RegistraMonitoramento("Não existem logs de backup do windows para serem gravados.");
            }
            catch (Exception e)
            {
                RegistraMonitoramento("Erro na execução de backup do windows: " + e.Message + (e.InnerException == null ? "" : e.InnerException.ToString()));
            }
            finally
            {
                EstaRegistrandoBackup = false;
            }
        }
        #endregion

        #region Atualiza Dados
        /// <summary>
        /// Runs one inventory pass and returns false when the equipment or client cannot be
        /// resolved or a step throws. True means the pass completed, even if the final database
        /// write failed and was only logged. Each Realiza flag turns one optional section on;
        /// system and network data are collected whenever the system is identified.
        /// </summary>
        public bool ExecutaInventario(bool RealizaInicializacao, bool RealizaCompartilhamento, bool RealizaMapeamentos, bool RealizaFirewall, bool RealizaAntiVirus, bool RealizaAntiSpyware, bool RealizaSoftwares, bool RealizaImpressoras, bool RealizaDiscos, bool RealizaLogEventos, bool RealizaEmail, bool RealizaWindowsUpdate)
        {
            try
            {
                // Cleared first because security entries are appended below only for the sections
                // requested in this call. Without it, entries from earlier passes would be written
                // again.
                Seguranca.Clear();
                RegistraMonitoramento("Iniciando inventário. Por favor aguarde!");
                RespondePing("assistente.example", 10, 5000, 60000);

                // When versions are listed, the final character of pPathUltimaVersao is dropped
                // and the version is the text after the last backslash: a path ending in "\Pasta\"
                // yields "Pasta". Otherwise the installed version is read through clBiblioteca.
                if (ListaVersoes.Count > 0)
                {
                    string PathUltimaVersao = pPathUltimaVersao.Substring(0, pPathUltimaVersao.Length - 1);
                    oMensagem.pVersao = PathUltimaVersao.Substring(PathUltimaVersao.LastIndexOf("\\") + 1);
                }
                else
                    oMensagem.pVersao = clBiblioteca.VersaoCYVIRENAssistenteInstalada();

                RegistraMonitoramento("Capturando informações de sistema operacional...");
                Sistema = clBiblioteca.InformacoesdoSistema();
                // A null Sistema means the operating system could not be read. The else branch
                // then throws and the outer catch returns false.
                if (Sistema != null)
                {
                    RegistraMonitoramento("Coletando informações de rede...");
                    Rede = clBiblioteca.InformacoesdaRede(Sistema.Value.SO);

                    RegistraMonitoramento("Identificando TV...");
                    // The two identifiers are kept on oDAL and copied into oMensagem at the end of
                    // the pass.
                    oDAL.Equ_IDTeamViewer = clBiblioteca.PegaIDTeamViewer(Sistema.Value.OSArquitetura);
                    if (string.IsNullOrEmpty(oDAL.Equ_IDTeamViewer))
                        RegistraMonitoramento("Não foi Identificado ID TV.");
                    else
                        RegistraMonitoramento("Identificado " + oDAL.Equ_IDTeamViewer);

                    RegistraMonitoramento("Identificando AnyDesk...");
                    oDAL.Equ_IDAnyDesk = clBiblioteca.PegaIDAnyDesk(Sistema.Value.OSArquitetura);
                    if (string.IsNullOrEmpty(oDAL.Equ_IDAnyDesk))
                        RegistraMonitoramento("Não foi Identificado ID AnyDesk.");
                    else
                        RegistraMonitoramento("Identificado " + oDAL.Equ_IDAnyDesk);

                    RegistraMonitoramento("Identificando código inventário...");
                    // The first lookup of the equipment code uses the network data. A failed
                    // query, as opposed to a code that is not found, is written to the event log
                    // and ends the pass with false.
                    if (!oDAL.SelecionaCodigoEquipamento(Rede))
                    {
                        EventLog.WriteEntry("CYVIREN Assistente", "Problemas ao buscar ID de identificação do equipamento.\r\n" + oDAL.Erro + "\r\nIrá tentar novamente mais tarde.", EventLogEntryType.Error);
                        return false;
                    }

                    // With no code from the network lookup, the client is resolved from the
                    // Identificacao and Complemento keys, and the equipment is then searched by
                    // service tag and host name. A non-numeric Complemento makes Convert.ToInt32
                    // throw, which is logged and returns false.
                    if (oDAL.Equ_Codigo == null)
                    {
                        try
                        {
                            RegistraMonitoramento("Identificado cliente...");
                            oDAL.SelecionaCodigoCliente(oCriptografia.PegaChaveApp("Identificacao", 1), Convert.ToInt32(oCriptografia.PegaChaveApp("Complemento", 1)), null);
                            if (!string.IsNullOrEmpty(oDAL.Erro))
                                RegistraMonitoramento("Problemas ao buscar ID de identificação do cliente:" + oDAL.Erro);

                            // Without a client code, no hardware data is collected in this branch
                            // and only a message is logged.
                            if (oDAL.End_CodigoCliente == null)
                                RegistraMonitoramento("Identificação do cliente informada não encontrada. Tente novamente.");
                            else
                            {

                                RegistraMonitoramento("Coletando dados hardware...");
                                Equipamento = clBiblioteca.InformacoesdoEquipamento(oMensagem.pVersao);
                                RegistraMonitoramento("Verificando por service TAG e hostname antes de definir novo equipamento...");
                                if (!oDAL.SelecionaCodigoEquipamento(oDAL.End_CodigoCliente.Value, Equipamento.Value.ServiceTAG, Sistema.Value.HostName))
                                {
                                    EventLog.WriteEntry("CYVIREN Assistente", "Problemas ao buscar ID de identificação do equipamento por TAG/Hostname.\r\n" + oDAL.Erro + "\r\nIrá tentar novamente mais tarde.", EventLogEntryType.Error);
                                    return false;
                                }

                                // A code that is still null here marks a new machine. The detailed
                                // collection block below is skipped, and the pass goes on to write
                                // the data gathered so far.
                                if (oDAL.Equ_Codigo == null)
                                {
                                    RegistraMonitoramento("Equipamento Novo...");
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            RegistraMonitoramento(e.Message);
                            return false;
                        }
                    }

                    if (oDAL.Equ_Codigo != null)
                    {
                        try
                        {
                            // Looks up the client from the equipment code, so the client is known
                            // whichever lookup found the machine.
                            if (!oDAL.SelecionaCodigoCliente(null, null, oDAL.Equ_Codigo))
                                throw new Exception("Problemas ao buscar ID de identificação do cliente.");
                            RegistraMonitoramento("Identificado: " + oDAL.Equ_Codigo.ToString());

                            RegistraMonitoramento("Coletando dados hardware...");
                            Equipamento = clBiblioteca.InformacoesdoEquipamento(oMensagem.pVersao);

                            // Each optional section is assigned only when its flag is set. A
                            // section that was not requested keeps the value it held before this
                            // call, and that value is still passed to the write below.
                            if (RealizaInicializacao)
                            {
                                RegistraMonitoramento("Coletando dados inicialização...");
                                Inicializacao = clBiblioteca.InformacoesdeInicializacao();
                            }
                            if (RealizaCompartilhamento)
                            {
                                RegistraMonitoramento("Coletando dados compartilhamentos...");
                                Compartilhamentos = clBiblioteca.InformacoesdeCompartilhamento();
                            }
                            // Mappings, printers and email are not read here. Instead a
                            // "RealizaInventario...|" message carrying the equipment code is sent
                            // on MQAssistente, and only when PlugInAtivo returns true and
                            // MQAssistente is not null.
                            if (RealizaMapeamentos && oDAL.Equ_Codigo != null)
                            {
                                if (PlugInAtivo())
                                {
                                    RegistraMonitoramento("Coletando dados mapeamentos...");
                                    if (MQAssistente != null)
                                    {
                                        MQAssistente.Send("RealizaInventarioMapeamentos|" + oDAL.Equ_Codigo.ToString());
                                    }
                                }
                            }
                            // Firewall, antivirus and antispyware results are appended to
                            // Seguranca only when the collector returns a value. The list is read
                            // later to fill the status texts in oMensagem.
                            if (RealizaFirewall)
                            {
                                RegistraMonitoramento("Coletando dados Firewall...");
                                Firewall = clBiblioteca.InformacoesdeFirewall(Sistema.Value.SO);
                                if (Firewall != null)
                                    Seguranca.Add(Firewall.Value);
                            }
                            if (RealizaAntiVirus)
                            {
                                RegistraMonitoramento("Coletando dados Anti Virus...");
                                AntiVirus = clBiblioteca.InformacoesdeAntivirus(Sistema.Value.SO);
                                if (AntiVirus != null)
                                    Seguranca.Add(AntiVirus.Value);
                            }
                            if (RealizaAntiSpyware)
                            {
                                RegistraMonitoramento("Coletando dados Anti Spyware...");
                                AntiSpyware = clBiblioteca.InformacoesdeAntiSpyware(Sistema.Value.SO);
                                if (AntiSpyware != null)
                                    Seguranca.Add(AntiSpyware.Value);
                            }
                            if (RealizaSoftwares)
                            {
                                RegistraMonitoramento("Coletando dados Softwares...");
                                Softwares = clBiblioteca.InformacoesdeSoftware();
                            }
                            if (RealizaImpressoras && oDAL.Equ_Codigo != null)
                            {
                                if (PlugInAtivo())
                                {
                                    RegistraMonitoramento("Coletando dados impressoras...");
                                    if (MQAssistente != null)
                                    {
                                        MQAssistente.Send("RealizaInventarioImpressoras|" + oDAL.Equ_Codigo.ToString());
                                    }
                                }
                            }
                            if (RealizaEmail && oDAL.Equ_Codigo != null)
                            {
                                if (PlugInAtivo())
                                {
                                    clBiblioteca.LiberaLeituraOutlook(true, true);
                                    RegistraMonitoramento("Coletando dados email...");
                                    if (MQAssistente != null)
                                    {
                                        MQAssistente.Send("RealizaInventarioEmail|" + oDAL.Equ_Codigo.ToString());
                                    }
                                }
                            }
                            if (RealizaDiscos)
                            {
                                RegistraMonitoramento("Coletando dados Discos...");
                                Discos = clBiblioteca.InformacoesdoDisco();
                            }
                            if (RealizaLogEventos)
                            {
                                RegistraMonitoramento("Coletando dados LogEventos...");
                                // Passes today's date and TipoEvento.Error, with every other
                                // argument given as an empty string.
                                LogEventos = clBiblioteca.InformacoesLogEventos(string.Empty, string.Empty, string.Empty, DateTime.Now.Date, string.Empty, TipoEvento.Error);
                            }
                            if (RealizaWindowsUpdate)
                            {
                                RegistraMonitoramento("Coletando dados Windows Update...");
                                WindowsUpdate = clBiblioteca.InformacoesdeWindowsUpdate();
                            }

                            RegistraMonitoramento("Coletando status hardware...");
                            StatusHardware = clBiblioteca.InformacoesStatusHardware(Sistema.Value.SO);

                            // Errors gathered by clBiblioteca during collection are reported here.
                            // The finally block reports the same list again on every exit.
                            if (clBiblioteca.oListaLogErros != null)
                            {
                                foreach (object[] itemErro in clBiblioteca.oListaLogErros)
                                {
                                    RegistraMonitoramento(itemErro[1].ToString());
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            RegistraMonitoramento(e.Message);
                            return false;
                        }
                    }

                    RegistraMonitoramento("Gravando dados de inventário...");
                    // Security data is passed only when at least one of the three security
                    // sections was requested, and null otherwise. Equipamento.Value throws when
                    // Equipamento holds no value, and the outer catch reports that.
                    bool InventarioRealizado = oDAL.Inventario_GravaDados(Equipamento.Value, Sistema.Value, Rede, Inicializacao, Compartilhamentos, (RealizaFirewall || RealizaAntiVirus || RealizaAntiSpyware) ? Seguranca : null, Discos, Softwares, LogEventos, StatusHardware, WindowsUpdate);
                    if (InventarioRealizado)
                        RegistraMonitoramento("Inventário realizado com sucesso.");
                    else
                        RegistraMonitoramento(oDAL.Erro);
                }
                else
                    throw new Exception("Sistema Operacional não pode ser identificado.");

                // From here on, oMensagem is filled for the monitoring handler called at the end.
                oMensagem.pNomeComputador = Sistema.Value.HostName;
                oMensagem.pSistemaOperacional = Sistema.Value.SO;
                oMensagem.pIdTeamViewer = oDAL.Equ_IDTeamViewer;
                oMensagem.pIdAnyDesk = oDAL.Equ_IDAnyDesk;

                // The tag comes first from the collected hardware data and falls back to the value
                // held by oDAL. When both are null, pTag keeps its previous value.
                if (Equipamento.Value.Equ_TAG != null)
                    oMensagem.pTag = Equipamento.Value.Equ_TAG.ToString();
                else if (oDAL.Equ_TAG != null)
                    oMensagem.pTag = oDAL.Equ_TAG.ToString();

                // The IP reported is that of the first network entry marked active. With none
                // active, pNumeroIP is left unchanged.
                foreach (DadosRede oItemRede in Rede)
                {
                    if (oItemRede.Atividade)
                    {
                        oMensagem.pNumeroIP = oItemRede.IP;
                        break;
                    }
                }
                // Defaults apply only when a field is empty, so after an earlier pass the previous
                // status stays unless the loop below overwrites it.
                if (string.IsNullOrEmpty(oMensagem.pAntivirus))
                    oMensagem.pAntivirus = "Não disponível";
                if (string.IsNullOrEmpty(oMensagem.pFirewall))
                    oMensagem.pFirewall = "Não disponível";
                if (string.IsNullOrEmpty(oMensagem.pAntiSpyware))
                    oMensagem.pAntiSpyware = "Não disponível";

                // Entries whose DisplayName is "ND" leave the status text unchanged. For the
                // others, an antivirus that is enabled but not up to date, for example, yields
                // "Ativado e desatualizado".
                foreach (DadosSeguranca oSeguranca in Seguranca)
                {
                    if (oSeguranca.ProvedorSeguranca.Equals("Firewall") && !oSeguranca.DisplayName.Equals("ND"))
                        oMensagem.pFirewall = oSeguranca.Habilitado ? "Ativado" : "Desativado";
                    else if (oSeguranca.ProvedorSeguranca.Equals("AntiVirus") && !oSeguranca.DisplayName.Equals("ND"))
                    {
                        oMensagem.pAntivirus = (oSeguranca.Habilitado ? "Ativado e " : "Desativado e ") + (oSeguranca.Atualizado ? "atualizado" : "desatualizado");
                    }
                    else if (oSeguranca.ProvedorSeguranca.Equals("AntiSpyware") && !oSeguranca.DisplayName.Equals("ND"))
                    {
                        oMensagem.pAntiSpyware = (oSeguranca.Habilitado ? "Ativado e " : "Desativado e ") + (oSeguranca.Atualizado ? "atualizado" : "desatualizado");
                    }
                }

                // Runs the monitoring timer handler once right away, so the refreshed message does
                // not wait for the next tick.
                TMonitoramento_Elapsed(null, null);

                return true;
            }
            catch (Exception e)
            {
                // Reached when the system cannot be identified and for any exception not handled
                // by the inner catches. The message is logged and false is returned.
                string Saida = (e.Message + "\n" + "O Assistente de Monitoramento poderá não funcionar neste caso." + "\n" + "Verifique o log de erros e contate a CYVIREN Brasil.");
                RegistraMonitoramento(Saida);
                return false;
            }
            finally
            {
                // Runs on every exit, including the early returns, so collection errors are always
                // reported.
                if (clBiblioteca.oListaLogErros != null)
                {
                    foreach (object[] itemErro in clBiblioteca.oListaLogErros)
                    {
                        RegistraMonitoramento(itemErro[1].ToString());
                    }
                }
            }

        }
        #endregion

        #region Atualiza Timers
        /// <summary>
        /// Keeps the timers aligned with the database settings and returns false, after logging the
        /// problem, if loading or applying them fails.
        /// </summary>
        private bool AtualizaTimers()
        {
            try
            {
                // Intervals are reloaded from the database at most once per calendar day. The day
                // is stored only after a load that left oDAL.Erro empty, so a failed load is
                // retried on the next call.
                if (!DiaUltimaAtualizacaoTimers.HasValue || DiaUltimaAtualizacaoTimers != DateTime.Now.Date)
                {
                    oDAL.SelecionaTimers(oCriptografia.PegaChaveApp("ConnectionString"));
                    if (!oDAL.Erro.Equals(""))
                        throw new Exception(oDAL.Erro);

                    DiaUltimaAtualizacaoTimers = DateTime.Now.Date;
                }

                // An interval of 100 ms is treated as the not-yet-configured state. The Elapsed
                // handler is attached only then, and because the interval changes right after, it
                // is subscribed once. When the database value is null the condition holds and
                // .Value throws InvalidOperationException, which the catch turns into false.
                if (TMonitoramento.Interval != oDAL.TMonitoramento.GetValueOrDefault() || oDAL.TMonitoramento == null)
                {
                    // The timer is stopped before its interval changes and started again
                    // afterwards.
                    TMonitoramento.Stop();
                    if (TMonitoramento.Interval == 100)
                        TMonitoramento.Elapsed += new ElapsedEventHandler(TMonitoramento_Elapsed);
                    TMonitoramento.Interval = Convert.ToDouble(oDAL.TMonitoramento.Value);
                    TMonitoramento.Start();
                }
                // Same rule as above for the keep-alive timer: the handler is attached on the 100
                // ms state, and a null database value ends in the catch.
                if (TSocketKeepAlive.Interval != oDAL.TSocketKeepAlive.GetValueOrDefault() || oDAL.TSocketKeepAlive == null)
                {
                    TSocketKeepAlive.Stop();
                    if (TSocketKeepAlive.Interval == 100)
                        TSocketKeepAlive.Elapsed += new ElapsedEventHandler(TSocketKeepAlive_Elapsed);
                    TSocketKeepAlive.Interval = Convert.ToDouble(oDAL.TSocketKeepAlive.Value);
                    TSocketKeepAlive.Start();
                }
                // Same rule again for the actions timer.
                if (TAcoes.Interval != oDAL.TAcoes.GetValueOrDefault() || oDAL.TAcoes == null)
                {
                    TAcoes.Stop();
                    if (TAcoes.Interval == 100)
                        TAcoes.Elapsed += new ElapsedEventHandler(TAcoes_Elapsed);
                    TAcoes.Interval = Convert.ToDouble(oDAL.TAcoes.Value);
                    TAcoes.Start();
                }
                // The inventory timer is not driven by the database. On the first call it gets its
                // handler and a fixed interval, and later calls leave it alone.
                if (TAtualizaInventario.Interval == 100)
                {
                    TAtualizaInventario.Stop();
                    TAtualizaInventario.Elapsed += new ElapsedEventHandler(TAtualizaInventario_Elapsed);
                    TAtualizaInventario.Interval = 14400000; //4 horas (1000 * 60 * 60 * 4)
                    TAtualizaInventario.Start();
                }
                return true;
            }
            catch (Exception e)
            {
                RegistraMonitoramento("Problemas com atualização de timers: " + e.Message);
                return false;
            }
        }
        #endregion

        #region ServerSocket
        /// <summary>
        /// Sends a text command through oClient. Every send method here locks on this object, so
        /// sends from different threads are serialized and do not interleave. An empty command
        /// sends nothing and counts as success, and a failed send is logged and returns false.
        /// </summary>
        private bool EnviaComandoServidorSocket(string Comando)
        {
            try
            {
                lock (this)
                {
                    if (String.IsNullOrEmpty(Comando))
                        return true;

                    if (!oClient.SendText(Comando))
                        throw new Exception("Não conseguiu enviar comando ao servidor: " + Comando);

                    return true;
                }
            }
            catch (Exception e)
            {
                RegistraMonitoramento("Erro enviando comando para servidor socket: " + e.Message);
                return false;
            }
        }
        /// <summary>
        /// Sends the file named by Arquivo through oClient together with the Pre and Pos texts. An
        /// empty name sends nothing and returns true.
        /// </summary>
        private bool EnviaArquivoServidorSocket(string Pre, string Arquivo, string Pos)
        {
            try
            {
                lock (this)
                {
                    if (String.IsNullOrEmpty(Arquivo))
                        return true;

                    if (!oClient.SendFile(Arquivo, Pre, Pos))
                        throw new Exception("Não conseguiu enviar arquivo ao servidor: " + Arquivo);

                    return true;
                }
            }
            catch (Exception e)
            {
                RegistraMonitoramento("Erro enviando arquivo para servidor socket: " + e.Message);
                return false;
            }
        }
        /// <summary>
        /// Byte-array variant of the server send. A null array sends nothing and returns true, and
        /// a failed send is logged and returns false.
        /// </summary>
        private bool EnviaArquivoServidorSocket(byte[] Arquivo)
        {
            try
            {
                lock (this)
                {
                    if (Arquivo == null)
                        return true;

                    if (!oClient.SendFile(Arquivo))
                        throw new Exception("Não conseguiu enviar arquivo ao servidor: " + Arquivo);

                    return true;
                }
            }
            catch (Exception e)
            {
                RegistraMonitoramento("Erro enviando arquivo para servidor socket: " + e.Message);
                return false;
            }
        }
        /// <summary>
        /// Sends a command to one connected equipment through oServer.
        /// aErroEnviarComandoClienteSocket is cleared first and filled on failure with the host
        /// name and message, so after each call it describes only that call. A null equipment fails
        /// before the lock is taken.
        /// </summary>
        private bool EnviaComandoClienteSocket(string Comando, CYVIREN.Apoio.Equipamento oEquipamento)
        {
            try
            {
                aErroEnviarComandoClienteSocket = "";
                if (oEquipamento == null)
                    throw new Exception("Não foi identificado equipamento de destino conectado para envio do comando para o cliente.");

                lock (this)
                {
                    if (String.IsNullOrEmpty(Comando))
                        return true;

                    if (!oServer.SendText(Comando, oEquipamento))
                        throw new Exception("Não conseguiu enviar comando ao cliente: " + Comando);

                    return true;
                }
            }
            catch (Exception e)
            {
                aErroEnviarComandoClienteSocket = "Erro enviando comando para equipamento: " + (oEquipamento == null ? "" : oEquipamento.pEqu_HostName) + ".\r\n" + e.Message;
                RegistraMonitoramento("Erro enviando comando para cliente socket: " + e.Message);
                return false;
            }
        }
        /// <summary>
        /// Sends the named file to the given equipment through oServer. An empty name returns true
        /// without sending anything.
        /// </summary>
        private bool EnviaArquivoClienteSocket(string Pre, string Arquivo, string Pos, CYVIREN.Apoio.Equipamento oEquipamento)
        {
            try
            {
                lock (this)
                {
                    if (String.IsNullOrEmpty(Arquivo))
                        return true;

                    if (!oServer.SendFile(Arquivo, oEquipamento))
                        throw new Exception("Não conseguiu enviar arquivo ao cliente: " + Arquivo);

                    return true;
                }
            }
            catch (Exception e)
            {
                RegistraMonitoramento("Erro enviando arquivo para cliente socket: " + e.Message);
                return false;
            }
        }
        /// <summary>
        /// Sends a byte array to the given equipment through oServer. A null array sends nothing
        /// and returns true, and a failed send is logged and returns false.
        /// </summary>
        private bool EnviaArquivoClienteSocket(byte[] Arquivo, CYVIREN.Apoio.Equipamento oEquipamento)
        {
            try
            {
                lock (this)
                {
                    if (Arquivo == null)
                        return true;

                    if (!oServer.SendFile(Arquivo, oEquipamento))
                        throw new Exception("Não conseguiu enviar arquivo ao cliente: " + Arquivo);

                    return true;
                }
            }
            catch (Exception e)
            {
                RegistraMonitoramento("Erro enviando arquivo para cliente socket: " + e.Message);
                return false;
            }
        }
        #endregion
    }
}
