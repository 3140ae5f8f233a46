using System;
using System.Diagnostics;
using System.Linq;
using System.Messaging;
using System.Windows.Forms;
using CYVIREN.Apoio;
using CYVIREN.Assistente.PlugIn;
using DevExpress.XtraGrid.Views.Base;
using Xunit;

namespace CYVIREN.Testes
{
    /// <summary>The plug-in program started as its user starts it.</summary>
    [Collection("Tela")]
    public class InicioPlugInTestes
    {
        [Fact]
        public void SegundoInicioSemComandoNaoAbreOutraJanela()
        {
            // Windows of the same title may already be open, so the count is relative.
            int antes = Apoio.JanelasVisiveis("CYVIREN Assistente");
            using (Process primeiro = Apoio.IniciaPlugIn())
                try
                {
                    Assert.True(Apoio.Aguarda(() => Apoio.JanelasVisiveis("CYVIREN Assistente") == antes + 1), "the main window did not open");

                    // The second start must end on its own while the first keeps running, leaving
                    // the window count unchanged.
                    using (Process segundo = Apoio.IniciaPlugIn())
                        Assert.True(segundo.WaitForExit(15000), "the second start did not end");
                    Assert.False(primeiro.HasExited);
                    Assert.Equal(antes + 1, Apoio.JanelasVisiveis("CYVIREN Assistente"));
                }
                finally
                {
                    Apoio.Encerra(primeiro);
                }
        }

        [Fact]
        public void SegundoInicioComComandoPoeOComandoNaFila()
        {
            // The queue is emptied first so a message from an earlier run is not read as this one.
            Apoio.Esvazia(Apoio.FilaComandos);
            int antes = Apoio.JanelasVisiveis("CYVIREN Assistente");
            using (Process primeiro = Apoio.IniciaPlugIn())
                try
                {
                    Assert.True(Apoio.Aguarda(() => Apoio.JanelasVisiveis("CYVIREN Assistente") == antes + 1), "the main window did not open");

                    using (Process segundo = Apoio.IniciaPlugIn("PegaIPWAN"))
                        Assert.True(segundo.WaitForExit(15000), "the second start did not end");
                    // A command given to a second start is passed to the running instance through
                    // FilaComandos.
                    Assert.Equal("PegaIPWAN", Apoio.Recebe(Apoio.FilaComandos));
                }
                finally
                {
                    Apoio.Encerra(primeiro);
                }
        }
    }

    /// <summary>The plug-in's main window: its command queue, its log and the screens it opens.</summary>
    [Collection("Tela")]
    public class PlugInTestes
    {
        private readonly TelaPrincipal tela;

        public PlugInTestes(TelaPrincipal tela)
        {
            this.tela = tela;
        }

