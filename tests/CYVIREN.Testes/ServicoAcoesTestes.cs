using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using SocketEnumerador;
using Xunit;

namespace CYVIREN.Testes
{
    /// <summary>
    /// The service's scheduled actions (tblEquipamento_Acao) and its monitoring timer: VPNs, the
    /// temporary admin grant and the timers read from the database.
    /// </summary>
    [Collection("Tela")]
    public class ServicoAcoesTestes
    {
        private readonly TelaPrincipal tela;

        /// <summary>
        /// The service's socket port and addresses, handed to every Servico below.
        /// </summary>
        private const string Portas = "<add key=\"PortaServicoSocket\" value=\"9081\" /><add key=\"EnderecoServicoSocket\" value=\"127.0.0.1\" /><add key=\"EnderecoServicoSocketInterno\" value=\"localhost\" />";

        public ServicoAcoesTestes(TelaPrincipal tela)
        {
            this.tela = tela;
            ServicoTestes.CriaDados();
        }

        private static void ProgramaAcao(int acao)
        {
            // Schedules the action for equipment 1. Each call adds a row, and the tests expect
            // each row to run only once.
            BancoTestes.Executa("INSERT INTO dbo.tblEquipamento_Acao (Equ_Codigo, Aco_Codigo, EqA_SobreporDownload) VALUES (1, @p0, 'S')", acao);
        }

        [Fact]
        public void AcaoProgramadaBaixaDoFtpOuDaNuvemExecutaComoServicoOuVaiAoPlugIn()
        {
            // A fresh name keeps each run's FTP and cloud folders apart.
            string nome = Guid.NewGuid().ToString("N");
            string ftp = Path.Combine(Environment.GetEnvironmentVariable("FTP_RAIZ"), nome);
            string nuvem = Path.Combine(Environment.GetEnvironmentVariable("SHARPBOX_PASTA"), nome, "Acoes");
            Directory.CreateDirectory(ftp);
            Directory.CreateDirectory(nuvem);
            File.WriteAllText(Path.Combine(ftp, "acao.sh"), "echo do ftp $1\n");
            File.WriteAllText(Path.Combine(nuvem, "acao.sh"), "echo da nuvem $1\n");
            BancoTestes.Executa("INSERT INTO dbo.tblContaCloud (CCl_Codigo, CCl_Identificacao, CCl_EnderecoFTP, CCl_Tipo) VALUES (1, 'FTP', 'ftp://127.0.0.1:2121/', 'FTP')");
            // Account 2's token holds the folder name's bytes. Its file lies under SHARPBOX_PASTA
            // in that folder, at /Acoes/acao.sh.
            BancoTestes.Executa("INSERT INTO dbo.tblContaCloud (CCl_Codigo, CCl_Identificacao, CCl_ArquivoToken, CCl_Tipo) VALUES (2, 'Nuvem', @p0, 'Dropbox')", Encoding.UTF8.GetBytes(nome));

            try
            {
                using (Servico servico = new Servico(Portas))
                {
                    // The service writes "c:\Repositorio\…": Windows' C: in any case, C:/Repositorio of its folder here.
                    string retorno = Path.Combine(servico.Trabalho, "C:", "Repositorio", "ConteudoRetornoAcaoProgramada.txt");
                    string sql = "INSERT INTO dbo.tblAcao (Aco_Codigo, Aco_Descricao, Aco_ComandoExecutar, Aco_ParametrosComando, Aco_ArquivoSuplementarPatchCompleta, Aco_ArquivoSuplementarDiretorioExecucao, Aco_ExecutaComoServico, Aco_RetornaResultado, CCl_Codigo) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 'S', @p7)";
                    // The FTP script is called as nome/acao.sh and the cloud one as acao.sh, each
                    // from its own run folder under servico.Trabalho.
                    BancoTestes.Executa(sql, 1, "Do FTP", "/bin/sh", nome + "/acao.sh ola", nome + "/acao.sh", Path.Combine(servico.Trabalho, "ftp"), "S", 1);
                    BancoTestes.Executa(sql, 2, "Da nuvem", "/bin/sh", "acao.sh ola", "/Acoes/acao.sh", Path.Combine(servico.Trabalho, "nuvem"), "S", 2);
                    // No file and no folder: this action is only handed to the plug-in.
                    BancoTestes.Executa(sql, 3, "Do usuario", "notepad.exe", "leia.txt", null, null, "N", null);
                    ProgramaAcao(1);
                    // Started after action 1 is scheduled, so the first tick finds it.
                    servico.Inicia();

                    // Run as the service: downloaded, run, its output in the result file, the row done.
                    Assert.NotNull(servico.Aguarda("Rotina ações concluida...", 120));
                    Assert.Contains("do ftp ola", File.ReadAllText(retorno));
                    // The stored path stays the Windows one, even though the file lands under
                    // servico.Trabalho.
                    Assert.Equal("c:\\Repositorio\\ConteudoRetornoAcaoProgramada.txt", BancoTestes.Consulta("SELECT EqA_ArquivoRetorno FROM dbo.tblEquipamento_Acao WHERE Aco_Codigo = 1 AND EqA_DataExecucao IS NOT NULL"));
                    // Done once: the next tick finds nothing to run.
                    Assert.NotNull(servico.Aguarda("Não existem ações programadas para este computador", 30));

                    ProgramaAcao(2);
                    Assert.NotNull(servico.Aguarda("Rotina ações concluida...", 30));
                    // Both actions write the same result file, so its content now comes from the
                    // cloud action.
                    Assert.Contains("da nuvem ola", File.ReadAllText(retorno));

                    // Run as the user: the envelope goes to the plug-in on the Assistente queue, with the row's code.
                    ProgramaAcao(3);
                    int codigo = Convert.ToInt32(BancoTestes.Consulta("SELECT EqA_Codigo FROM dbo.tblEquipamento_Acao WHERE Aco_Codigo = 3"));
                    string envelope = servico.Aguarda("<ComandosAcoes", 30, "Assistente");
                    Assert.NotNull(envelope);
                    ComandosAcoes acao = (ComandosAcoes)RegrasComunicacao.LeComando(envelope).Single();
                    Assert.Equal("notepad.exe", acao.pComando);
                    // The row's code follows the parameters in brackets: row 5 would send
                    // "leia.txt[5]".
                    Assert.Equal("leia.txt[" + codigo + "]", acao.pParametros);
                    Assert.False(acao.pExecutarComoServico);
                }
            }
            finally
            {
                Directory.Delete(ftp, true);
                Directory.Delete(Path.GetDirectoryName(nuvem), true);
            }
        }

