/*
 * Drives the deploy form end to end against a seeded database, a repository folder, the FTP and
 * cloud folders named by environment variables, and the registry. The constructor builds a fresh
 * fixture for each test. It writes an app config naming the client, empties and refills the deploy
 * tables, drops package files where the screen downloads from, records one program as installed,
 * and moves the working directory into a per-test temporary folder that Dispose restores. Each
 * test then runs inside tela.Executa, opens the form from the main window's menu, and reads its
 * grids and log memo through the helpers. Every test closes its form in a finally block, because
 * AbreDeploy expects exactly one open FRM_Deploy.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYVIREN.Deploy;
using CYVIREN.FrameWork.Biblioteca.Criptografia;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using Xunit;
using VisaoGrade = CYVIREN.FrameWork.GridControl.GridView;

namespace CYVIREN.Testes
{
    /// <summary>
    /// The deploy screen (CYVIREN.Deploy) opened from the plug-in's main window for this client's address:
    /// packages from the local FTP server and the cloud stand-in, installed through the msiexec
    /// stand-in, found installed in the registry.
    /// </summary>
    [Collection("Tela")]
    public sealed class DeployTestes : IDisposable
    {
        /// <summary>
        /// Shared fixture of the "Tela" collection; its Executa runs a callback with the plug-in's
        /// main window.
        /// </summary>
        private readonly TelaPrincipal tela;
        /// <summary>
        /// A unique folder per test instance. The repository's Pacotes and Logs folders and the
        /// working directory all live under it, so downloads and logs from one test are never seen
        /// by another.
        /// </summary>
        private readonly string aPasta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor changes the working directory, so Dispose can put it
        /// back.
        /// </summary>
        private readonly string aDiretorioAnterior = Environment.CurrentDirectory;

        /// <summary>
        /// Client 1 (CNPJ 12.345.678/0001-90, address 10 as its number 1) with one repository and
        /// two installations: "Estação do caixa" (Navegador, Leitor PDF from FTP, Backup and
        /// Antivirus from one cloud account, in this Ordem but neither entered nor numbered in it) and "Servidor"
        /// (Planilhas from a cloud account the stand-in refuses, Leitor PDF). Navegador is already
        /// installed.
        /// </summary>
        public DeployTestes(TelaPrincipal tela)
        {
            this.tela = tela;
            // Identificacao and Complemento are stored encrypted with the default Criptografia,
            // the form that PegaChaveApp(key, 1) decrypts in FrameWorkTestes.
            Criptografia oCriptografia = new Criptografia();
            Apoio.CriaAppConfig("<add key=\"ConnectionString\" value=\"" + BancoTestes.Conexao + "\" />"
                + "<add key=\"Identificacao\" value=\"" + oCriptografia.Encriptar("12.345.678/0001-90") + "\" />"
                + "<add key=\"Complemento\" value=\"" + oCriptografia.Encriptar("1") + "\" />");

            // Empties every table the screen reads, so rows left by an earlier test cannot add
            // packages, installations or accounts.
            foreach (string tabela in new[] { "tblDeploy_Instalacao_Pacote", "tblDeploy_Pacote", "tblDeploy_Instalacao", "tblDeploy_Repositorio", "tblContaCloud", "tblEnderecos", "tblCliente_Endereco", "tblCliente" })
                BancoTestes.Executa("DELETE FROM dbo." + tabela);
            BancoTestes.Executa("INSERT INTO dbo.tblCliente (Pes_Codigo, Pes_Razao, Pes_TipoPessoa, Pes_CPFCNPJ, Pes_DataCadastro, Use_CodigoResponsavel, Pes_DataAtualizacao, Pes_TipoContribuinte, Pes_Ativo) VALUES (1, 'Padaria', 'J', '12.345.678/0001-90', GETDATE(), 1, GETDATE(), 1, 'S')");
            // Ties client 1 to address 10 with complement 1, the same complement as the encrypted
            // Complemento in the config; the repository row below is attached to address 10.
            BancoTestes.Executa("INSERT INTO dbo.tblCliente_Endereco (Pes_Codigo, End_Codigo, ClE_Complemento) VALUES (1, 10, 1)");
            BancoTestes.Executa("INSERT INTO dbo.tblEnderecos (End_Codigo, End_Logradouro, End_Numero, Bai_Codigo, End_DataAtualizacao, End_Ativo, End_TipoResidencia) VALUES (10, 'Rua das Flores', '100', 1, GETDATE(), 'S', 1)");
            BancoTestes.Executa("INSERT INTO dbo.tblDeploy_Repositorio (Rep_ID, Rep_Descricao, End_Codigo, DiretorioPacotesMSI, DiretorioLogErrosPacotesMSI) VALUES (1, 'Repositório da loja', 10, @p0, @p1)",
                Path.Combine(aPasta, "Pacotes") + "/", Path.Combine(aPasta, "Logs") + "/");
            BancoTestes.Executa("INSERT INTO dbo.tblDeploy_Instalacao (Ins_ID, Ins_Descricao, Rep_ID) VALUES (1, 'Estação do caixa', 1), (2, 'Servidor', 1)");
            // Account 1 is FTP and has no token. For accounts 2 and 3 the token bytes are folder
            // names under SHARPBOX_PASTA: "conta-loja" is created below, "conta-encerrada" never
            // is, which is why Planilhas on account 3 fails to authenticate.
            BancoTestes.Executa("INSERT INTO dbo.tblContaCloud (CCl_Codigo, CCl_Identificacao, CCl_ArquivoToken, CCl_EnderecoFTP, CCl_Tipo) VALUES (1, 'FTP da loja', NULL, 'ftp://127.0.0.1:2121/', 'FTP'), (2, 'Dropbox da loja', @p0, NULL, 'Dropbox'), (3, 'Dropbox antigo', @p1, NULL, 'Dropbox')",
                System.Text.Encoding.UTF8.GetBytes("conta-loja"), System.Text.Encoding.UTF8.GetBytes("conta-encerrada"));
            // Pac_ArquivoSuplementarPatchCompleta is the remote location: a bare file name for FTP
            // packages (account 1) and a path under /Pacotes for cloud ones (account 2 or 3).
            BancoTestes.Executa("INSERT INTO dbo.tblDeploy_Pacote (Pac_ID, Pac_Nome, Pac_Versao, Pac_NomeMsi, Pac_ParametrosMsi, Pac_PrecisaInteracaoUsuario, Pac_GeraNomeArquivoLogComHostName, Pac_GeraLogSomenteErros, Pac_NomeArquivoLogInstalacao, Pac_Quiet, Pac_TipoInterface, Pac_TipoReinicializacao, CCl_Codigo, Pac_ArquivoSuplementarPatchCompleta) VALUES "
                + "(1, 'Leitor PDF', '2.1', 'leitorpdf.msi', '', 'N', 'N', 'N', 'leitorpdf.log', 'S', 0, 0, 1, 'leitorpdf.msi'), "
                + "(2, 'Antivirus', '5.0', 'antivirus.msi', '', 'N', 'N', 'S', 'antivirus.log', 'S', 0, 0, 2, '/Pacotes/antivirus.msi'), "
                + "(3, 'Navegador', '120', 'navegador.msi', '', 'N', 'N', 'N', 'navegador.log', 'S', 0, 0, 1, 'navegador.msi'), "
                + "(4, 'Planilhas', '7', 'planilhas.msi', '', 'N', 'N', 'N', 'planilhas.log', 'S', 0, 0, 3, '/Pacotes/planilhas.msi'), "
                + "(5, 'Backup', '3.0', 'backup.msi', '', 'N', 'N', 'N', 'backup.log', 'S', 0, 0, 2, '/Pacotes/backup.msi')");
            // Ordem values are inserted out of sequence so the tests prove sorting. Installation 1
            // lists Navegador (1), Leitor PDF (2), Backup (3) and Antivirus (4); installation 2
            // lists Planilhas (1), then Leitor PDF (2).
            BancoTestes.Executa("INSERT INTO dbo.tblDeploy_Instalacao_Pacote (Ins_ID, Pac_ID, Ordem) VALUES (1, 2, 4), (1, 5, 3), (1, 1, 2), (1, 3, 1), (2, 4, 1), (2, 1, 2)");

            // Only Leitor PDF is on the FTP root; Navegador has no file there, and the download
            // test expects no navegador.msi in the repository.
            File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("FTP_RAIZ"), "leitorpdf.msi"), "pacote do leitor");
            Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("SHARPBOX_PASTA"), "conta-loja", "Pacotes"));
            File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("SHARPBOX_PASTA"), "conta-loja", "Pacotes", "antivirus.msi"), "pacote do antivirus");
            File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("SHARPBOX_PASTA"), "conta-loja", "Pacotes", "backup.msi"), "pacote do backup");

            // The false argument means a missing key is not an error. Clearing the key leaves only
            // what Instala writes counted as installed.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", false);
            // The installed version 120.0.1 differs from the package's 120, so tests can tell
            // which one the grid shows.
            Instala("{NAV}", "Navegador", "120.0.1");

            // The screen keeps the cloud token in C:\Repositorio, which Mono opens under the
            // working directory (see the plug-in's launcher).
            Directory.CreateDirectory(Path.Combine(aPasta, "C:", "Repositorio"));
            // From here on, relative paths the screen opens resolve under aPasta; Dispose restores
            // the earlier directory.
            Environment.CurrentDirectory = aPasta;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = aDiretorioAnterior;
        }

        /// <summary>
        /// Writes a DisplayName and DisplayVersion pair, the two values the Verificar test shows
        /// the screen matching: "LEITOR PDF" marks Leitor PDF as installed, so names match
        /// regardless of case.
        /// </summary>
        private static void Instala(string chave, string nome, string versao)
        {
            using (RegistryKey programa = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + chave))
            {
                programa.SetValue("DisplayName", nome);
                programa.SetValue("DisplayVersion", versao);
            }
        }

        /// <summary>
        /// Clicks the miDeploy menu item. Single() throws if the form did not open or an earlier
        /// one was left open. The wait fails the test with a message if the package grid never gets
        /// a row.
        /// </summary>
        private static FRM_Deploy AbreDeploy(CYVIREN.Assistente.PlugIn.FRM_Principal principal)
        {
            ((ToolStripMenuItem)Apoio.Item(principal, "miDeploy")).PerformClick();
            FRM_Deploy deploy = Application.OpenForms.OfType<FRM_Deploy>().Single();
            Assert.True(Apoio.Aguarda(() => Pacotes(deploy).Length > 0), "no package was listed");
            return deploy;
        }

        private static VisaoGrade Visao(Form deploy, string grade)
        {
            return (VisaoGrade)Apoio.Controle<DevExpress.XtraGrid.GridControl>(deploy, grade).MainView;
        }

        /// <summary>
        /// Rows of gridPacotes's main view in displayed order; they follow the focused
        /// installation, as the list test shows when the focus moves.
        /// </summary>
        private static ENT_Pacote[] Pacotes(Form deploy)
        {
            VisaoGrade visao = Visao(deploy, "gridPacotes");
            return Enumerable.Range(0, visao.RowCount).Select(i => (ENT_Pacote)visao.GetRow(i)).ToArray();
        }

        private static string Log(Form deploy)
        {
            return Apoio.Controle<MemoEdit>(deploy, "txtLog").Text;
        }

        /// <summary>
        /// A file in the repository's Pacotes folder, the directory stored in the Rep_ID 1 row.
        /// </summary>
        private string Repositorio(string arquivo)
        {
            return Path.Combine(aPasta, "Pacotes", arquivo);
        }

        /// <summary>The packages already in the repository: the screen does not download them again.</summary>
        private void PoeNoRepositorio()
        {
            // With the three files already present, Instalar has nothing to download and goes
            // straight to msiexec.
            Directory.CreateDirectory(Path.Combine(aPasta, "Pacotes"));
            File.WriteAllText(Repositorio("leitorpdf.msi"), "pacote do leitor");
            File.WriteAllText(Repositorio("antivirus.msi"), "pacote do antivirus");
            File.WriteAllText(Repositorio("backup.msi"), "pacote do backup");
        }

        /// <summary>True when the texts appear in the log in this order.</summary>
        private static bool NaOrdem(string log, params string[] textos)
        {
            // Each text's first position, or -1 if absent. For example, positions 5, 20, 40 give
            // true; 20, 5 fails the sorted comparison; any -1 fails the All check.
            int[] posicoes = textos.Select(t => log.IndexOf(t, StringComparison.Ordinal)).ToArray();
            return posicoes.All(p => p >= 0) && posicoes.SequenceEqual(posicoes.OrderBy(p => p));
        }

        [Fact]
        public void ListaAsInstalacoesEOsPacotesEmOrdem()
        {
            tela.Executa(principal =>
            {
                FRM_Deploy deploy = AbreDeploy(principal);
                try
                {
                    VisaoGrade instalacoes = Visao(deploy, "gridProjetoInstalacao");
                    Assert.Equal(new[] { "Estação do caixa", "Servidor" }, Enumerable.Range(0, instalacoes.RowCount).Select(i => ((ENT_Instalacao)instalacoes.GetRow(i)).pIns_Descricao));
                    Assert.Equal(new[] { "Navegador", "Leitor PDF", "Backup", "Antivirus" }, Pacotes(deploy).Select(p => p.pPac_Nome));

                    // Focusing row 1 selects "Servidor"; the package grid refills with that
                    // installation's packages.
                    instalacoes.FocusedRowHandle = 1;
                    Assert.Equal(new[] { "Planilhas", "Leitor PDF" }, Pacotes(deploy).Select(p => p.pPac_Nome));
                }
                finally
                {
                    deploy.Close();
                }
            });
        }

        [Fact]
        public void VerificarMarcaOsPacotesInstalados()
        {
            tela.Executa(principal =>
            {
                FRM_Deploy deploy = AbreDeploy(principal);
                try
                {
                    // Only Navegador, in row 0, is in the registry; its installed version is the
                    // registry's 120.0.1, not the package's 120.
                    Assert.Equal(new[] { true, false, false, false }, Pacotes(deploy).Select(p => p.pPac_EstaInstalado));
                    Assert.Equal("120.0.1", Pacotes(deploy)[0].pPac_VersaoInstalada);

                    // Registered after the form opened, so only the Verificar click can pick it
                    // up; the uppercase name still matches Leitor PDF.
                    Instala("{PDF}", "LEITOR PDF", "2.1.7");
                    Apoio.Controle<SimpleButton>(deploy, "btnVerificar").PerformClick();
                    Assert.Equal(new[] { true, true, false, false }, Pacotes(deploy).Select(p => p.pPac_EstaInstalado));
                    Assert.Equal("2.1.7", Pacotes(deploy)[1].pPac_VersaoInstalada);
                }
                finally
                {
                    deploy.Close();
                }
            });
        }

        [Fact]
        public void VerificaRepositorioBaixaDoFtpEDaNuvem()
        {
            // A cloud folder first in the Ordem, before any session is open, and a package of a
            // second FTP account, whose files are in another folder of the server.
            BancoTestes.Executa("INSERT INTO dbo.tblContaCloud (CCl_Codigo, CCl_Identificacao, CCl_ArquivoToken, CCl_EnderecoFTP, CCl_Tipo) VALUES (4, 'FTP da matriz', NULL, 'ftp://127.0.0.1:2121/matriz/', 'FTP')");
            // Drivers' remote path ends in "/" and names a folder; its drivers.msi is expected
            // under Pacotes/Drivers in the repository. Relatorios comes from account 4, whose
            // address points at the matriz folder of the FTP server.
            BancoTestes.Executa("INSERT INTO dbo.tblDeploy_Pacote (Pac_ID, Pac_Nome, Pac_Versao, Pac_NomeMsi, Pac_ParametrosMsi, Pac_PrecisaInteracaoUsuario, Pac_GeraNomeArquivoLogComHostName, Pac_GeraLogSomenteErros, Pac_NomeArquivoLogInstalacao, Pac_Quiet, Pac_TipoInterface, Pac_TipoReinicializacao, CCl_Codigo, Pac_ArquivoSuplementarPatchCompleta) VALUES "
                + "(6, 'Drivers', '1.0', 'drivers.msi', '', 'N', 'N', 'N', 'drivers.log', 'S', 0, 0, 2, '/Pacotes/Drivers/'), "
                + "(7, 'Relatorios', '4.0', 'relatorios.msi', '', 'N', 'N', 'N', 'relatorios.log', 'S', 0, 0, 4, 'relatorios.msi')");
            // Ordem 0 puts Drivers ahead of every other package, and 5 puts Relatorios after
            // Antivirus.
            BancoTestes.Executa("INSERT INTO dbo.tblDeploy_Instalacao_Pacote (Ins_ID, Pac_ID, Ordem) VALUES (1, 6, 0), (1, 7, 5)");
            Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("SHARPBOX_PASTA"), "conta-loja", "Pacotes", "Drivers"));
            File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("SHARPBOX_PASTA"), "conta-loja", "Pacotes", "Drivers", "drivers.msi"), "pacote dos drivers");
            Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("FTP_RAIZ"), "matriz"));
            File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("FTP_RAIZ"), "matriz", "relatorios.msi"), "pacote de relatorios");
            tela.Executa(principal =>
            {
                FRM_Deploy deploy = AbreDeploy(principal);
                // Collects the texts of messages the form shows; a successful download must show
                // none.
                using (Mensagens mensagens = new Mensagens())
                    try
                    {
                        // Two packages of one cloud account come down in one press, in their Ordem.
                        Apoio.Controle<SimpleButton>(deploy, "btnVerificaRepositorio").PerformClick();
                        Assert.True(Apoio.Aguarda(() => File.Exists(Repositorio("leitorpdf.msi")) && Log(deploy).Contains("Todos os arquivos foram baixados com sucesso.")), Log(deploy));
                        Assert.True(Apoio.Aguarda(() => File.ReadAllText(Repositorio("leitorpdf.msi")) == "pacote do leitor"));
                        Assert.Empty(mensagens.Textos);
                        Assert.Equal("pacote do antivirus", File.ReadAllText(Repositorio("antivirus.msi")));
                        Assert.Equal("pacote do backup", File.ReadAllText(Repositorio("backup.msi")));
                        // Before downloading, the log reports each missing file in Ordem: Leitor
                        // PDF (2), Backup (3), Antivirus (4).
                        Assert.True(NaOrdem(Log(deploy), "leitorpdf.msi não existe", "backup.msi não existe", "antivirus.msi não existe"), Log(deploy));
                        Assert.False(File.Exists(Repositorio("navegador.msi")));
                        Assert.Equal("pacote dos drivers", File.ReadAllText(Path.Combine(aPasta, "Pacotes", "Drivers", "drivers.msi")));
                        // The file from the second FTP account lands flat in Pacotes, with no
                        // matriz subfolder.
                        Assert.True(Apoio.Aguarda(() => File.Exists(Repositorio("relatorios.msi")) && File.ReadAllText(Repositorio("relatorios.msi")) == "pacote de relatorios"), Log(deploy));
                    }
                    finally
                    {
                        deploy.Close();
                    }
            });
        }

        [Fact]
        public void InstalarPassaOsPacotesPeloMsiexecERegistraOLog()
        {
            PoeNoRepositorio();
            tela.Executa(principal =>
            {
                FRM_Deploy deploy = AbreDeploy(principal);
                try
                {
                    SimpleButton executar = Apoio.Controle<SimpleButton>(deploy, "btnExecutar");
                    executar.PerformClick();
                    // The log line alone is not enough: the button text back at "Instalar" marks
                    // the end of the run. The wait allows 30 seconds.
                    Assert.True(Apoio.Aguarda(() => Log(deploy).Contains("Instalações concluidas") && executar.Text == "Instalar", 30000), Log(deploy));
                    Assert.True(NaOrdem(Log(deploy), "Instalando Leitor PDF versão 2.1", "Instalando Backup versão 3.0", "Instalando Antivirus versão 5.0"), Log(deploy));
                    // Navegador is already in the registry, so it is skipped and gets no log file.
                    Assert.DoesNotContain("Instalando Navegador", Log(deploy));
                    Assert.DoesNotContain("Houve um problema", Log(deploy));
                    // msiexec writes its log under the repository's Logs folder, named by
                    // Pac_NomeArquivoLogInstalacao.
                    Assert.Contains("leitorpdf.msi -- Installation completed successfully.", File.ReadAllText(Path.Combine(aPasta, "Logs", "leitorpdf.log")));
                    // msiexec ran in the packages' Ordem: each log was written after the one before.
                    DateTime[] escritos = new[] { "leitorpdf.log", "backup.log", "antivirus.log" }.Select(l => File.GetLastWriteTimeUtc(Path.Combine(aPasta, "Logs", l))).ToArray();
                    // Equal to its own sorted copy means the write times never go backwards.
                    Assert.Equal(escritos.OrderBy(d => d), escritos);
                    Assert.False(File.Exists(Path.Combine(aPasta, "Logs", "navegador.log")));
                }
                finally
                {
                    deploy.Close();
                }
            });
        }

        [Fact]
        public void PararInstalacaoParaDepoisDoPacoteAtual()
        {
            PoeNoRepositorio();
            // An installer that takes its time: the msiexec stand-in behind a pause.
            string lento = Path.Combine(aPasta, "lento");
            Directory.CreateDirectory(lento);
            string msiexec = Path.Combine(lento, "msiexec");
            // A bash script that sleeps 2 seconds, then execs the msiexec under Apoio.Raiz/stubs
            // with all its arguments. This leaves time to click Stop while the first package is
            // still installing.
            File.WriteAllText(msiexec, "#!/bin/bash\nsleep 2\nexec " + Path.Combine(Apoio.Raiz, "stubs", "msiexec", "msiexec") + " \"$@\"\n");
            // The script must be executable to be found and run through PATH.
            using (System.Diagnostics.Process chmod = System.Diagnostics.Process.Start("chmod", "+x " + msiexec))
                chmod.WaitForExit();
            string caminho = Environment.GetEnvironmentVariable("PATH");
            // Prepended with the ":" separator so this msiexec is found first; the finally block
            // restores PATH even when an assertion fails.
            Environment.SetEnvironmentVariable("PATH", lento + ":" + caminho);
            try
            {
                tela.Executa(principal =>
                {
                    FRM_Deploy deploy = AbreDeploy(principal);
                    try
                    {
                        SimpleButton executar = Apoio.Controle<SimpleButton>(deploy, "btnExecutar");
                        executar.PerformClick();
                        // While a run is in progress, the same button reads "Parar Instalação",
                        // and a second click asks it to stop.
                        Assert.Equal("Parar Instalação", executar.Text);
                        Assert.True(Apoio.Aguarda(() => Log(deploy).Contains("Instalando Leitor PDF")), Log(deploy));
                        executar.PerformClick();
                        Assert.True(Apoio.Aguarda(() => Log(deploy).Contains("A Instalação do(s) programa(s) foi cancelada pelo usuário"), 30000), Log(deploy));
                        // The form is closed only once its installation has ended, as a user sees it end.
                        System.ComponentModel.BackgroundWorker instalacao = (System.ComponentModel.BackgroundWorker)typeof(FRM_Deploy).GetField("backgroundWorker1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(deploy);
                        Assert.True(Apoio.Aguarda(() => !instalacao.IsBusy));
                        // The package that was installing at the click finished and wrote its log;
                        // later packages never started.
                        Assert.True(File.Exists(Path.Combine(aPasta, "Logs", "leitorpdf.log")));
                        Assert.False(File.Exists(Path.Combine(aPasta, "Logs", "antivirus.log")));
                        Assert.DoesNotContain("Instalando Antivirus", Log(deploy));
                    }
                    finally
                    {
                        deploy.Close();
                    }
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", caminho);
            }
        }

        [Fact]
        public void ContaDaNuvemRecusadaParaODownload()
        {
            tela.Executa(principal =>
            {
                FRM_Deploy deploy = AbreDeploy(principal);
                using (Mensagens mensagens = new Mensagens())
                    try
                    {
                        // Row 1 is Servidor, whose Planilhas uses account 3; its token names a
                        // folder that does not exist, so the screen reports an authentication
                        // failure and downloads nothing.
                        Visao(deploy, "gridProjetoInstalacao").FocusedRowHandle = 1;
                        Apoio.Controle<SimpleButton>(deploy, "btnVerificaRepositorio").PerformClick();
                        Assert.True(mensagens.Textos.Any(t => t.StartsWith("Problemas ao autenticar DropBox: ")), string.Join(" | ", mensagens.Textos));
                        Assert.False(File.Exists(Repositorio("planilhas.msi")));
                    }
                    finally
                    {
                        deploy.Close();
                    }
            });
        }
    }
}
