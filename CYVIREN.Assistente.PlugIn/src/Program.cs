/*
 * Entry point that lets only one process with this name handle work. If another copy is running,
 * arguments are forwarded as a single command through FRM_Principal.EnviaComando, or with no
 * arguments FRM_Principal.Instancia is called without a message loop. Otherwise it creates the
 * main form and runs the WinForms loop until that form closes. Each path writes an information
 * entry to the Windows event log, and exceptions are logged together with their inner message.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace CYVIREN.Assistente.PlugIn
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                Process processoAtual = Process.GetCurrentProcess();
                string processo = processoAtual.ProcessName;
                // This measures how long the current process has been running, in fractional
                // minutes.
                string minutos = ((DateTime.Now - processoAtual.StartTime).TotalMinutes).ToString();
                string paramentro = "";
                if (args != null)
                {
                    for (int i = 0; i < args.Length; i++)
                    {
                        // Arguments are joined one per line, only for the event log text.
                        paramentro += args[i] + "\r\n";
                    }
                }
                // The count includes this process, so more than one means another copy with the
                // same name is running.
                if (!string.IsNullOrEmpty(processo) && Process.GetProcessesByName(processo).Length > 1)
                {
                    // When the first argument contains "min", nothing is forwarded and the process
                    // just exits.
                    if (args.Length > 0 && !args[0].Contains("min"))
                    {
                        EventLog.WriteEntry("CYVIREN Assistente", "Encontrado processo " + processo + " sendo executado à " + minutos + " minutos.\r\nEnviando comando de parametro:\r\n" + paramentro, EventLogEntryType.Information);
                        //comando enviado pelo telecontrole
                        string comando = "";
                        foreach (var arg in args)
                        {
                            // Each argument is trimmed at the end and joined with single spaces,
                            // and the trailing space is then removed. For example, "abrir" and
                            // "chamado " give "abrir chamado".
                            comando += arg.TrimEnd() + " ";
                        }
                        comando = comando.TrimEnd();
                        FRM_Principal.EnviaComando(comando);
                    }
                    else if (args.Length == 0)
                    {
                        EventLog.WriteEntry("CYVIREN Assistente", "Encontrado processo " + processo + " sendo executado à " + minutos + " minutos\r\nChamando Instancia sem parametro.", EventLogEntryType.Information);
                        FRM_Principal.Instancia(args);
                    }
                }
                else
                {
                    EventLog.WriteEntry("CYVIREN Assistente", "Não foi encontrado processo " + processo + " sendo executado.\r\nCriando instancia e passando parametro:\r\n" + paramentro, EventLogEntryType.Information);
                    // Visual styles must be enabled before any form is created, so this comes
                    // before Instancia.
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    var frmPrincipal = FRM_Principal.Instancia(args);
                    // Blocks until the main form closes.
                    Application.Run(frmPrincipal);
                }


            }
            catch (Exception ex)
            {
                EventLog.WriteEntry("CYVIREN Assistente", "Houve um erro no aplicativo plugin.exe: " + ex.Message, EventLogEntryType.Error);

                string erroAtendimento = ex.Message;
                // The inner exception's message, when present, is appended after " - " in a second
                // error entry.
                if (ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message))
                {
                    erroAtendimento = erroAtendimento + " - " + ex.InnerException.Message;
                }

                EventLog.WriteEntry("CYVIREN Assistente", "Erro ao Instanciar aplicativo plugin.exe: " + erroAtendimento, EventLogEntryType.Error);

            }
            // Ends the process once the window or the command is done. The queues' stand-in
            // (stubs/System.Messaging) leaves no thread running, so the process would end without it.
            Environment.Exit(0);
        }

    }
}