        [Fact]
        public void AcaoDoUsuarioBaixaDoFtpRodaNoPlugInEGravaOResultadoUmaVez()
        {
            string nome = Guid.NewGuid().ToString("N");
            string ftp = Path.Combine(Environment.GetEnvironmentVariable("FTP_RAIZ"), nome);
            Directory.CreateDirectory(ftp);
            File.WriteAllText(Path.Combine(ftp, "acao.sh"), "echo do usuario $1\n");
            BancoTestes.Executa("INSERT INTO dbo.tblContaCloud (CCl_Codigo, CCl_Identificacao, CCl_EnderecoFTP, CCl_Tipo) VALUES (1, 'FTP', 'ftp://127.0.0.1:2121/', 'FTP')");
            // Ticks 10 s apart: the plug-in has the time to answer before the next one.
            BancoTestes.Executa("UPDATE dbo.tblAssistente_Timers SET Tim_Acoes = 10000");
            // The current directory is process-wide, so it is put back in finally.
            string diretorio = Environment.CurrentDirectory;
            try
            {
                using (Servico servico = new Servico(Portas, filasDoTeste: true))
                {
                    BancoTestes.Executa("INSERT INTO dbo.tblAcao (Aco_Codigo, Aco_Descricao, Aco_ComandoExecutar, Aco_ParametrosComando, Aco_ArquivoSuplementarPatchCompleta, Aco_ArquivoSuplementarDiretorioExecucao, Aco_ExecutaComoServico, Aco_RetornaResultado, CCl_Codigo) VALUES (3, 'Do usuario', '/bin/sh', @p0, @p1, @p2, 'N', 'S', 1)",
                        nome + "/acao.sh ola", nome + "/acao.sh", Path.Combine(servico.Trabalho, "usuario"));
                    ProgramaAcao(3);
                    int codigo = Convert.ToInt32(BancoTestes.Consulta("SELECT EqA_Codigo FROM dbo.tblEquipamento_Acao WHERE Aco_Codigo = 3"));
                    // The plug-in reads the service's App.config and runs in its folder, as its launcher prepares it.
                    Environment.SetEnvironmentVariable("ProgramFiles(x86)", servico.ProgramFiles);
                    Environment.CurrentDirectory = servico.Trabalho;
                    servico.Inicia();
                    tela.Executa(principal =>
                    {
                        TextBox log = Apoio.Controle<TextBox>(principal, "txtLog");
                        Assert.True(Apoio.Aguarda(() => log.Text.Contains("Ação programada " + codigo + " executada. Resultado gravado."), 120000), log.Text);
                        Assert.Equal("c:\\Repositorio\\ConteudoRetornoAcaoProgramada.txt", BancoTestes.Consulta("SELECT EqA_ArquivoRetorno FROM dbo.tblEquipamento_Acao WHERE EqA_Codigo = @p0 AND EqA_DataExecucao IS NOT NULL", codigo));
                        Assert.Contains("do usuario ola", File.ReadAllText(Path.Combine(servico.Trabalho, "C:", "Repositorio", "ConteudoRetornoAcaoProgramada.txt")));
                        // Done: the next tick sends it no more.
                        int depois = log.Text.Length;
                        // Only the log written after the result is searched, so an earlier "none"
                        // line cannot satisfy the wait.
                        Assert.True(Apoio.Aguarda(() => log.Text.Substring(depois).Contains("Não existem ações programadas para este computador"), 30000), log.Text);
                        // Exactly one run line, because the row was sent only once despite later
                        // ticks.
                        Assert.Single(log.Text.Split('\n').Where(l => l.StartsWith("Executando a ação programada " + codigo + ":")));
                    });
                }
            }
            finally
            {
                Environment.CurrentDirectory = diretorio;
                Directory.Delete(ftp, true);
            }
        }

