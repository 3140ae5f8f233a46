/*
 * Integration tests that start the service, send it commands and check what it does: the answers
 * it publishes, rows in the tables, files under its installation folder, registry values Mono
 * writes to disk, and the plug-in's windows and process. xUnit builds a new instance for each
 * test, so the constructor reruns CriaDados and every test begins from the same client, equipment
 * and timers. Each test owns one Servico in a using block and calls Inicia before Envia or
 * Aguarda. Results are read through Registro, BancoTestes and the TelaPrincipal shared by the
 * "Tela" collection, whose tests xUnit does not run in parallel.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CYVIREN.Assistente.PlugIn;
using CYVIREN.FrameWork.Biblioteca.Funcoes.Data;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.Win32;
using Xunit;

namespace CYVIREN.Testes
{
    /// <summary>
    /// The service (CYVIREN.Servico) started as the README starts it, with the plug-in running: commands on its
    /// command queue, answers on its Monitoramento queue, data through the SQL Server stand-in.
    /// </summary>
    [Collection("Tela")]
    public class ServicoTestes
    {
        /// <summary>
        /// The plug-in's main window as the collection hands it over; the tests touch its controls
        /// only inside tela.Executa.
        /// </summary>
        private readonly TelaPrincipal tela;

        public ServicoTestes(TelaPrincipal tela)
        {
            this.tela = tela;
            // This runs before every test, so data an earlier test left is wiped and rebuilt:
            // notices, inventory rows, and an equipment name changed to the machine's.
            CriaDados();
        }

        #region Dados

        /// <summary>
        /// Client 1 (the example's CPF/CNPJ, address 100 as its number 1) and its equipment 1, this
        /// machine by its MAC; the timers every 3 s (monitoring, actions) and 30 s (socket).
        /// </summary>
        internal static void CriaDados()
        {
            // Tables that refer to an equipment or a client are listed before tblEquipamento,
            // tblCliente_Endereco and tblCliente, so referring rows are deleted first.
            // tblAssistente_Timers is not cleared; the UPDATE below changes its existing rows and
            // does nothing if it has none.
            foreach (string tabela in new[] { "tblEquipamento_Acao", "tblAcao", "tblVPN_Monitorada", "tblInformes", "tblEquipamento_OpcoesInventario", "tblEquipamento_Inventario",
                                              "tblEquipamento_Rede", "tblEquipamento_Backup_Log", "tblEquipamento", "tblContaCloud", "tblCliente_Endereco", "tblCliente" })
                BancoTestes.Executa("DELETE FROM dbo." + tabela);
            BancoTestes.Executa("INSERT INTO dbo.tblCliente (Pes_Codigo, Pes_Razao, Pes_Fantasia, Pes_TipoPessoa, Pes_DataCadastro, Use_CodigoResponsavel, Pes_DataAtualizacao, Pes_TipoContribuinte, Pes_Ativo, Pes_CPFCNPJ) VALUES (1, 'Padaria Pão Quente Ltda', 'PADARIA PÃO QUENTE', 'J', GETDATE(), 1, GETDATE(), 1, 'S', '12.345.678/0001-90')");
            // Equipment 1 holds End_Codigo 100, and this row ties address 100 to client 1; that
            // chain is how the equipment belongs to the client.
            BancoTestes.Executa("INSERT INTO dbo.tblCliente_Endereco (Pes_Codigo, End_Codigo, ClE_Complemento) VALUES (1, 100, 1)");
            // Equ_Nome starts as 'CAIXA-01'; a full inventory overwrites it with the machine name,
            // which one test checks.
            BancoTestes.Executa("INSERT INTO dbo.tblEquipamento (Equ_Codigo, End_Codigo, Equ_Nome) VALUES (1, 100, 'CAIXA-01')");
            BancoTestes.Executa("INSERT INTO dbo.tblEquipamento_Rede (Equ_Codigo, EqR_Descricao, EqR_MAC, EqR_IP, EqR_Atividade) VALUES (1, 'eth0', @p0, '', 'S')", BancoTestes.MacDesteEquipamento());
            // There is no WHERE, so every timer row gets these values. The first test then lowers
            // Tim_SocketKeepAlive again, to 3000, after this has run.
            BancoTestes.Executa("UPDATE dbo.tblAssistente_Timers SET Tim_Monitoramento = 3000, Tim_SocketKeepAlive = 30000, Tim_Acoes = 3000");
        }

        /// <summary>
        /// A value of the registry the service writes, read from Mono's registry folder
        /// (MONO_REGISTRY_PATH), where Mono saves a changed key a moment later: this process's own
        /// Registry keeps the keys it read before.
        /// </summary>
        internal static string Registro(string chave, string nome)
        {
            // The path is the registry folder, then "LocalMachine", then each part of the key
            // lowercased, then "values.xml". Example: SYSTEM\CurrentControlSet\Services\USBSTOR
            // gives
            // <MONO_REGISTRY_PATH>/LocalMachine/system/currentcontrolset/services/usbstor/values.xml.
            // Only the key is lowercased; the value name must match exactly. If the variable is
            // unset, Path.Combine throws ArgumentNullException.
            string arquivo = Path.Combine(new[] { Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"), "LocalMachine" }
                .Concat(chave.ToLowerInvariant().Split('\\')).Concat(new[] { "values.xml" }).ToArray());
            // A key not yet on disk gives null, like a missing value, so callers keep polling
            // until the expected text appears.
            if (!File.Exists(arquivo))
                return null;
            XDocument documento;
            try { documento = XDocument.Load(arquivo); }
            catch (System.Xml.XmlException) { return null; } // the service is still writing the file: read it again later
            // Each value is a <value> element under the root with a name attribute. The first
            // element whose name matches wins, and its text is returned, so a number comes back as
            // text such as "4".
            XElement valor = documento.Root.Elements("value").FirstOrDefault(v => (string)v.Attribute("name") == nome);
            return valor == null ? null : valor.Value;
        }

        #endregion

        [Fact]
        public void IniciaSobOMonoServiceComFilasETimersEPara()
        {
            // The socket server starts at the first keep-alive tick: its accept thread runs when the service stops.
            BancoTestes.Executa("UPDATE dbo.tblAssistente_Timers SET Tim_SocketKeepAlive = 3000");
            // Tim_SocketKeepAlive is now 3000 instead of the 30000 CriaDados set, so "Servidor
            // inicializado..." can appear within the wait below.
            using (Servico servico = new Servico(filasDoTeste: true))
            {
                servico.InstalaPlugIn();
                servico.Inicia();
                // The plug-in's main window shows what the service publishes, the timers' lines too.
                tela.Executa(principal =>
                {
                    TextBox log = Apoio.Controle<TextBox>(principal, "txtLog");
                    // This waits up to 120000 ms for all four lines at once. The whole log is the
                    // Assert message, so a failure shows which line never came.
                    Assert.True(Apoio.Aguarda(() => log.Text.Contains("Inventário realizado com sucesso.") && log.Text.Contains("Rotina monitoramento concluida...")
                        && log.Text.Contains("Não existem ações programadas para este computador") && log.Text.Contains("Servidor inicializado..."), 120000), log.Text);
                });
                // Each queue is a folder under private$ in servico.Filas. The queue's name is the
                // Assert message, so a failure says which one is missing.
                foreach (string fila in new[] { "comandosplugin", "assistente", "monitoramento", "socket" })
                    Assert.True(Directory.Exists(Path.Combine(servico.Filas, "private$", fila)), fila);

                // Stopped: OnStop ends the plug-in too, and the service's end starts no other one.
                servico.Para();
                Assert.True(servico.PlugIn.WaitForExit(15000));
                // The 3 s pause gives any plug-in started as the service ends time to come up
                // before the process list is read. Checked straight after the exit, an empty list
                // would prove little.
                System.Threading.Thread.Sleep(3000);
                Assert.Empty(Process.GetProcessesByName("CYVIREN.Assistente.PlugIn"));
            }
        }

        [Fact]
        public void MudaPermissaoGravaPercComAHoraDoServidorERevoga()
        {
            using (Servico servico = new Servico())
            {
                servico.Inicia();
                // Perc.xml is the grant record in the installation folder. The group is a file
                // with one member per line, read with ReadAllLines.
                string perc = Path.Combine(servico.Instalacao, "Perc.xml");
                string grupo = Path.Combine(servico.Grupos, "Administrators");

                // The command is one pipe-separated line: the name, the login, then True to grant
                // or False to revoke.
                servico.Envia("MudaPermissao|ana|True");
                Assert.NotNull(servico.Aguarda("Controle de concessão registrado. Permissão será revogada em 1 hora."));
                XElement xml = XDocument.Load(perc).Root;
                Assert.Equal("ana", (string)xml.Element("Login"));
                // Data must be within one minute of the database server's clock as
                // FuncoesData.PegaDataServidor reads it, not this machine's clock.
                Assert.True(Math.Abs((DateTime.Parse((string)xml.Element("Data")) - FuncoesData.PegaDataServidor(BancoTestes.Conexao)).TotalMinutes) < 1);
                Assert.Contains("ana", File.ReadAllLines(grupo));

                servico.Envia("MudaPermissao|ana|False");
                Assert.NotNull(servico.Aguarda("A permissão do usuário será revogada ao fazer logoff."));
                // A revoke removes both the record file and the login's line in the group file.
                Assert.False(File.Exists(perc));
                Assert.DoesNotContain("ana", File.ReadAllLines(grupo));

                // A failed revoke: the event log (one file an entry in Mono's local log, MONO_EVENTLOG_TYPE) carries the net command's message.
                servico.Envia("MudaPermissao|ana|False");
                // MONO_EVENTLOG_TYPE has the form "local:<folder>". Cutting the "local:" prefix
                // leaves the folder, and entries of the Application log are files under its
                // Application subfolder.
                string eventos = Path.Combine(Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE").Substring("local:".Length), "Application");
                // The third MudaPermissao revokes a login the second already removed, so the net
                // command reports an error. The entry's file name isn't known, so every .log file
                // is read again on each poll, for up to 30000 ms.
                Assert.True(Apoio.Aguarda(() => Directory.GetFiles(eventos, "*.log").Any(e => File.ReadAllText(e).Contains(
                    "Erro ao revogar permissão administrativa: net localgroup \"Administrators\" \"ana\" /delete: System error 1377 has occurred.")), 30000));
            }
        }

        [Fact]
        public void ComandosUSBGravamOsValoresDoRegistro()
        {
            using (Servico servico = new Servico())
            {
                servico.Inicia();
                // Each case is: command, expected answer, registry key, value name, expected
                // value. The pairs set the same value to 4 then 3, and to 1 then 0, so each step
                // must change what the step before it wrote.
                string[][] casos =
                {
                    new[] { "USB_disableAllStorageDevices", "USB desabilitada", @"SYSTEM\CurrentControlSet\Services\USBSTOR", "Start", "4" },
                    new[] { "USB_enableAllStorageDevices", "USB habilitada", @"SYSTEM\CurrentControlSet\Services\USBSTOR", "Start", "3" },
                    new[] { "USB_enableWriteProtect", "USB somente leitura", @"SYSTEM\CurrentControlSet\Control\StorageDevicePolicies", "WriteProtect", "1" },
                    new[] { "USB_disableWriteProtect", "USB leitura e gravação", @"SYSTEM\CurrentControlSet\Control\StorageDevicePolicies", "WriteProtect", "0" }
                };
                foreach (string[] caso in casos)
                {
                    servico.Envia(caso[0]);
                    Assert.NotNull(servico.Aguarda(caso[1]));
                    // This polls up to 10000 ms because Mono writes a changed key to disk a moment
                    // later. The failure message carries the value last read, which is null if the
                    // file or value is absent.
                    Assert.True(Apoio.Aguarda(() => Registro(caso[2], caso[3]) == caso[4], 10000), caso[0] + ": " + Registro(caso[2], caso[3]));
                }
            }
        }

        [Fact]
        public void AtualizaJavaMarcaACompatibilidadeOuAvisaQueNaoAchou()
        {
            using (Servico servico = new Servico())
            {
                servico.Inicia();
                // No updater exists under servico.ArquivosComuns yet, so the not-found answer is
                // expected.
                servico.Envia("AtualizaJava");
                Assert.NotNull(servico.Aguarda("Não foi encontrado o caminho para atualização do Java em seu computador"));

                // Windows has the compatibility layers' key; the updater is installed now.
                string camada = @"SOFTWARE\Wow6432Node\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers";
                // CreateSubKey opens the key if it already exists. Close releases the handle at
                // once, since only the key's presence is needed.
                Registry.LocalMachine.CreateSubKey(camada).Close();
                string atualizador = Path.Combine(servico.ArquivosComuns, "Java", "Java Update", "jucheck.exe");
                Directory.CreateDirectory(Path.GetDirectoryName(atualizador));
                // The updater is written empty; the test needs only a file at that path.
                File.WriteAllText(atualizador, "");
                servico.Envia("AtualizaJava");
                Assert.NotNull(servico.Aguarda("Instrução para atualização do java foi concluida."));
                // The value name is the updater's full path with backslashes,
                // <ArquivosComuns>\Java\Java Update\jucheck.exe. Registro splits only the key, so
                // this name is matched as one string, and its data must read WIN2000.
                Assert.True(Apoio.Aguarda(() => Registro(camada, servico.ArquivosComuns + @"\Java\Java Update\jucheck.exe") == "WIN2000", 10000));
            }
        }

        [Fact]
        public void PegaIPWANRespondeOEnderecoDaPagina()
        {
            using (Servico servico = new Servico())
            {
                servico.Inicia();
                servico.Envia("PegaIPWAN");
                Assert.NotNull(servico.Aguarda("IP da Internet: 127.0.0.1"));
            }
        }

        [Fact]
        public void InformesDoEquipamentoVaoParaAJanelaDoPlugIn()
        {
            // Three notices: one for equipment 1 not yet seen, one for equipment 1 already seen
            // ('S'), and one for equipment 2. The alert check waits for the first; only the two of
            // equipment 1 may be listed.
            BancoTestes.Executa("INSERT INTO dbo.tblInformes (Equ_Codigo, Inf_MensagemCompleta, Inf_Visualizado) VALUES (1, 'Manutenção da rede no sábado', 'N'), (1, 'Troca do nobreak', 'S'), (2, 'De outro equipamento', 'N')");
            // This using has no braces, so the whole tela.Executa call is its body and the service
            // is disposed after the window checks end.
            using (Servico servico = new Servico(filasDoTeste: true))
                tela.Executa(principal =>
                {
                    servico.Inicia();
                    // The inventory update at the start sends the notices not yet shown, as alerts.
                    Assert.True(Apoio.Aguarda(() => Application.OpenForms.OfType<Form>().Any(f => f.Text == "Informe"
                        && f.Controls.OfType<Label>().Any(l => l.Text == "Manutenção da rede no sábado")), 60000));
                    // Once its alert has shown, the unseen notice's Inf_Visualizado reads 'S'.
                    Assert.Equal("S", BancoTestes.Consulta("SELECT Inf_Visualizado FROM dbo.tblInformes WHERE Inf_MensagemCompleta = 'Manutenção da rede no sábado'"));

                    // The Informes window asks the service and lists all the equipment's notices.
                    principal.MainMenuStrip.Items["miInformes"].PerformClick();
                    // Last() takes the most recently opened FRM_Informes, the one the menu click
                    // just showed.
                    FRM_Informes informes = Application.OpenForms.OfType<FRM_Informes>().Last();
                    // The "InformesLista|..." line in the log shows the service's list has arrived
                    // before Buscar is pressed.
                    Assert.True(Apoio.Aguarda(() => Apoio.Controle<TextBox>(principal, "txtLog").Text.Contains("InformesLista|Troca do nobreak"), 30000));
                    Apoio.Controles(informes).OfType<Button>().First(b => b.Text == "Buscar").PerformClick();
                    ColumnView vista = (ColumnView)Apoio.Controles(informes).OfType<DevExpress.XtraGrid.GridControl>().First().MainView;
                    // This reads the display text of column 0, the notice text, for each row from
                    // 0 to RowCount - 1.
                    string[] listados = Enumerable.Range(0, vista.RowCount).Select(i => vista.GetRowCellDisplayText(i, vista.Columns[0])).ToArray();
                    Assert.Contains("Manutenção da rede no sábado", listados);
                    Assert.Contains("Troca do nobreak", listados);
                    Assert.DoesNotContain("De outro equipamento", listados);
                    informes.Close();
                    // ToList copies the alerts first: closing a form removes it from
                    // Application.OpenForms, and changing that collection while enumerating it
                    // throws. Closing every window keeps later tests in the collection from
                    // finding these.
                    foreach (Form alerta in Application.OpenForms.OfType<Form>().Where(f => f.Text == "Informe").ToList())
                        alerta.Close();
                });
        }

        [Fact]
        public void InventarioCompletoGravaAsPartesEscolhidasEPedeAsDoPlugIn()
        {
            // AUOptions is set to 4 before the service starts, so the Windows Update part has a
            // value to store once it is chosen.
            using (RegistryKey chave = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\WindowsUpdate\Auto Update"))
                chave.SetValue("AUOptions", 4);
            using (Servico servico = new Servico())
            {
                servico.Inicia();
                Assert.NotNull(servico.Aguarda("Inventário realizado com sucesso."));
                // The first inventory leaves Windows Update out.
                Assert.Equal(0L, Convert.ToInt64(BancoTestes.Consulta("SELECT COUNT(*) FROM dbo.tblEquipamento_Inventario WHERE Equ_Codigo = 1 AND EqI_Categoria = 'WindowsUpdate'")));

                // Three security rows marked 'guardado' show whether a later inventory replaces
                // them.
                BancoTestes.Executa("INSERT INTO dbo.tblEquipamento_Inventario (Equ_Codigo, EqI_Categoria, EqI_Item, EqI_Descricao) VALUES (1, 'Seguranca', 'Firewall', 'guardado'), (1, 'Seguranca', 'AntiVirus', 'guardado'), (1, 'Seguranca', 'AntiSpyware', 'guardado')");
                // Inicialização, Mapeamentos, Impressoras, Discos, E-mail and Windows Update, as the plug-in sends them.
                servico.Envia("RealizaInventarioCompletoTrue|False|True|False|False|False|False|True|True|False|True|True");
                // The command is RealizaInventarioCompleto followed directly by twelve True/False
                // flags, separated by |. Here flags 1, 3, 8, 9, 11 and 12 are True: Inicialização,
                // Mapeamentos, Impressoras, Discos, E-mail and Windows Update. The second command
                // below sets only flag 4, Firewall.
                Assert.NotNull(servico.Aguarda("Inventário Completo realizado com sucesso."));
                // AUOptions was written as the integer 4 and is stored as the text "4".
                Assert.Equal("4", BancoTestes.Consulta("SELECT EqI_Descricao FROM dbo.tblEquipamento_Inventario WHERE Equ_Codigo = 1 AND EqI_Categoria = 'WindowsUpdate' AND EqI_Item = 'AUOptions'"));
                // The full inventory renames equipment 1 from 'CAIXA-01' to this machine's name.
                Assert.Equal(Environment.MachineName, BancoTestes.Consulta("SELECT Equ_Nome FROM dbo.tblEquipamento WHERE Equ_Codigo = 1"));
                string pedidos = "";
                // This collects every request matching "RealizaInventario" on the "Assistente"
                // queue. When none arrives within the wait, Aguarda returns null, the pattern
                // fails and the loop ends. The requests are joined with newlines for Contains.
                while (servico.Aguarda("RealizaInventario", 5, "Assistente") is string pedido)
                    pedidos += pedido + "\n";
                Assert.Contains("RealizaInventarioMapeamentos|1", pedidos);
                Assert.Contains("RealizaInventarioImpressoras|1", pedidos);
                Assert.Contains("RealizaInventarioEmail|1", pedidos);
                // No security part was chosen: the stored security rows stay; with Firewall they are replaced.
                Assert.Equal(3L, Convert.ToInt64(BancoTestes.Consulta("SELECT COUNT(*) FROM dbo.tblEquipamento_Inventario WHERE Equ_Codigo = 1 AND EqI_Categoria = 'Seguranca' AND EqI_Descricao = 'guardado'")));
                servico.Envia("RealizaInventarioCompletoFalse|False|False|True|False|False|False|False|False|False|False|False");
                Assert.NotNull(servico.Aguarda("Inventário Completo realizado com sucesso."));
                // With flag 4 set, all three 'guardado' rows are gone, AntiVirus and AntiSpyware
                // included.
                Assert.Equal(0L, Convert.ToInt64(BancoTestes.Consulta("SELECT COUNT(*) FROM dbo.tblEquipamento_Inventario WHERE Equ_Codigo = 1 AND EqI_Categoria = 'Seguranca' AND EqI_Descricao = 'guardado'")));

                // RealizaInventario without flags is answered with the alerts-correction message.
                servico.Envia("RealizaInventario");
                Assert.NotNull(servico.Aguarda("Comando de correção de alertas executado com sucesso."));
            }
        }

        [Fact]
        public void InventarioCompletoGravaOsMapeamentosImpressorasEEmailsQueOPlugInColheDoUsuario()
        {
            // The user's session: a mapped drive, a printer (the default) and the Outlook profile's
            // account, where Windows keeps them; another profile's account is not the profile's.
            string outlook = @"Software\Microsoft\Office\16.0\Outlook";
            // These three roots are deleted in finally. Everything under them goes, not only what
            // this test wrote.
            string[] chaves = { "Network", @"Software\Microsoft\Windows NT", @"Software\Microsoft\Office" };
            using (RegistryKey unidade = Registry.CurrentUser.CreateSubKey(@"Network\z"))
            {
                // A mapped drive is a subkey of Network named by its letter: z becomes the item
                // "Z:". RemotePath and UserName are joined with "; " to form the description.
                unidade.SetValue("RemotePath", @"\\servidor\caixa");
                unidade.SetValue("UserName", "ana");
            }
            using (RegistryKey impressoras = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Devices"))
                impressoras.SetValue("Impressora Fiscal", "winspool,Ne01:");
            // Device starts with the same printer name as the Devices entry, and that printer's
            // description is expected to end in "; Padrão".
            using (RegistryKey windows = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Windows"))
                windows.SetValue("Device", "Impressora Fiscal,winspool,Ne01:");
            // DefaultProfile is "Outlook", so that profile's account is expected in the inventory
            // and the "Antigo" profile's account is not.
            using (RegistryKey perfil = Registry.CurrentUser.CreateSubKey(outlook))
                perfil.SetValue("DefaultProfile", "Outlook");
            foreach (string[] conta in new[] { new[] { "Outlook", "caixa@padaria.example" }, new[] { "Antigo", "antigo@padaria.example" } })
                using (RegistryKey chave = Registry.CurrentUser.CreateSubKey(outlook + @"\Profiles\" + conta[0] + @"\9375CFF0413111d3B88A00104B2A6676\00000002"))
                {
                    // Account Name, Email and SMTP Server are written as UTF-16 bytes ending in a
                    // NUL character.
                    chave.SetValue("Account Name", System.Text.Encoding.Unicode.GetBytes(conta[1] + "\0"));
                    chave.SetValue("Email", System.Text.Encoding.Unicode.GetBytes(conta[1] + "\0"));
                    chave.SetValue("SMTP Server", System.Text.Encoding.Unicode.GetBytes("smtp.padaria.example\0"));
                }
            try
            {
                using (Servico servico = new Servico(filasDoTeste: true))
                {
                    // The plug-in reads the App.config the service reads.
                    Environment.SetEnvironmentVariable("ProgramFiles(x86)", servico.ProgramFiles);
                    // Environment variables set here are inherited by processes this process
                    // starts afterwards.
                    servico.Inicia();
                    tela.Executa(principal =>
                    {
                        TextBox log = Apoio.Controle<TextBox>(principal, "txtLog");
                        // inicio marks how much log text already existed, so gravou looks only at
                        // text added after it.
                        int inicio = log.Text.Length;
                        // The lambda captures the variable inicio, not its value. Moving inicio
                        // forward before the second command makes the same check ignore the first
                        // round's lines. Each part must report exactly 1 item.
                        Func<bool> gravou = () => new[] { "mapeamentos", "impressoras", "e-mails" }.All(parte => log.Text.Substring(inicio).Contains("Inventário de " + parte + " do equipamento 1 gravado: 1 item(ns)."));
                        // The start's inventory asks for them too; then the full one with Mapeamentos, Impressoras and E-mail.
                        Assert.True(Apoio.Aguarda(gravou, 120000), log.Text);
                        // The three categories are cleared before the full inventory, so the rows
                        // checked after the service ends come from this run.
                        BancoTestes.Executa("DELETE FROM dbo.tblEquipamento_Inventario WHERE EqI_Categoria IN ('Mapeamento', 'Impressora', 'Email')");
                        inicio = log.Text.Length;
                        // Flags 3, 8 and 11 are True: Mapeamentos, Impressoras and E-mail.
                        servico.Envia("RealizaInventarioCompletoFalse|False|True|False|False|False|False|True|False|False|True|False");
                        Assert.True(Apoio.Aguarda(gravou, 60000), log.Text);
                    });
                }
                // Reads one column of equipment 1's row in a category, passed as @p0; each
                // category holds a single row, as the log's "1 item(ns)" showed.
                Func<string, string, object> inventario = (coluna, categoria) => BancoTestes.Consulta("SELECT " + coluna + " FROM dbo.tblEquipamento_Inventario WHERE Equ_Codigo = 1 AND EqI_Categoria = @p0", categoria);
                Assert.Equal("Z:", inventario("EqI_Item", "Mapeamento"));
                Assert.Equal(@"\\servidor\caixa; ana", inventario("EqI_Descricao", "Mapeamento"));
                Assert.Equal("Impressora Fiscal", inventario("EqI_Item", "Impressora"));
                Assert.Equal("winspool,Ne01:; Padrão", inventario("EqI_Descricao", "Impressora"));
                Assert.Equal("caixa@padaria.example", inventario("EqI_Item", "Email"));
                Assert.Equal("caixa@padaria.example; smtp.padaria.example", inventario("EqI_Descricao", "Email"));
            }
            finally
            {
                // DeleteSubKeyTree with false does not throw when a key is missing, so cleanup
                // still works when setup stopped partway.
                foreach (string chave in chaves)
                    Registry.CurrentUser.DeleteSubKeyTree(chave, false);
            }
        }

        [Fact]
        public void AtualizaVersaoAchaAVersaoMaisNovaEAvisa()
        {
            // The uninstall entry gives the installed version, 3.2.1.
            using (RegistryKey chave = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\CYVIREN Assistente"))
            {
                chave.SetValue("DisplayName", "CYVIREN Assistente");
                chave.SetValue("DisplayVersion", "3.2.1");
            }
            using (Servico servico = new Servico())
            {
                // As text, "3.2.1" sorts after "3.10.0", and "notas" is no version at all.
                // Expecting 3.10.0 therefore shows that the folder names are compared as numbers
                // and non-versions are passed over.
                foreach (string versao in new[] { "3.2.1", "3.10.0", "notas" })
                    Directory.CreateDirectory(Path.Combine(servico.Instalacao, "Versoes", versao));
                servico.Inicia();
                servico.Envia("AtualizaVersao");
                Assert.NotNull(servico.Aguarda("Nova versão 3.10.0 do Assistente disponível. Iniciando atualização..."));
                // The inventory then reports the newest version.
                servico.Envia("RealizaInventario");
                // The answer is awaited on the "Assistente" queue, with 60 as the wait.
                Assert.NotNull(servico.Aguarda("Versão: 3.10.0", 60, "Assistente"));
            }
        }

        [Fact]
        public void VigiaIniciaOPlugInMinimizadoQuandoNaoEstaAberto()
        {
            using (Servico servico = new Servico())
            {
                servico.InstalaPlugIn();
                // plugIn: false keeps Inicia from starting the plug-in, so any plug-in process
                // found below comes from the service.
                servico.Inicia(plugIn: false);
                Process plugIn = null;
                // Polls up to 60000 ms, keeping the first process with that name in plugIn.
                Assert.True(Apoio.Aguarda(() => (plugIn = Process.GetProcessesByName("CYVIREN.Assistente.PlugIn").FirstOrDefault()) != null, 60000));
                // /proc/<pid>/cmdline holds each argument followed by a NUL byte. The ending
                // therefore means the last argument is /min and the one before it ends with the
                // executable's name.
                Assert.EndsWith("CYVIREN.Assistente.PlugIn.exe\0/min\0", File.ReadAllText("/proc/" + plugIn.Id + "/cmdline"));
            }
        }
    }
}