        private static T Controle<T>(Control pai, Func<T, bool> filtro) where T : Control
        {
            // Only direct children and their children are searched.
            return pai.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.OfType<Control>())).OfType<T>().First(filtro);
        }

        private static string Log(FRM_Principal principal)
        {
            return Apoio.Controle<TextBox>(principal, "txtLog").Text;
        }

        [Fact]
        public void InventarioCompletoEnviaOsDozeValoresNaOrdemESemMarcaNadaEnvia()
        {
            Apoio.Esvazia(Apoio.FilaComandos);
            tela.Executa(principal =>
            {
                // The command queue is created asynchronously. Clicking before it exists would
                // send nothing.
                Assert.True(Apoio.Aguarda(() => principal.pMQComandosPlugin != null));
                using (FRM_Configuracao configuracao = new FRM_Configuracao(principal))
                {
                    configuracao.Show(principal);
                    Button atualizar = Apoio.Controle<Button>(configuracao, "btnAtualizar");

                    atualizar.PerformClick();
                    // With no box ticked, Atualizar sends nothing.
                    Assert.Null(Apoio.Recebe(Apoio.FilaComandos, 1));

                    foreach (string nome in new[] { "cbInicializacao", "cbMapeamentos", "cbWindowsUpdate" })
                        Apoio.Controle<CheckBox>(configuracao, nome).Checked = true;
                    atualizar.PerformClick();
                    // The command name is followed directly by twelve flags. The three ticked
                    // boxes give True in the first, third and twelfth places.
                    Assert.Equal("RealizaInventarioCompletoTrue|False|True|False|False|False|False|False|False|False|False|True", Apoio.Recebe(Apoio.FilaComandos));
                }
            });
        }

        [Fact]
        public void LinhaDaFilaMonitoramentoApareceNoLog()
        {
            tela.Executa(principal =>
            {
                // The Guid makes the line unique, so an older log entry cannot satisfy the wait.
                string linha = DateTime.Now.ToString("dd/MM/yyyy HH:mm") + " - Rotina monitoramento concluida... " + Guid.NewGuid();
                using (MessageQueue monitoramento = Apoio.Fila(".\\Private$\\Monitoramento"))
                    monitoramento.Send(linha + "\r\n");

                Assert.True(Apoio.Aguarda(() => Log(principal).Contains(linha)), "log: " + Log(principal));
            });
        }

        [Fact]
        public void ChatLeOAppConfigEChegaAoWidget()
        {
            // Nothing is expected to answer at this address. The test checks only the log and the
            // injected script.
            Apoio.CriaAppConfig("<add key=\"BlipChatUrl\" value=\"http://127.0.0.1:9/chat/\"/><add key=\"BlipAppKey\" value=\"chave-teste\"/>");
            tela.Executa(principal =>
            {
                FRM_AbrirChamadoBlip chat = new FRM_AbrirChamadoBlip("EQUIP-01", "Maria Silva", "42");
                chat.Show(principal);

                Assert.True(Apoio.Aguarda(() => Log(principal).Contains("BlipAppKey encontrada no App.config")), "log: " + Log(principal));
                Assert.Contains("Navegando para: http://127.0.0.1:9/chat/", Log(principal));
                // The identity is "cyviren-c" plus the third argument, then the name lower-cased
                // with hyphens for spaces.
                Assert.Contains("Identidade: cyviren-c42-maria-silva", Log(principal));
                var navegador = Controle<Microsoft.Web.WebView2.WinForms.WebView2>(chat, w => true).CoreWebView2;
                // The widget script runs exactly once and carries the configured key.
                Assert.True(Apoio.Aguarda(() => navegador.ExecutedScripts.Count == 1));
                Assert.Contains(".withAppKey('chave-teste')", navegador.ExecutedScripts[0]);
                chat.Close();
            });
        }

        [Fact]
        public void ChatSemAppKeyMostraQueAChaveFalta()
        {
            Apoio.CriaAppConfig("<add key=\"BlipChatUrl\" value=\"http://127.0.0.1:9/chat/\"/>");
            tela.Executa(principal =>
            {
                FRM_AbrirChamadoBlip chat = new FRM_AbrirChamadoBlip("EQUIP-01", "Maria");
                chat.Show(principal);

                Assert.True(Apoio.Aguarda(() => chat.Controls.OfType<Label>().Any(l => l.Text == "Erro: configure BlipAppKey no App.config")));
                Assert.Contains("AppKey não encontrada. Configure BlipAppKey no App.config.", Log(principal));
                chat.Close();
            });
        }

        [Fact]
        public void InformesDoServicoAparecemAposBuscarEInformeViraAlerta()
        {
            tela.Executa(principal =>
            {
                Apoio.Esvazia(Apoio.FilaComandos);
                principal.MainMenuStrip.Items["miInformes"].PerformClick();
                // The menu sends "Informes" to the command queue and opens FRM_Informes.
                Assert.Equal("Informes", Apoio.Recebe(Apoio.FilaComandos));
                FRM_Informes informes = Application.OpenForms.OfType<FRM_Informes>().Last();

                using (MessageQueue monitoramento = Apoio.Fila(".\\Private$\\Monitoramento"))
                {
                    // "InformesLista|" lines fill the list. "InventarioInforme|" lines open an
                    // "Informe" alert.
                    monitoramento.Send("13/12/2026 22:40 - InformesLista|Manutenção da rede no sábado\r\n");
                    monitoramento.Send("13/12/2026 22:41 - InventarioInforme|Backup de ontem não concluído\r\n");
                }
                Assert.True(Apoio.Aguarda(() => Application.OpenForms.OfType<Form>().Any(f => f.Text == "Informe"
                    && f.Controls.OfType<Label>().Any(l => l.Text == "Backup de ontem não concluído"))), "log: " + Log(principal));

                // The received line appears in the grid once Buscar is clicked.
                Controle<Button>(informes, b => b.Text == "Buscar").PerformClick();
                ColumnView vista = (ColumnView)Controle<DevExpress.XtraGrid.GridControl>(informes, g => true).MainView;
                Assert.Equal(1, vista.RowCount);
                Assert.Equal("Manutenção da rede no sábado", vista.GetRowCellDisplayText(0, vista.Columns[0]));
                informes.Close();
            });
        }

        [Fact]
        public void MensagemAgenteDaFilaAssistenteAbreAJanela()
        {
            tela.Executa(principal =>
            {
                using (MessageQueue assistente = Apoio.Fila(".\\Private$\\Assistente"))
                {
                    // The XML formatter, given MensagemAgente, lets the receiver deserialize the
                    // message.
                    assistente.Formatter = new XmlMessageFormatter(new[] { typeof(MensagemAgente) });
                    assistente.Send(new MensagemAgente { Msg_ID = 7, Msg_Titulo = "Manutenção", Msg_Texto = "O servidor reinicia às 20h.", Msg_Importante = 'S' });
                }
                Assert.True(Apoio.Aguarda(() => Application.OpenForms.OfType<Form>().Any(f => f.GetType().Name == "FRM_MensagemAgente"
                    && f.Controls.OfType<RichTextBox>().Any(t => t.Text == "O servidor reinicia às 20h."))), "log: " + Log(principal));
                // ToList copies the forms first, because closing them changes
                // Application.OpenForms during the loop.
                foreach (Form janela in Application.OpenForms.OfType<Form>().Where(f => f.GetType().Name == "FRM_MensagemAgente").ToList())
                    janela.Close();
            });
        }
    }
}