        [Fact]
        public void MonitoramentoPingaAsVPNsRevogaAPermissaoVencidaENaoRelêOsTimersNoMesmoDia()
        {
            BancoTestes.Executa("INSERT INTO dbo.tblVPN_Monitorada (Equ_Codigo, VPN_Descricao, VPN_Endereco) VALUES (1, 'Matriz', '127.0.0.2'), (1, 'Filial', '127.0.0.3'), (1, 'Desativada', 'vpn.invalid')");
            using (Servico servico = new Servico(Portas))
            {
                string perc = Path.Combine(servico.Instalacao, "Perc.xml");
                string administradores = Path.Combine(servico.Grupos, "Administrators");
                servico.Inicia();

                Assert.NotNull(servico.Aguarda("Rotina monitoramento concluida...", 120));
                // Only the two loopback VPNs get a reply date.
                Assert.Equal(2, Convert.ToInt32(BancoTestes.Consulta("SELECT COUNT(*) FROM dbo.tblVPN_Monitorada WHERE VPN_DataUltimaResposta IS NOT NULL AND VPN_Endereco LIKE '127.0.0.%'")));
                Assert.Equal(DBNull.Value, BancoTestes.Consulta("SELECT VPN_DataUltimaResposta FROM dbo.tblVPN_Monitorada WHERE VPN_Endereco = 'vpn.invalid'"));
                Assert.Contains(servico.Linhas, l => l.Contains("VPN: vpn.invalid não respondeu."));

                // The timers were read at the first tick (every 3 s); a change today is not read again.
                BancoTestes.Executa("UPDATE dbo.tblAssistente_Timers SET Tim_Monitoramento = 600000");

                // A grant: still valid at the next tick; revoked once it is more than an hour old.
                servico.Envia("MudaPermissao|joao|True");
                // Had Tim_Monitoramento been read again, the next tick would be 600000 away and
                // these waits would run out first.
                Assert.NotNull(servico.Aguarda("Permissão será revogada em 1 hora.", 30));
                Assert.Equal("joao", File.ReadAllText(administradores).Trim());
                Assert.NotNull(servico.Aguarda("Prazo de validade: 60 minutos.", 15));

                XDocument xml = XDocument.Load(perc);
                DateTime servidor = (DateTime)BancoTestes.Consulta("SELECT GETDATE()");
                // Set to 61 minutes before the database's clock, which is past the hour the grant
                // lasts, so the next tick revokes it. The "s" format writes the sortable form.
                xml.Root.Element("Data").Value = servidor.AddMinutes(-61).ToString("s");
                xml.Save(perc);
                Assert.NotNull(servico.Aguarda("Revogando permissão do usuário: joao", 15));
                Assert.NotNull(servico.Aguarda("Permissão revogada.", 15));
                Assert.Equal("", File.ReadAllText(administradores).Trim());
                // Revoking also removes Perc.xml.
                Assert.False(File.Exists(perc));
            }
        }
    }
}
