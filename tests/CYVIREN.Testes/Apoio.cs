using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Messaging;
using System.Threading;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using CYVIREN.Assistente.PlugIn;
using DevExpress.XtraPrinting.Preview;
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
            ProcessStartInfo inicio = new ProcessStartInfo(Path.Combine(Raiz, "CYVIREN.Assistente.PlugIn", "CYVIREN.Assistente.PlugIn.sh"), string.Join(" ", args))
            {
                UseShellExecute = false
            };
            inicio.EnvironmentVariables["ProgramFiles(x86)"] = Path.Combine(Raiz, "exemplo");
            return Process.Start(inicio);
        }

        /// <summary>
        /// Runs acao while a timer waits for the modal print preview, exports its document to a
        /// PDF and closes it; returns the PDF's path.
        /// </summary>
        public static string ImprimeNaVisualizacao(Action acao)
        {
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            using (System.Windows.Forms.Timer relogio = new System.Windows.Forms.Timer { Interval = 100 })
            {
                relogio.Tick += (s, e) =>
                {
                    PrintPreviewRibbonFormEx previa = Application.OpenForms.OfType<PrintPreviewRibbonFormEx>().FirstOrDefault(f => f.Visible);
                    if (previa == null)
                        return;
                    relogio.Stop();
                    previa.PrintControl.PrintingSystem.ExportToPdf(pdf);
                    previa.Close();
                };
                relogio.Start();
                acao();
            }
            return pdf;
        }

        /// <summary>All the controls inside a control, at any depth.</summary>
        public static IEnumerable<Control> Controles(Control pai)
        {
            foreach (Control filho in pai.Controls)
            {
                yield return filho;
                foreach (Control neto in Controles(filho))
                    yield return neto;
            }
        }

        /// <summary>The control of that name inside a window.</summary>
        public static T Controle<T>(Control pai, string nome) where T : Control
        {
            return (T)pai.Controls.Find(nome, true)[0];
        }

        /// <summary>A bar or menu item of a window, by name.</summary>
        public static ToolStripItem Item(Control janela, string nome)
        {
            return Controles(janela).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == nome);
        }

        /// <summary>Clicks a cell with the mouse of this display.</summary>
        public static void Clica(DataGridView linhas, int coluna, int linha)
        {
            Aguarda(() => !linhas.GetCellDisplayRectangle(coluna, linha, false).IsEmpty);
            Rectangle celula = linhas.GetCellDisplayRectangle(coluna, linha, false);
            Point ponto = linhas.PointToScreen(new Point(celula.X + celula.Width / 2, celula.Y + celula.Height / 2));
            using (Process xdotool = Process.Start(new ProcessStartInfo("xdotool", "mousemove " + ponto.X + " " + ponto.Y + " click 1") { UseShellExecute = false }))
                xdotool.WaitForExit();
        }

        /// <summary>The e-mails the local SMTP server (README) has received, newest last, as header and decoded body.</summary>
        public static List<string> Emails()
        {
            string pasta = Path.Combine(Environment.GetEnvironmentVariable("CORREIO") ?? "", "new");
            if (!Directory.Exists(pasta))
                return new List<string>();
            return Directory.GetFiles(pasta).OrderBy(f => File.GetLastWriteTimeUtc(f)).ThenBy(f => f).Select(f =>
            {
                string[] partes = File.ReadAllText(f).Replace("\r\n", "\n").Split(new[] { "\n\n" }, 2, StringSplitOptions.None);
                return partes[0] + "\n\n" + (partes[0].Contains("base64") ? Encoding.UTF8.GetString(Convert.FromBase64String(partes[1])) : partes[1]);
            }).ToList();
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

    /// <summary>
    /// Answers the message boxes the screens open, from a timer of the window thread that runs
    /// inside their modal loop, and keeps their texts.
    /// </summary>
    public sealed class Mensagens : IDisposable
    {
        private readonly System.Windows.Forms.Timer aRelogio = new System.Windows.Forms.Timer { Interval = 100 };

        /// <summary>Answers the message boxes in turn with the answers given (the last one from then on; Yes when none is given).</summary>
        public Mensagens(params DialogResult[] respostas)
        {
            aRelogio.Tick += (s, e) =>
            {
                foreach (Form caixa in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    Textos.Add((string)caixa.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(caixa));
                    caixa.DialogResult = respostas.Length == 0 ? DialogResult.Yes : respostas[Math.Min(Textos.Count, respostas.Length) - 1];
                }
            };
            aRelogio.Start();
        }

        public List<string> Textos { get; } = new List<string>();

        public void Dispose()
        {
            aRelogio.Dispose();
        }
    }

    [CollectionDefinition("Tela")]
    public class ColecaoTela : ICollectionFixture<TelaPrincipal>
    {
    }
}
