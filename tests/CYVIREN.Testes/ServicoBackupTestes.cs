using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace CYVIREN.Testes
{
    /// <summary>
    /// The service's backup readers: each command reads its product's log where the code looks for
    /// it and stores one row per task in tblEquipamento_Backup_Log, answering on Monitoramento.
    /// </summary>
    [Collection("Tela")]
    public class ServicoBackupTestes
    {
        private const string Socket = "<add key=\"PortaServicoSocket\" value=\"9071\" /><add key=\"EnderecoServicoSocket\" value=\"127.0.0.1\" /><add key=\"EnderecoServicoSocketInterno\" value=\"localhost\" />";
        private static readonly CultureInfo Invariante = CultureInfo.InvariantCulture;

        public ServicoBackupTestes()
        {
            ServicoTestes.CriaDados();
        }

        [Fact]
        public void LeitoresGravamUmaLinhaPorTarefaDoLog()
        {
            DateTime hoje = DateTime.Today, dia = new DateTime(2014, 8, 13), inicio = DateTime.Now;
            using (Servico servico = new Servico(Socket))
            {
                // Cobian: "log yyyy-MM-dd.txt", a 21-character timestamp, then the markers.
                string cobian = servico.ProgramFiles + "\\Cobian Backup 11\\Logs\\log ";
                Escreve(cobian.Replace('\\', '/') + hoje.ToString("yyyy-MM-dd") + ".txt",
                    Cobian(hoje.AddHours(1), "** Backupeando a tarefa \"Sistema\" **"),
                    Cobian(hoje.AddHours(1).AddSeconds(2), "Copiando C:\\Sistema\\dados.fdb"),
                    "ERR " + Cobian(hoje.AddHours(1).AddMinutes(9), "Não foi possível copiar C:\\Sistema\\uso.lck"),
                    Cobian(hoje.AddHours(1).AddSeconds(2870), "** Backup terminado para a tarefa \"Sistema\". Erros: 2. Arquivos processados: 1.250. Arquivos backupeados: 1.248. Tamanho total: 3,2 GB **"));
                Escreve(cobian.Replace('\\', '/') + "2014-08-13.txt",
                    Cobian(dia.AddHours(23), "** Backupeando a tarefa \"Fotos\" **"),
                    // A short line that is no error line is skipped, and the day's rows are still read.
                    "Compactando...",
                    Cobian(dia.AddHours(23).AddSeconds(330), "** Backup terminado para a tarefa \"Fotos\". Erros: 0. Arquivos processados: 35. Arquivos backupeados: 35. Tamanho total: 80 MB **"));

                // SQL Backup And FTP (en-US dates) and MySQL (pt-BR): a run marker, then dd/MM or MM/dd timestamps.
                EscreveEmC(servico, "C:\\ProgramData\\SqlBackupAndFtp\\SqlBackupAndFtp_Log.txt", "SQL Backup And FTP - log",
                    ">>> run 08/13/2014 22:00:00", "08/13/2014 22:00:05 Creating backup of ERP to C:\\Backup\\ERP.bak",
                    "08/13/2014 22:03:10 WARNING: compressão lenta", "08/13/2014 22:05:00 ERROR: falha no envio, nova tentativa", "08/13/2014 22:12:35 Job finished");
                EscreveEmC(servico, "C:\\ProgramData\\MySqlBF\\MySqlBF_Log.txt",
                    ">>> run 13/08/2014 19:00:00", "13/08/2014 19:00:05 Creating backup of loja to C:\\Backup\\loja.sql", "13/08/2014 19:04:20 Job finished");
                // Pranas writes day and month the other way round from the service's culture: the reader swaps them.
                string formato = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.StartsWith("d") ? "MM/dd/yyyy HH:mm:ss " : "dd/MM/yyyy HH:mm:ss ";
                EscreveEmC(servico, "C:\\ProgramData\\Pranas.NET\\PostgreSQL Backup\\PostgreSQL Backup_Log.txt", "PostgreSQL Backup - log do serviço",
                    dia.AddHours(20).AddSeconds(5).ToString(formato, Invariante) + "Creating backup of vendas to C:\\Backup\\vendas.backup",
                    dia.AddHours(20).AddMinutes(4).ToString(formato, Invariante) + "WARNING: tabela sem chave primária",
                    dia.AddHours(20).AddSeconds(755).ToString(formato, Invariante) + "Job finished");

                // GBackup: only the file of today's date in the folder the command names.
                string gbackup = Path.Combine(servico.Trabalho, "GBackup"), nome = hoje.ToString("yyyy-MM-dd") + " 02-00-00.log";
                Escreve(Path.Combine(gbackup, nome), GBackup(hoje.AddHours(2), "info", "Iniciar backup \"Documentos\""),
                    GBackup(hoje.AddHours(2), "info", "Número Total de Novos Arquivos = 10"), GBackup(hoje.AddHours(2), "info", "Número Total de Arquivos Modificados = 4"),
                    GBackup(hoje.AddHours(2), "info", "Número Total de Arquivos Movidos = 1"), GBackup(hoje.AddHours(2).AddMinutes(5), "warn", "Arquivo em uso: C:\\Docs\\plano.xlsx"),
                    GBackup(hoje.AddHours(2).AddMinutes(9), "erro", "Falha ao enviar C:\\Docs\\grande.zip"), GBackup(hoje.AddHours(2).AddSeconds(1815), "info", "Backup Concluído com avisos"));
                Escreve(Path.Combine(gbackup, hoje.AddDays(-1).ToString("yyyy-MM-dd") + " 02-00-00.log"), GBackup(hoje.AddDays(-1), "info", "Iniciar backup \"Documentos\""),
                    GBackup(hoje.AddDays(-1).AddMinutes(1), "info", "Backup Concluído"));
                // A run started yesterday: today's file has no start line, so it is taken to have started at 21:00.
                string gbackupOntem = Path.Combine(servico.Trabalho, "GBackupOntem");
                Escreve(Path.Combine(gbackupOntem, nome), GBackup(hoje.AddHours(1), "info", "Número Total de Novos Arquivos = 3"), GBackup(hoje.AddHours(1).AddMinutes(30), "info", "Backup Concluído com sucesso"));

                servico.Inicia();
                Assert.NotNull(servico.Aguarda("Inventário realizado com sucesso.", 120));
                foreach (string comando in new[] { "RegistraBackup", "RegistraBackup 2014-08-13", "RegistraBackup 2014-08-14", "RegistraBackupFTP", "RegistraBackupPostgreFTP",
                                                   "RegistraBackupMySQLFTP", "RegistraGBackup " + gbackup, "RegistraGBackup " + gbackupOntem, "RegistraBackupWindowsOK", "RegistraBackupWindowsFail", "RegistraBackupAzureOK", "RegistraBackupAzureFail" })
                    servico.Envia(comando);
                AguardaFim(servico, "Leitura de Log do backup do Cobian realizada com sucesso", 3);
                foreach (string produto in new[] { "SQL FTP Backup", "Postgre FTP Backup", "MySQL FTP Backup" })
                    AguardaFim(servico, "Leitura de Log do backup do " + produto + " realizada com sucesso");
                AguardaFim(servico, "Leitura de Log do backup do CYVIREN Backup Nuvem realizada com sucesso", 2);
                AguardaFim(servico, "Leitura de backup do windows realizada com sucesso", 2);
                AguardaFim(servico, "Leitura de backup do azure realizada com sucesso", 2);

                // A missing log: the reader's own error line, and no row.
                Assert.Contains(servico.Linhas, l => l.Contains("Erro na execução de backup: Arquivo de Log " + cobian + "2014-08-14.txt não encontrado."));

                List<object[]> registros = Registros();
                Assert.All(registros.Where(r => r[5].Equals("")), r => Assert.InRange((DateTime)r[1], inicio.AddSeconds(-1), DateTime.Now.AddSeconds(1)));
                Assert.Equal(new[]
                {
                    "Backup Azure||0|0|0|", "Backup Azure||0|0|1|",
                    // Mono's Directory.GetFiles names a file of "dir\" as "dir\/name".
                    "Backup Nuvem|" + hoje.AddDays(-1).ToString("yyyy-MM-dd") + " 21:00:00|16200|3|0|" + gbackupOntem + "\\/" + nome,
                    "Backup Nuvem|" + hoje.ToString("yyyy-MM-dd") + " 02:00:00|1815|15|2|" + gbackup + "\\/" + nome,
                    "Backup Windows||0|0|0|", "Backup Windows||0|0|1|",
                    "ERP|2014-08-13 22:00:05|750|1|2|C:\\ProgramData\\SqlBackupAndFtp\\SqlBackupAndFtp_Log.txt",
                    "Fotos|2014-08-13 23:00:00|330|35|0|" + cobian + "2014-08-13.txt",
                    "Sistema|" + hoje.ToString("yyyy-MM-dd") + " 01:00:00|2870|1248|2|" + cobian + hoje.ToString("yyyy-MM-dd") + ".txt",
                    "loja|2014-08-13 19:00:05|255|1|0|C:\\ProgramData\\MySqlBF\\MySqlBF_Log.txt",
                    "vendas|2014-08-13 20:00:05|750|1|1|C:\\ProgramData\\Pranas.NET\\PostgreSQL Backup\\PostgreSQL Backup_Log.txt",
                }, registros.Select(r => string.Join("|", r[0], r[5].Equals("") ? "" : ((DateTime)r[1]).ToString("yyyy-MM-dd HH:mm:ss", Invariante), r[2], r[3], r[4], r[5]))
                            .OrderBy(r => r, StringComparer.Ordinal));
            }
        }

        #region Apoio

        private static string Cobian(DateTime momento, string texto)
        {
            return momento.ToString("yyyy-MM-dd HH:mm:ss", Invariante).PadRight(21) + texto;
        }

        private static string GBackup(DateTime momento, string tipo, string texto)
        {
            return "[" + momento.ToString("dd/MM/yyyy HH:mm:ss", Invariante) + "] [" + tipo + "] " + texto;
        }

        private static void Escreve(string arquivo, params string[] linhas)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(arquivo));
            File.WriteAllText(arquivo, string.Join("\r\n", linhas) + "\r\n");
        }

        /// <summary>
        /// A log the service reads as "C:\…": in the folder C: of its working directory, where Mono
        /// opens it. Mono looks that relative path up by its literal name (FileInfo.Length,
        /// File.Exists), so a link of that name leads to the file too.
        /// </summary>
        private static void EscreveEmC(Servico servico, string caminho, params string[] linhas)
        {
            string arquivo = Path.Combine(servico.Trabalho, caminho.Replace('\\', '/'));
            Escreve(arquivo, linhas);
            Process.Start(new ProcessStartInfo("ln", "-s \"" + arquivo + "\" \"" + servico.Trabalho + "/" + caminho + "\"") { UseShellExecute = false }).WaitForExit();
        }

        /// <summary>Reads the Monitoramento queue until the reader's closing line has come that many times.</summary>
        private static void AguardaFim(Servico servico, string texto, int vezes = 1)
        {
            while (servico.Linhas.Count(l => l.Contains(texto)) < vezes)
                Assert.True(servico.Aguarda(texto, 120) != null, texto + ":\n" + string.Join("", servico.Linhas.Where(l => l.Contains("ackup"))));
        }

        /// <summary>The equipment's backup rows: task, date, elapsed seconds, copied, errors, file.</summary>
        private static List<object[]> Registros()
        {
            List<object[]> registros = new List<object[]>();
            using (SqlConnection conexao = new SqlConnection(BancoTestes.Conexao))
            using (SqlCommand comando = new SqlCommand("SELECT EBL_NomeTarefa, EBL_DataExecucao, EBL_TempoDecorrido, EBL_NumeroArquivosCopiados, EBL_NumeroArquivosErro, EBL_ArquivoRetorno " +
                                                       "FROM dbo.tblEquipamento_Backup_Log WHERE Equ_Codigo = 1", conexao))
            {
                conexao.Open();
                using (SqlDataReader leitor = comando.ExecuteReader())
                    while (leitor.Read())
                    {
                        object[] valores = new object[leitor.FieldCount];
                        leitor.GetValues(valores);
                        registros.Add(valores);
                    }
            }
            return registros;
        }

        #endregion
    }
}
