/*
 * Reads the text log of a database backup tool from a fixed path, finds the section for one run,
 * and builds an ENT_Backup_Log entry with the task name, start time, duration and a count of
 * warning and error lines. The entry is saved through oDAL.GravaLogBackup, with retries. When the
 * log is larger than 1 MB, the warning and error lines are also copied to a side file under
 * c:\repositorio, and the entry points to that file. The three methods follow the same steps and
 * differ in log path, run marker, and how they read and correct timestamps. Each one raises
 * EstaRegistrandoBackup while it runs and reports progress through RegistraMonitoramento. Passing
 * null as DataLog takes the first run found; passing a date restricts the scan to a run with that
 * date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using CYVIREN.Apoio;

namespace CYVIREN.Servico
{
    public partial class ServicoAssistente : ServiceBase
    {
        #region Rotina de Backup
        /// <summary>
        /// Scans the log for the first line containing "Creating backup" (or the first one whose
        /// date equals DataLog), counts WARNING/ERROR lines from there, and completes the entry at
        /// the first "Job finished" line. Any exception, including a missing file or an unparsable
        /// date, is caught at the end and only reported, so callers never see it.
        /// </summary>
        private void RegistraBackupPostgreFTPBackup(DateTime? DataLog)
        {
            try
            {
                // Set before any work and cleared in the finally block, so the flag reads true for
                // the whole call, including calls that end in an exception.
                EstaRegistrandoBackup = true;
                RegistraMonitoramento("Analisando rotinas de backup PostgreFTP...");

                // vDataInicial and vDataFinal start at the current time and are overwritten when
                // timestamps are read from the log; vDataExecucao is the reference for the
                // fallback start time.
                DateTime vDataInicial = DateTime.Now;
                DateTime vDataFinal = DateTime.Now;
                TimeSpan diffResult;
                DateTime vDataExecucao = DateTime.Now;
                // vDataLog is used only to name the side file: DataLog when given, otherwise
                // today, always in yyyy-MM-dd form.
                string vDataLog = "";
                if (DataLog != null)
                    vDataLog = ((DateTime)DataLog).ToString("yyyy-MM-dd");
                else
                    vDataLog = vDataExecucao.ToString("yyyy-MM-dd");

                // Holds the entries handed to GravaLogBackup. An entry is added only in the "Job
                // finished" branch, which ends the scan, so each call collects at most one entry.
                BindingList<ENT_Backup_Log> vBackups = new BindingList<ENT_Backup_Log>();

                // The entry under construction: created at a "Creating backup" line and completed
                // at the "Job finished" line.
                ENT_Backup_Log oBackup = null;

                string caminhoArquivoPath = @"C:\ProgramData\Pranas.NET\PostgreSQL Backup\PostgreSQL Backup_Log.txt";
                // The in-use check only adds a warning to the monitoring log; reading continues
                // anyway, and the open below uses FileShare.ReadWrite so another process writing
                // the file does not block it.
                if (ArquivoEmUso(caminhoArquivoPath))
                    RegistraMonitoramento("**************ATENÇÃO: Arquivo " + caminhoArquivoPath + " está em uso mesmo em modo leitura.");

                string CaminhoArquivoParalelo = "";

                // If the file does not exist, FileInfo.Length throws; the outer catch reports it
                // and nothing is saved.
                FileInfo fi = new FileInfo(caminhoArquivoPath);
                List<string> vLinhasErro = null;

                // Worked example: 1,572,864 bytes gives 1536 KB and 1.5 MB, which is above 1, so a
                // side file is used. A file of exactly 1,048,576 bytes gives 1.0 and is not.
                float vKiloBytes = fi.Length / 1024.0f;
                float vMegaBytes = vKiloBytes / 1024.0f;

                //*********************************************************
                //o arquivo de log criado pelo postgre pode ser maior que 1 mega
                //quando maior que 1 mega acontece problema na leitura
                //quando maior que 1 mega cria um arquivo de log de erros e avisos (ignora as duas primeiras linhas do log postgreSQL)
                //e ao final lê o arquivo de erros e avisos que será gerado sempre <= 1 mega(já que o log original é retirado q estas informações)
                //********************************************************
                if (vMegaBytes > 1)
                {
                    RegistraMonitoramento("**************ATENÇÃO: Arquivo " + caminhoArquivoPath + " maior que 1 mega.");
                    // The side file name carries vDataLog, so there is one file per day, and a
                    // second run for the same day overwrites it.
                    CaminhoArquivoParalelo = @"c:\repositorio\ArquivoParaleloBackupPostgreFTP" + vDataLog + ".txt";
                    // A non-null vLinhasErro is the only signal, used later, that the log is
                    // large: it decides whether error lines are kept and which path goes into
                    // pEBL_ArquivoRetorno.
                    vLinhasErro = new List<string>();
                }
                //********************************************************

                using (StreamReader reader = new StreamReader(System.IO.File.Open(caminhoArquivoPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // The whole log is read into memory at once and processed as text.
                    string conteudo =  reader.ReadToEnd();
                    string nomeTarefaAnterior = string.Empty;

                    // Splitting on '\r' and '\n' separately leaves an empty entry between the two
                    // characters of each CRLF; those empty entries are dropped by the length check
                    // below.
                    string[] linhas = conteudo.Split('\r', '\n');

                    string vNomeTarefa = "";

                    int vQtdErros = 0;
                    string vDataExecucaoLog = "";

                    var vCulturaAtual = Thread.CurrentThread.CurrentCulture; ; //necessário pois a thread é da área do SQL -> pt-BR
                    var newCulture = new System.Globalization.CultureInfo("pt-BR");
                    var oEnglishCulture = new System.Globalization.CultureInfo("en-US"); //em rotinas de backup do sql estão vindo em en-US

                    foreach (string dado in linhas)
                    {
                        string linhaArovacao = dado;
                        // With more than 20 characters, Substring(20), Substring(0, 10) and
                        // Substring(6, 13) further down cannot run past the end of the line.
                        if (linhaArovacao.Length > 20)
                        {
                            // The marker may appear anywhere in the line. It sets the run date
                            // here, and a line that starts with it after the 20-character prefix
                            // also opens a new entry further down.
                            if (linhaArovacao.Contains("Creating backup"))
                            {
                                if (DataLog != null)
                                {
                                    //**********************
                                    //só registra se a data encontrada no log for a mesma da informada no parâmetro
                                    //**********************
                                    string vDataComTraco = linhaArovacao.Substring(3, 2) + "/" + linhaArovacao.Substring(0, 2) + "/" + linhaArovacao.Substring(6, 4);
                                    // The first ten characters are read as dd/MM/yyyy and
                                    // rearranged into MM/dd/yyyy, then parsed with the thread's
                                    // current culture. The result has no time of day.
                                    DateTime vDataTeste = Convert.ToDateTime(vDataComTraco);
                                    // DataLog is converted to text and back, so it keeps its time
                                    // of day. Equality with vDataTeste therefore holds only when
                                    // DataLog is that date at midnight.
                                    DateTime vDataPar = Convert.ToDateTime(DataLog.ToString());
                                    RegistraMonitoramento("Data informada para leitura do log: " + vDataPar.ToString() + ". Data encontrada no arquivo de log " + vDataTeste.ToString());
                                    if (vDataPar != vDataTeste)
                                    {
                                        RegistraMonitoramento("Continuando a procura no log pela data informada.");
                                        // Only this marker line is skipped. If no marker has been
                                        // accepted yet, the lines that follow are also skipped by
                                        // the empty-date check.
                                        continue;
                                    }
                                    RegistraMonitoramento("Data informada para leitura do log: " + vDataPar.ToString() + " encontrada. Fazendo leitura do log.");
                                    //**********************
                                }

                                // Stores the run date as text. Once it is set, the check below
                                // lets every later line through, even after a later marker that
                                // did not match.
                                vDataExecucaoLog = linhaArovacao.Substring(0, 10);
                            }
                            // Every line before the first accepted marker is ignored, so older
                            // runs at the top of the log are never counted.
                            if (string.IsNullOrEmpty(vDataExecucaoLog))
                            {
                                continue; //enquanto não encontrou um para ser recuperado continua o looping
                            }

                            // The error counter is never reset, so it covers every WARNING/ERROR
                            // line from the first accepted marker up to the closing "Job
                            // finished", across tasks. A line mentioning "Job finished" is never
                            // counted as an error.
                            if ((linhaArovacao.Contains("WARNING:") || linhaArovacao.Contains("ERROR:")) && !linhaArovacao.Contains("Job finished"))
                            {
                                //**********************************************************
                                //**********************************************************
                                //foi feito dessa forma, pois estavam sendo gravados como erro as informações após o "Tarefa finalizada"
                                //no SQLFTP Backup não foi necessário fazer como abaixo
                                //**********************************************************
                                //**********************************************************
                                if (vLinhasErro != null)
                                    vLinhasErro.Add(linhaArovacao);
                                // Lines are counted even when the log is small and vLinhasErro is
                                // null; only the copying depends on size.
                                vQtdErros++;
                            }
                            else
                            {
                                // Drops the 20-character timestamp prefix so the message text can
                                // be matched from its first word.
                                string vDataComTraco = linhaArovacao.Substring(20);
                                string vLinhaSemHorario = string.Empty;
                                // StartsWith here, against Contains in the marker check, means a
                                // line with "Creating backup" in the middle sets the run date but
                                // does not open an entry.
                                if (vDataComTraco.StartsWith("Creating backup"))
                                {
                                    string[] vArrayDados = vDataComTraco.Split(' ');

                                    // Takes the fourth space-separated word of the message. A
                                    // message with fewer than four words throws
                                    // IndexOutOfRangeException, which aborts the whole scan and
                                    // saves nothing.
                                    vNomeTarefa = vArrayDados[3];

                                    oBackup = new ENT_Backup_Log();
                                    // The entry points either to the side file (large log) or to
                                    // the original log, matching where the error lines can be
                                    // found.
                                    oBackup.pEBL_ArquivoRetorno = (vLinhasErro != null ? CaminhoArquivoParalelo : caminhoArquivoPath);
                                    oBackup.pEBL_NomeTarefa = vNomeTarefa;
                                    nomeTarefaAnterior = oBackup.pEBL_NomeTarefa;

                                    // Substring(6, 13) takes the year and the time.
                                    // "25/06/2013 21:00:05" becomes "06/25/2013 21:00:05". The
                                    // result is parsed with the current culture.
                                    vDataComTraco = linhaArovacao.Substring(3, 2) + "/" + linhaArovacao.Substring(0, 2) + "/" + linhaArovacao.Substring(6, 13);
                                    // Parsed with the current culture of the thread. A timestamp
                                    // it does not accept throws FormatException, which ends the
                                    // method through the outer catch.
                                    vDataInicial = Convert.ToDateTime(vDataComTraco);

                                    oBackup.pEBL_DataExecucao = vDataInicial;
                                    RegistraMonitoramento("Coletando informações de backup. Tarefa " + oBackup.pEBL_NomeTarefa);
                                }
                                else if (vDataComTraco.Contains("Job finished"))
                                {
                                    // Builds a substitute entry when the current task name differs
                                    // from the name stored with the last opened entry.
                                    if (vNomeTarefa != nomeTarefaAnterior)
                                    {
                                        oBackup = new ENT_Backup_Log();
                                        oBackup.pEBL_ArquivoRetorno = (vLinhasErro != null ? CaminhoArquivoParalelo : caminhoArquivoPath);
                                        oBackup.pEBL_NomeTarefa = vNomeTarefa;
                                        // Fallback start time: 21:00 on the day before the method
                                        // runs, whatever time of day it is called.
                                        vDataInicial = vDataExecucao.Date.AddDays(-1).AddHours(21);
                                        oBackup.pEBL_DataExecucao = vDataInicial;
                                        RegistraMonitoramento("Tarefa " + oBackup.pEBL_NomeTarefa + " foi iniciada ontem e a data da Execução será informada diferente do horário iniciado.");
                                    }

                                    // The copied-file count is fixed at 1; the Replace of "."
                                    // leaves "1" unchanged.
                                    string vQtdeCopiado = "1";

                                    // Same dd/MM to MM/dd rearrangement as for the start time,
                                    // keeping year and time of day, applied to the "Job finished"
                                    // line.
                                    vDataComTraco = linhaArovacao.Substring(3, 2) + "/" + linhaArovacao.Substring(0, 2) + "/" + linhaArovacao.Substring(6, 13);
                                    vDataFinal = Convert.ToDateTime(vDataComTraco);

                                    // Worked example: start at 21:00:05 and finish at 21:04:35 on
                                    // the same day give a TimeSpan of 4 minutes 30 seconds.
                                    diffResult = vDataFinal - vDataInicial;

                                    oBackup.pEBL_TempoDecorrido = diffResult;
                                    oBackup.pEBL_NumeroArquivosCopiados = Convert.ToInt32(vQtdeCopiado.Replace(".", ""));
                                    // Stores the accumulated WARNING/ERROR line count as the
                                    // number of files with errors.
                                    oBackup.pEBL_NumeroArquivosErro = vQtdErros;

                                    // An entry is added the first time a task name is seen; if one
                                    // with the same name is already present, it is replaced in
                                    // place at its index.
                                    if (vBackups.Count(f => f.pEBL_NomeTarefa == vNomeTarefa) == 0)
                                    {
                                        vBackups.Add(oBackup);
                                        RegistraMonitoramento("Guardando primeiro armazenamento de dados para a tarefa " + oBackup.pEBL_NomeTarefa);
                                    }
                                    else
                                    {
                                        int vIndex = 0;
                                        while (vIndex < vBackups.Count)
                                        {
                                            if (vBackups[vIndex].pEBL_NomeTarefa.Equals(vNomeTarefa))
                                            {
                                                vBackups[vIndex] = oBackup;
                                                break;
                                            }
                                            vIndex++;
                                        }
                                    }
                                    //quando encontra "Tarefa finalizada"/"Creating backup" termina
                                    //só deve ter um
                                    break;
                                }
                            }
                        }
                    }
                }

                //grava as linhas com erro em arquivo caso tenha erro
                if (vLinhasErro != null && vLinhasErro.Count() > 0)
                {
                    // Each collected line is written in log order, one per line.
                    using (StreamWriter writer = new StreamWriter(CaminhoArquivoParalelo))
                    {
                        foreach (string dado in vLinhasErro)
                        {
                            string linhaArovacao = dado;
                            writer.WriteLine(linhaArovacao);
                        }
                    }
                }

                //Grava os backups
                if (vBackups.Count > 0)
                {
                    // Saving happens only when the scan produced an entry; otherwise only a
                    // message is logged.
                    RegistraMonitoramento("Gravando informações de " + vBackups.Count.ToString() + " tarefa(s)...");

                    // Up to five attempts. Worked example: if attempts 1 to 4 fail, four waits of
                    // 30 seconds (2 minutes) pass before attempt 5, and a fifth failure throws.
                    int vTentativasAtualmente = 1;
                    int vMaximoTentativas = 5;

                    while (vTentativasAtualmente <= vMaximoTentativas)
                    {
                        // The connection string is read through oCriptografia on every attempt,
                        // and the entire list is sent each time.
                        if (!oDAL.GravaLogBackup(vBackups, oCriptografia.PegaChaveApp("ConnectionString")))
                        {
                            if (vTentativasAtualmente == vMaximoTentativas)
                                throw new Exception(oDAL.Erro);

                            // Blocks the calling thread for 30 seconds; EstaRegistrandoBackup
                            // stays true during the wait.
                            Thread.Sleep(30000);

                            RegistraMonitoramento("Recolhimento de informações de backup apresentou erro. Tentando novamente " + vTentativasAtualmente.ToString() + "/" + vMaximoTentativas.ToString());
                            vTentativasAtualmente++;
                        }
                        else
                            break;
                    }
                    // Reached only after a successful save, because the loop otherwise ends by
                    // throwing.
                    RegistraMonitoramento("Recolhimento de informações de backup concluida...");
                }
                else
                    RegistraMonitoramento("Não existem logs de backup para serem gravados.");
            }
            catch (Exception ex)
            {
                // Reports the message plus the full text of any inner exception. The exception is
                // not rethrown, so the caller cannot tell failure from success.
                RegistraMonitoramento("Erro na execução de backup PostgreFTPBackup: " + ex.Message + (ex.InnerException == null ? "" : ex.InnerException.ToString()));
            }
            finally
            {
                // Cleared on every exit path, so the flag is never left raised after a failure.
                EstaRegistrandoBackup = false;
            }

        }
        /// <summary>
        /// Same steps as RegistraBackupPostgreFTPBackup, but a run starts at a line containing
        /// "&gt;&gt;&gt; run", whose date is read from characters 8 to 17. Timestamps are parsed as
        /// pt-BR and then as en-US, and start and end times whose date text differs from the run
        /// date are moved onto it.
        /// </summary>
        private void RegistraBackupMySQLFTPBackup(DateTime? DataLog)
        {
            try
            {
                // Raised for the duration of the call and cleared in finally, as in the other
                // methods.
                EstaRegistrandoBackup = true;
                RegistraMonitoramento("Analisando rotinas de backup MySQLFTP...");

                DateTime vDataInicial = DateTime.Now;
                DateTime vDataFinal = DateTime.Now;
                TimeSpan diffResult;
                DateTime vDataExecucao = DateTime.Now;
                string vDataLog = "";
                if (DataLog != null)
                    vDataLog = ((DateTime)DataLog).ToString("yyyy-MM-dd");
                else
                    vDataLog = vDataExecucao.ToString("yyyy-MM-dd");

                // At most one entry is collected, because the "Job finished" branch ends the scan.
                BindingList<ENT_Backup_Log> vBackups = new BindingList<ENT_Backup_Log>();

                ENT_Backup_Log oBackup = null;

                // Log path read by this method; a missing file makes FileInfo.Length throw, and
                // the outer catch reports it.
                string caminhoArquivoPath = @"C:\ProgramData\MySqlBF\MySqlBF_Log.txt";
                if (ArquivoEmUso(caminhoArquivoPath))
                    RegistraMonitoramento("**************ATENÇÃO: Arquivo " + caminhoArquivoPath + " está em uso mesmo em modo leitura.");

                string CaminhoArquivoParalelo = "";

                FileInfo fi = new FileInfo(caminhoArquivoPath);
                List<string> vLinhasErro = null;

                // Same size rule: above 1 MB, a side file is prepared and error lines are kept.
                float vKiloBytes = fi.Length / 1024.0f;
                float vMegaBytes = vKiloBytes / 1024.0f;

                //*********************************************************
                //o arquivo de log criado pelo postgre pode ser maior que 1 mega
                //quando maior que 1 mega acontece problema na leitura
                //quando maior que 1 mega cria um arquivo de log de erros e avisos (ignora as duas primeiras linhas do log postgreSQL)
                //e ao final lê o arquivo de erros e avisos que será gerado sempre <= 1 mega(já que o log original é retirado q estas informações)
                //********************************************************
                if (vMegaBytes > 1)
                {
                    RegistraMonitoramento("**************ATENÇÃO: Arquivo " + caminhoArquivoPath + " maior que 1 mega.");
                    // The side file name differs from the other methods only in its prefix, so the
                    // three methods do not overwrite each other's files.
                    CaminhoArquivoParalelo = @"c:\repositorio\ArquivoParaleloBackupMySQLFTP" + vDataLog + ".txt";
                    vLinhasErro = new List<string>();
                }
                //********************************************************

                using (StreamReader reader = new StreamReader(System.IO.File.Open(caminhoArquivoPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    string conteudo = reader.ReadToEnd();
                    string nomeTarefaAnterior = string.Empty;

                    // Empty pieces from CRLF splits are discarded by the length check below.
                    string[] linhas = conteudo.Split('\r', '\n');

                    string vNomeTarefa = "";

                    int vQtdErros = 0;
                    string vDataExecucaoLog = "";
                    foreach (string dado in linhas)
                    {
                        string linhaArovacao = dado;
                        // More than 20 characters guarantees that Substring(20), Substring(0, 19)
                        // and Substring(8, 10) stay within the line.
                        if (linhaArovacao.Length > 20)
                        {
                            // Only lines containing ">>> run" set the run date in this method;
                            // "Creating backup" lines open entries but do not change it.
                            if (linhaArovacao.Contains(">>> run"))
                            {
                                if (DataLog != null)
                                {
                                    //**********************
                                    //só registra se a data encontrada no log for a mesma da informada no parâmetro
                                    //**********************
                                    var newCulture = new System.Globalization.CultureInfo("pt-BR").DateTimeFormat;
                                    // Reads ten characters from index 8 as a pt-BR date
                                    // (dd/MM/yyyy); the result has no time of day.
                                    DateTime vDataPar = Convert.ToDateTime(linhaArovacao.Substring(8, 10),newCulture);
                                    RegistraMonitoramento("Data informada para leitura do log: " + DataLog.Value + ". Data encontrada no arquivo de log " + vDataPar);
                                    // DataLog is compared with its time of day, so it matches only
                                    // when it holds that date at midnight.
                                    if (DataLog != vDataPar)
                                    {
                                        RegistraMonitoramento("Continuando a procura no log pela data informada.");
                                        // Skips this marker; until some marker matches, the
                                        // empty-date check also skips the lines that follow.
                                        continue;
                                    }
                                    RegistraMonitoramento("Data informada para leitura do log: " + DataLog.Value + " encontrada. Fazendo leitura do log.");
                                    //**********************
                                }

                                // The run date is kept as the raw text from the marker line and
                                // later compared as text with other dates.
                                vDataExecucaoLog = linhaArovacao.Substring(8, 10);
                            }
                            // Lines before the first accepted ">>> run" marker are ignored.
                            if (string.IsNullOrEmpty(vDataExecucaoLog))
                            {
                                continue; //enquanto não encontrou um para ser recuperado continua o looping
                            }

                            // Counting follows the same rule as in the PostgreFTP method: the
                            // counter covers every line from the accepted marker on and is not
                            // reset per task.
                            if ((linhaArovacao.Contains("WARNING:") || linhaArovacao.Contains("ERROR:")) && !linhaArovacao.Contains("Job finished"))
                            {
                                //**********************************************************
                                //**********************************************************
                                //foi feito dessa forma, pois estavam sendo gravados como erro as informações após o "Tarefa finalizada"
                                //no SQLFTP Backup não foi necessário fazer como abaixo
                                //**********************************************************
                                //**********************************************************
                                if (vLinhasErro != null)
                                    vLinhasErro.Add(linhaArovacao);
                                vQtdErros++;
                            }
                            else
                            {                                
                                // Text after the 20-character prefix, used to match the message
                                // start.
                                string vLinhaSemHorario = linhaArovacao.Substring(20);
                                string vDataComTraco = string.Empty;
                                if (vLinhaSemHorario.StartsWith("Creating backup"))
                                {
                                    string[] vArrayDados = vLinhaSemHorario.Split(' ');

                                    // Fourth space-separated word of the message; a shorter
                                    // message throws and aborts the scan.
                                    vNomeTarefa = vArrayDados[3];

                                    oBackup = new ENT_Backup_Log();
                                    // Points to the side file when the log is large, otherwise to
                                    // the original log.
                                    oBackup.pEBL_ArquivoRetorno = (vLinhasErro != null ? CaminhoArquivoParalelo : caminhoArquivoPath);
                                    oBackup.pEBL_NomeTarefa = vNomeTarefa;
                                    nomeTarefaAnterior = oBackup.pEBL_NomeTarefa;

                                    //foi necessário o try englobando tudo pois em reuniões no cliente ocorreu erro em 25/06/2013 não reproduziu o mesmo em 26/06/2013
                                    try
                                    {
                                        var newCulture = new System.Globalization.CultureInfo("pt-BR").DateTimeFormat;
                                        // The first 19 characters fit a timestamp in dd/MM/yyyy
                                        // HH:mm:ss form (10 + 1 + 8 characters).
                                        vDataInicial = Convert.ToDateTime(linhaArovacao.Substring(0, 19), newCulture);
                                    }
                                    catch (Exception)
                                    {
                                        //em rotinas de backup do sql estão vindo em en-US
                                        var oEnglishCulture = new System.Globalization.CultureInfo("en-US");
                                        // Second attempt with en-US rules (month first). If this
                                        // parse also fails, the exception reaches the outer catch.
                                        vDataInicial = DateTime.Parse(linhaArovacao.Substring(0, 19), oEnglishCulture);
                                    }

                                    // The correction applies only when the line's first ten
                                    // characters differ from the run date text.
                                    if (vDataExecucaoLog != linhaArovacao.Substring(0, 10))
                                    {
                                        // The comparison is textual and uses the current culture's
                                        // ToString, so it matches only when that culture prints
                                        // dates in the same ten-character form as the log.
                                        if (vDataInicial.ToString().Substring(0, 10) != vDataExecucaoLog)
                                        {
                                            // Moves the start onto the run date, keeping hour and
                                            // minute and dropping seconds: a start read as
                                            // 02:15:40 becomes the run date at 02:15:00.
                                            vDataInicial = Convert.ToDateTime(vDataExecucaoLog).AddHours(vDataInicial.Hour).AddMinutes(vDataInicial.Minute);
                                        }
                                    }

                                    oBackup.pEBL_DataExecucao = vDataInicial;
                                    RegistraMonitoramento("Coletando informações de backup. Tarefa " + oBackup.pEBL_NomeTarefa);
                                }
                                else if (vLinhaSemHorario.Contains("Job finished"))
                                {
                                    if (vNomeTarefa != nomeTarefaAnterior)
                                    {
                                        oBackup = new ENT_Backup_Log();
                                        oBackup.pEBL_ArquivoRetorno = (vLinhasErro != null ? CaminhoArquivoParalelo : caminhoArquivoPath);
                                        oBackup.pEBL_NomeTarefa = vNomeTarefa;
                                        // Fallback start: 21:00 on the day before the method runs.
                                        vDataInicial = vDataExecucao.Date.AddDays(-1).AddHours(21);
                                        oBackup.pEBL_DataExecucao = vDataInicial;
                                        RegistraMonitoramento("Tarefa " + oBackup.pEBL_NomeTarefa + " foi iniciada ontem e a data da Execução será informada diferente do horário iniciado.");
                                    }

                                    // The copied-file count is always recorded as 1.
                                    string vQtdeCopiado = "1";

                                    //foi necessário o try englobando tudo pois em reuniões no cliente ocorreu erro em 25/06/2013 não reproduziu o mesmo em 26/06/2013
                                    try
                                    {
                                        var newCulture = new System.Globalization.CultureInfo("pt-BR").DateTimeFormat;
                                        // The end timestamp is parsed the same way: pt-BR first,
                                        // then en-US.
                                        vDataFinal = Convert.ToDateTime(linhaArovacao.Substring(0, 19), newCulture);
                                    }
                                    catch (Exception)
                                    {
                                        //em rotinas de backup do sql estão vindo em en-US
                                        var oEnglishCulture = new System.Globalization.CultureInfo("en-US");
                                        vDataFinal = DateTime.Parse(linhaArovacao.Substring(0, 19), oEnglishCulture);
                                    }

                                    // The end time is corrected only when the "Job finished"
                                    // line's date text differs from the run date text.
                                    if(vDataExecucaoLog != linhaArovacao.Substring(0, 10))
                                    {
                                        // The end is kept when its own date, or its date plus one
                                        // day, prints as the run date text; otherwise it is moved
                                        // onto the run date with its hour and minute and no
                                        // seconds.
                                        if (vDataFinal.ToString().Substring(0, 10) != vDataExecucaoLog && vDataFinal.AddDays(1).ToString().Substring(0, 10) != vDataExecucaoLog)
                                        {                                            
                                            vDataFinal = Convert.ToDateTime(vDataExecucaoLog).AddHours(vDataFinal.Hour).AddMinutes(vDataFinal.Minute);
                                        }
                                    }

                                    // Worked example: start at 02:15:00 and end at 02:40:00 on the
                                    // same day give a duration of 25 minutes.
                                    diffResult = vDataFinal - vDataInicial;

                                    oBackup.pEBL_TempoDecorrido = diffResult;
                                    oBackup.pEBL_NumeroArquivosCopiados = Convert.ToInt32(vQtdeCopiado.Replace(".", ""));
                                    // Stores the accumulated WARNING/ERROR count as the error
                                    // figure for the task.
                                    oBackup.pEBL_NumeroArquivosErro = vQtdErros;

                                    // Adds the entry by task name, or replaces an existing entry
                                    // with the same name at its position.
                                    if (vBackups.Count(f => f.pEBL_NomeTarefa == vNomeTarefa) == 0)
                                    {
                                        vBackups.Add(oBackup);
                                        RegistraMonitoramento("Guardando primeiro armazenamento de dados para a tarefa " + oBackup.pEBL_NomeTarefa);
                                    }
                                    else
                                    {
                                        int vIndex = 0;
                                        while (vIndex < vBackups.Count)
                                        {
                                            if (vBackups[vIndex].pEBL_NomeTarefa.Equals(vNomeTarefa))
                                            {
                                                vBackups[vIndex] = oBackup;
                                                break;
                                            }
                                            vIndex++;
                                        }
                                    }
                                    //quando encontra "Tarefa finalizada"/"Creating backup" termina
                                    //só deve ter um
                                    break;
                                }
                            }
                        }
                    }
                }

                //grava as linhas com erro em arquivo caso tenha erro
                if (vLinhasErro != null && vLinhasErro.Count() > 0)
                {
                    using (StreamWriter writer = new StreamWriter(CaminhoArquivoParalelo))
                    {
                        foreach (string dado in vLinhasErro)
                        {
                            string linhaArovacao = dado;
                            writer.WriteLine(linhaArovacao);
                        }
                    }
                }

                //Grava os backups
                if (vBackups.Count > 0)
                {
                    RegistraMonitoramento("Gravando informações de " + vBackups.Count.ToString() + " tarefa(s)...");

                    int vTentativasAtualmente = 1;
                    int vMaximoTentativas = 5;

                    // Same retry policy: five attempts, 30 seconds apart, then an exception with
                    // oDAL.Erro.
                    while (vTentativasAtualmente <= vMaximoTentativas)
                    {
                        if (!oDAL.GravaLogBackup(vBackups, oCriptografia.PegaChaveApp("ConnectionString")))
                        {
                            if (vTentativasAtualmente == vMaximoTentativas)
                                throw new Exception(oDAL.Erro);

                            // Waits 30 seconds before the next attempt, on the calling thread.
                            Thread.Sleep(30000);

                            RegistraMonitoramento("Recolhimento de informações de backup apresentou erro. Tentando novamente " + vTentativasAtualmente.ToString() + "/" + vMaximoTentativas.ToString());
                            vTentativasAtualmente++;
                        }
                        else
                            break;
                    }
                    // Only reached after a successful save.
                    RegistraMonitoramento("Recolhimento de informações de backup concluida...");
                }
                else
                    RegistraMonitoramento("Não existem logs de backup para serem gravados.");
            }
            catch (Exception ex)
            {
                // Reports the failure with any inner exception text and swallows it.
                RegistraMonitoramento("Erro na execução de backup MySQLFTPBackup: " + ex.Message + (ex.InnerException == null ? "" : ex.InnerException.ToString()));
            }
            finally
            {
                EstaRegistrandoBackup = false;
            }
        }

        /// <summary>
        /// Same steps as RegistraBackupMySQLFTPBackup, with its own log path and side file name.
        /// When correcting the end time, it accepts an end on the run date or on the day after it.
        /// </summary>
        private void RegistraBackupSQLFTPBackup(DateTime? DataLog)
        {
            try
            {
                // Raised while the method runs and cleared in finally.
                EstaRegistrandoBackup = true;
                RegistraMonitoramento("Analisando rotinas de backup SQLFTP...");

                DateTime vDataInicial = DateTime.Now;
                DateTime vDataFinal = DateTime.Now;
                TimeSpan diffResult;
                DateTime vDataExecucao = DateTime.Now;
                string vDataLog = "";
                if (DataLog != null)
                    vDataLog = ((DateTime)DataLog).ToString("yyyy-MM-dd");
                else
                    vDataLog = vDataExecucao.ToString("yyyy-MM-dd");

                BindingList<ENT_Backup_Log> vBackups = new BindingList<ENT_Backup_Log>();

                ENT_Backup_Log oBackup = null;

                // Log path read by this method. The file is opened read-only and shared, so the
                // writing process can keep it open.
                string caminhoArquivoPath = @"C:\ProgramData\SqlBackupAndFtp\SqlBackupAndFtp_Log.txt";
                if (ArquivoEmUso(caminhoArquivoPath))
                    RegistraMonitoramento("**************ATENÇÃO: Arquivo " + caminhoArquivoPath + " está em uso mesmo em modo leitura.");

                string CaminhoArquivoParalelo = "";

                FileInfo fi = new FileInfo(caminhoArquivoPath);
                List<string> vLinhasErro = null;

                // Worked example: 2,097,152 bytes gives 2048 KB and 2.0 MB, so error lines go to
                // the side file.
                float vKiloBytes = fi.Length / 1024.0f;
                float vMegaBytes = vKiloBytes / 1024.0f;

                //*********************************************************
                //o arquivo de log criado pelo postgre pode ser maior que 1 mega
                //quando maior que 1 mega acontece problema na leitura
                //quando maior que 1 mega cria um arquivo de log de erros e avisos (ignora as duas primeiras linhas do log postgreSQL)
                //e ao final lê o arquivo de erros e avisos que será gerado sempre <= 1 mega(já que o log original é retirado q estas informações)
                //********************************************************
                if (vMegaBytes > 1)
                {
                    RegistraMonitoramento("**************ATENÇÃO: Arquivo " + caminhoArquivoPath + " maior que 1 mega.");
                    // Side file named with this method's prefix and the yyyy-MM-dd date.
                    CaminhoArquivoParalelo = @"c:\repositorio\ArquivoParaleloBackupSQLFTP" + vDataLog + ".txt";
                    vLinhasErro = new List<string>();
                }
                //********************************************************

                using (StreamReader reader = new StreamReader(System.IO.File.Open(caminhoArquivoPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    string conteudo = reader.ReadToEnd();
                    string nomeTarefaAnterior = string.Empty;

                    // Empty entries produced by CRLF splitting fall below the length check and are
                    // ignored.
                    string[] linhas = conteudo.Split('\r', '\n');

                    string vNomeTarefa = "";

                    int vQtdErros = 0;
                    string vDataExecucaoLog = "";
                    foreach (string dado in linhas)
                    {
                        string linhaArovacao = dado;
                        if (linhaArovacao.Length > 20)
                        {
                            // A ">>> run" line sets the run date text from ten characters starting
                            // at index 8.
                            if (linhaArovacao.Contains(">>> run"))
                            {
                                if (DataLog != null)
                                {
                                    //**********************
                                    //só registra se a data encontrada no log for a mesma da informada no parâmetro
                                    //**********************
                                    var newCulture = new System.Globalization.CultureInfo("pt-BR").DateTimeFormat;
                                    // Parsed as a pt-BR date with no time of day, for comparison
                                    // with DataLog.
                                    DateTime vDataPar = Convert.ToDateTime(linhaArovacao.Substring(8, 10), newCulture);
                                    RegistraMonitoramento("Data informada para leitura do log: " + DataLog.Value + ". Data encontrada no arquivo de log " + vDataPar);
                                    // DataLog matches only when it carries this date at midnight,
                                    // because its time of day is included in the comparison.
                                    if (DataLog != vDataPar)
                                    {
                                        RegistraMonitoramento("Continuando a procura no log pela data informada.");
                                        continue;
                                    }
                                    RegistraMonitoramento("Data informada para leitura do log: " + DataLog.Value + " encontrada. Fazendo leitura do log.");
                                    //**********************
                                }

                                // Stored as text; from now on every later line passes the
                                // empty-date check.
                                vDataExecucaoLog = linhaArovacao.Substring(8, 10);
                            }
                            if (string.IsNullOrEmpty(vDataExecucaoLog))
                            {
                                continue; //enquanto não encontrou um para ser recuperado continua o looping
                            }

                            // Same counting rule: warnings and errors from the accepted marker on,
                            // with no reset per task.
                            if ((linhaArovacao.Contains("WARNING:") || linhaArovacao.Contains("ERROR:")) && !linhaArovacao.Contains("Job finished"))
                            {
                                //**********************************************************
                                //**********************************************************
                                //foi feito dessa forma, pois estavam sendo gravados como erro as informações após o "Tarefa finalizada"
                                //no SQLFTP Backup não foi necessário fazer como abaixo
                                //**********************************************************
                                //**********************************************************
                                if (vLinhasErro != null)
                                    vLinhasErro.Add(linhaArovacao);
                                vQtdErros++;
                            }
                            else
                            {
                                // Message text after the 20-character timestamp prefix.
                                string vLinhaSemHorario = linhaArovacao.Substring(20);
                                string vDataComTraco = string.Empty;
                                if (vLinhaSemHorario.StartsWith("Creating backup"))
                                {
                                    string[] vArrayDados = vLinhaSemHorario.Split(' ');

                                    // Takes the fourth word of the message as the task name; fewer
                                    // than four words throws and ends the method through the outer
                                    // catch.
                                    vNomeTarefa = vArrayDados[3];

                                    oBackup = new ENT_Backup_Log();
                                    oBackup.pEBL_ArquivoRetorno = (vLinhasErro != null ? CaminhoArquivoParalelo : caminhoArquivoPath);
                                    oBackup.pEBL_NomeTarefa = vNomeTarefa;
                                    nomeTarefaAnterior = oBackup.pEBL_NomeTarefa;

                                    //foi necessário o try englobando tudo pois em reuniões no cliente ocorreu erro em 25/06/2013 não reproduziu o mesmo em 26/06/2013
                                    try
                                    {
                                        var newCulture = new System.Globalization.CultureInfo("pt-BR").DateTimeFormat;
                                        // Start time from the first 19 characters, first read as
                                        // pt-BR.
                                        vDataInicial = Convert.ToDateTime(linhaArovacao.Substring(0, 19), newCulture);
                                    }
                                    catch (Exception)
                                    {
                                        //em rotinas de backup do sql estão vindo em en-US
                                        var oEnglishCulture = new System.Globalization.CultureInfo("en-US");
                                        // Fallback parse with en-US rules; a second failure
                                        // propagates to the outer catch.
                                        vDataInicial = DateTime.Parse(linhaArovacao.Substring(0, 19), oEnglishCulture);
                                    }

                                    if (vDataExecucaoLog != linhaArovacao.Substring(0, 10))
                                    {
                                        // Textual comparison through the current culture's
                                        // ToString against the run date text read from the marker.
                                        if (vDataInicial.ToString().Substring(0, 10) != vDataExecucaoLog)
                                        {
                                            // Rebuilds the start on the run date with the same
                                            // hour and minute; seconds are dropped.
                                            vDataInicial = Convert.ToDateTime(vDataExecucaoLog).AddHours(vDataInicial.Hour).AddMinutes(vDataInicial.Minute);
                                        }
                                    }

                                    oBackup.pEBL_DataExecucao = vDataInicial;
                                    RegistraMonitoramento("Coletando informações de backup. Tarefa " + oBackup.pEBL_NomeTarefa);
                                }
                                else if (vLinhaSemHorario.Contains("Job finished"))
                                {
                                    if (vNomeTarefa != nomeTarefaAnterior)
                                    {
                                        oBackup = new ENT_Backup_Log();
                                        oBackup.pEBL_ArquivoRetorno = (vLinhasErro != null ? CaminhoArquivoParalelo : caminhoArquivoPath);
                                        oBackup.pEBL_NomeTarefa = vNomeTarefa;
                                        // Fallback start: 21:00 on the day before the method runs.
                                        vDataInicial = vDataExecucao.Date.AddDays(-1).AddHours(21);
                                        oBackup.pEBL_DataExecucao = vDataInicial;
                                        RegistraMonitoramento("Tarefa " + oBackup.pEBL_NomeTarefa + " foi iniciada ontem e a data da Execução será informada diferente do horário iniciado.");
                                    }

                                    // The copied-file count is fixed at 1.
                                    string vQtdeCopiado = "1";

                                    //foi necessário o try englobando tudo pois em reuniões no cliente ocorreu erro em 25/06/2013 não reproduziu o mesmo em 26/06/2013
                                    try
                                    {
                                        var newCulture = new System.Globalization.CultureInfo("pt-BR").DateTimeFormat;
                                        // End time from the first 19 characters, first read as
                                        // pt-BR, then as en-US if that fails.
                                        vDataFinal = Convert.ToDateTime(linhaArovacao.Substring(0, 19), newCulture);
                                    }
                                    catch (Exception)
                                    {
                                        //em rotinas de backup do sql estão vindo em en-US
                                        var oEnglishCulture = new System.Globalization.CultureInfo("en-US");
                                        vDataFinal = DateTime.Parse(linhaArovacao.Substring(0, 19), oEnglishCulture);
                                    }

                                    // The end is checked only when the "Job finished" line's date
                                    // text differs from the run date text.
                                    if (vDataExecucaoLog != linhaArovacao.Substring(0, 10))
                                    {
                                        // Keeps an end whose date prints as the run date, or whose
                                        // date minus one day does, meaning it finished on the
                                        // following day. Worked example: run date D and end at
                                        // 00:10 on D+1 give D after AddDays(-1), so the end is
                                        // kept and the duration spans midnight.
                                        if (vDataFinal.ToString().Substring(0, 10) != vDataExecucaoLog && vDataFinal.AddDays(-1).ToString().Substring(0, 10) != vDataExecucaoLog)
                                        {
                                            // Any other end is moved onto the run date, keeping
                                            // hour and minute and dropping seconds.
                                            vDataFinal = Convert.ToDateTime(vDataExecucaoLog).AddHours(vDataFinal.Hour).AddMinutes(vDataFinal.Minute);
                                        }
                                    }

                                    // Duration is end minus start; for example, 23:50:00 to
                                    // 00:10:00 the next day gives 20 minutes.
                                    diffResult = vDataFinal - vDataInicial;

                                    oBackup.pEBL_TempoDecorrido = diffResult;
                                    oBackup.pEBL_NumeroArquivosCopiados = Convert.ToInt32(vQtdeCopiado.Replace(".", ""));
                                    oBackup.pEBL_NumeroArquivosErro = vQtdErros;

                                    // Adds the entry, or replaces an existing one with the same
                                    // task name at its index.
                                    if (vBackups.Count(f => f.pEBL_NomeTarefa == vNomeTarefa) == 0)
                                    {
                                        vBackups.Add(oBackup);
                                        RegistraMonitoramento("Guardando primeiro armazenamento de dados para a tarefa " + oBackup.pEBL_NomeTarefa);
                                    }
                                    else
                                    {
                                        int vIndex = 0;
                                        while (vIndex < vBackups.Count)
                                        {
                                            if (vBackups[vIndex].pEBL_NomeTarefa.Equals(vNomeTarefa))
                                            {
                                                vBackups[vIndex] = oBackup;
                                                break;
                                            }
                                            vIndex++;
                                        }
                                    }
                                    //quando encontra "Tarefa finalizada"/"Creating backup" termina
                                    //só deve ter um
                                    break;
                                }
                            }
                        }
                    }
                }

                //grava as linhas com erro em arquivo caso tenha erro
                if (vLinhasErro != null && vLinhasErro.Count() > 0)
                {
                    // Writes the collected error lines only for large logs that had at least one,
                    // replacing any earlier file of the same name.
                    using (StreamWriter writer = new StreamWriter(CaminhoArquivoParalelo))
                    {
                        foreach (string dado in vLinhasErro)
                        {
                            string linhaArovacao = dado;
                            writer.WriteLine(linhaArovacao);
                        }
                    }
                }

                //Grava os backups
                if (vBackups.Count > 0)
                {
                    RegistraMonitoramento("Gravando informações de " + vBackups.Count.ToString() + " tarefa(s)...");

                    int vTentativasAtualmente = 1;
                    int vMaximoTentativas = 5;

                    // Up to five save attempts with 30-second waits between them; the fifth
                    // failure throws with oDAL.Erro.
                    while (vTentativasAtualmente <= vMaximoTentativas)
                    {
                        if (!oDAL.GravaLogBackup(vBackups, oCriptografia.PegaChaveApp("ConnectionString")))
                        {
                            if (vTentativasAtualmente == vMaximoTentativas)
                                throw new Exception(oDAL.Erro);

                            // Blocks the calling thread between attempts while
                            // EstaRegistrandoBackup stays raised.
                            Thread.Sleep(30000);

                            RegistraMonitoramento("Recolhimento de informações de backup apresentou erro. Tentando novamente " + vTentativasAtualmente.ToString() + "/" + vMaximoTentativas.ToString());
                            vTentativasAtualmente++;
                        }
                        else
                            break;
                    }
                    // Reached only when GravaLogBackup returned true.
                    RegistraMonitoramento("Recolhimento de informações de backup concluida...");
                }
                else
                    RegistraMonitoramento("Não existem logs de backup para serem gravados.");
            }
            catch (Exception ex)
            {
                // Reports the message and any inner exception text; the exception does not leave
                // the method.
                RegistraMonitoramento("Erro na execução de backup SQLFTPBackup: " + ex.Message + (ex.InnerException == null ? "" : ex.InnerException.ToString()));
            }
            finally
            {
                // Always clears the flag, whether the method succeeds or fails.
                EstaRegistrandoBackup = false;
            }

        }
        #endregion
    }
}
