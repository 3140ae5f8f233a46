using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Messaging;
using System.Threading;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using CYVIREN.Assistente.PlugIn;
using Xunit;

namespace CYVIREN.Testes
{
    /// <summary>Helpers shared by the tests: project paths, queues, waits that keep the UI pumping.</summary>
    internal static class Apoio
    {
        public const string FilaComandos = ".\\Private$\\ComandosPlugin";

        public static string Raiz
        {
            get
            {
                string pasta = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(pasta, "CYVIREN.sln")))
                    pasta = Path.GetDirectoryName(pasta.TrimEnd('/'));
                return pasta;
            }
        }

        public static bool Aguarda(Func<bool> condicao, int milissegundos = 15000)
        {
            Stopwatch relogio = Stopwatch.StartNew();
            while (!condicao())
            {
                if (relogio.ElapsedMilliseconds > milissegundos)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static MessageQueue Fila(string caminho)
        {
            MessageQueue mq = MessageQueue.Exists(caminho) ? new MessageQueue(caminho) : MessageQueue.Create(caminho);
            mq.Formatter = new XmlMessageFormatter(new Type[] { typeof(string) });
            return mq;
        }

        /// <summary>Next message of the queue, or null when none comes in time.</summary>
        public static string Recebe(string caminho, int segundos = 3)
        {
            using (MessageQueue mq = Fila(caminho))
                try
                {
                    return mq.Receive(TimeSpan.FromSeconds(segundos)).Body.ToString();
                }
                catch (MessageQueueException)
                {
                    return null;
                }
        }

        public static void Esvazia(string caminho)
        {
            while (Recebe(caminho, 1) != null) { }
        }

        /// <summary>An App.config under a fresh ProgramFiles(x86) folder, as the programs look for it.</summary>
        public static string CriaAppConfig(string appSettings)
        {
            string pasta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string caminho = Path.Combine(pasta, "CYVIREN Brasil", "CYVIREN Assistente");
            Directory.CreateDirectory(caminho);
            File.WriteAllText(Path.Combine(caminho, "App.config"), "<configuration><appSettings>" + appSettings + "</appSettings></configuration>");
            Environment.SetEnvironmentVariable("ProgramFiles(x86)", pasta);
            return Path.Combine(caminho, "App.config");
        }

        /// <summary>Kills a started plug-in and waits until it is gone, so it reads no queue after its test.</summary>
        public static void Encerra(Process plugIn)
        {
            if (!plugIn.HasExited)
                plugIn.Kill();
            plugIn.WaitForExit();
        }

        /// <summary>Starts the plug-in with the README's launcher.</summary>
        public static Process IniciaPlugIn(params string[] args)
        {
            ProcessStartInfo inicio = new ProcessStartInfo(Path.Combine(Raiz, "005_CYVIRENAssistentePlugIn", "CYVIREN.Assistente.PlugIn.sh"), string.Join(" ", args))
            {
                UseShellExecute = false
            };
            inicio.EnvironmentVariables["ProgramFiles(x86)"] = Path.Combine(Raiz, "exemplo");
            return Process.Start(inicio);
        }

        /// <summary>Windows shown on this display whose title is exactly the given one.</summary>
        public static int JanelasVisiveis(string titulo)
        {
            ProcessStartInfo inicio = new ProcessStartInfo("xdotool", "search --onlyvisible --name \"^" + titulo + "$\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process xdotool = Process.Start(inicio))
                return xdotool.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }
    }

    /// <summary>
    /// The plug-in's main window, as the program creates it (FRM_Principal.Instancia), shown on one
    /// thread of its own that runs every window test, as a program's single UI thread would.
    /// </summary>
    public sealed class TelaPrincipal : IDisposable
    {
        private readonly BlockingCollection<Action> aTarefas = new BlockingCollection<Action>();
        private FRM_Principal aPrincipal;

        public TelaPrincipal()
        {
            Thread thread = new Thread(() => { foreach (Action tarefa in aTarefas.GetConsumingEnumerable()) tarefa(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Executa(principal => { });
        }

        public void Executa(Action<FRM_Principal> teste)
        {
            Exception erro = null;
            using (ManualResetEventSlim feito = new ManualResetEventSlim())
            {
                aTarefas.Add(() =>
                {
                    try
                    {
                        if (aPrincipal == null)
                        {
                            aPrincipal = FRM_Principal.Instancia(new string[0]);
                            aPrincipal.Show();
                        }
                        teste(aPrincipal);
                    }
                    catch (Exception e) { erro = e; }
                    finally { feito.Set(); }
                });
                feito.Wait();
            }
            if (erro != null)
                ExceptionDispatchInfo.Capture(erro).Throw();
        }

        /// <summary>
        /// Closes the window, then ends the receives it left waiting on the service's queues: Mono's
        /// provider can't cancel them, and one still waiting when the runner unloads crashes it.
        /// </summary>
        public void Dispose()
        {
            Executa(principal => principal.Close());
            foreach (string fila in new[] { "Monitoramento", "Assistente", "Socket" })
                using (MessageQueue mq = Apoio.Fila(".\\Private$\\" + fila))
                    mq.Send("fim dos testes");
            Thread.Sleep(500);
            aTarefas.CompleteAdding();
        }
    }

    [CollectionDefinition("Tela")]
    public class ColecaoTela : ICollectionFixture<TelaPrincipal>
    {
    }
}
