using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using CYVIREN.Apoio;
using SocketEnumerador;
using Xunit;

namespace CYVIREN.Testes
{
    /// <summary>
    /// Two services on this machine joined by socket, started once for the class: the socket server
    /// (equipment 1 of the test database) and a client (equipment 2 of a database of its own, on a
    /// second SQL Server stand-in, since both find their equipment by this machine's MAC); the test
    /// is a technician's console connected to the server as equipment 3 with the product's
    /// ClientSocket.
    /// </summary>
    public sealed class DoisServicos : IDisposable
    {
        private const int Porta = 9091;
        private const int PortaBanco = 14391;
        private const string Banco = "NetworkSolution_Socket";
        private const string ConexaoCliente = "Data Source=127.0.0.1,14391;Initial Catalog=" + Banco + ";User ID=sa;Password=sa;Encrypt=false";

        internal Servico Servidor;
        internal Servico Cliente;
        public readonly ClientSocket Console = new ClientSocket();
        public readonly BlockingCollection<string> Recebidos = new BlockingCollection<string>();
        private Process aBanco;

        public DoisServicos()
        {
            ServicoTestes.CriaDados();
            BancoTestes.Executa("INSERT INTO dbo.tblEquipamento (Equ_Codigo, End_Codigo, Equ_Nome) VALUES (2, 100, 'CAIXA-02')");
            BancoTestes.Executa("UPDATE dbo.tblAssistente_Timers SET Tim_SocketKeepAlive = 15000");
            try
            {
                Inicia();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        private void Inicia()
        {
            IniciaBancoCliente();
            string socket = "<add key=\"PortaServicoSocket\" value=\"" + Porta + "\" /><add key=\"EnderecoServicoSocketInterno\" value=\"";
            Servidor = new Servico(socket + Dns.GetHostName() + "\" /><add key=\"EnderecoServicoSocket\" value=\"127.0.0.1\" />");
            Servidor.Inicia();
            // The server listens on the first active adapter's address: the client connects there.
            string inicio = Linha(Servidor, "Inicializando servidor no IP ", 120);
            Assert.True(inicio != null, Texto(Servidor));
            string ip = inicio.Substring(inicio.IndexOf(" no IP ") + 7).Split(' ')[0];

            // On the same machine the client's own server can't listen (port in use); it still connects.
            Cliente = new Servico(socket + "SERVIDOR-SOCKET\" /><add key=\"EnderecoServicoSocket\" value=\"" + ip + "\" />", conexao: ConexaoCliente);
            Cliente.Inicia(plugIn: false);
            Assert.True(Linha(Cliente, "Conectado ao servidor socket " + ip + ":" + Porta, 120) != null, Texto(Cliente));
            Assert.True(Linha(Servidor, "(2) conectado.") != null, Texto(Servidor));

            Console.OnRead += (c, texto, arquivo) => Recebidos.Add(texto);
            Assert.True(Console.Connect(ip, Porta, 3, "CONSOLE"));
        }

        /// <summary>The second stand-in, on a database of its own (created when missing), with the client's equipment 2: this machine, to connect by socket.</summary>
        private void IniciaBancoCliente()
        {
            ProcessStartInfo criaBanco = new ProcessStartInfo("createdb", "-h 127.0.0.1 -U postgres " + Banco) { UseShellExecute = false, RedirectStandardError = true };
            criaBanco.EnvironmentVariables["PGPASSWORD"] = "postgres";
            using (Process processo = Process.Start(criaBanco))
                processo.WaitForExit();

            aBanco = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(Apoio.Raiz, "stubs", "SqlServer", "bin", "Debug", "net10.0", "SqlServer.dll")
                + " --port " + PortaBanco + " --pg \"Host=127.0.0.1;Username=postgres;Password=postgres;Database=" + Banco + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            while (!(aBanco.StandardOutput.ReadLine() ?? "listening").Contains("listening")) { }
            Executa("INSERT INTO dbo.tblCliente (Pes_Codigo, Pes_Razao, Pes_Fantasia, Pes_TipoPessoa, Pes_DataCadastro, Use_CodigoResponsavel, Pes_DataAtualizacao, Pes_TipoContribuinte, Pes_Ativo, Pes_CPFCNPJ) VALUES (1, 'Padaria Pão Quente Ltda', 'PADARIA PÃO QUENTE', 'J', GETDATE(), 1, GETDATE(), 1, 'S', '12.345.678/0001-90')");
            Executa("INSERT INTO dbo.tblCliente_Endereco (Pes_Codigo, End_Codigo, ClE_Complemento) VALUES (1, 100, 1)");
            Executa("INSERT INTO dbo.tblEquipamento (Equ_Codigo, End_Codigo, Equ_Nome, Equ_ConectarSocket) VALUES (2, 100, 'CAIXA-02', 'S')");
            Executa("INSERT INTO dbo.tblEquipamento_Rede (Equ_Codigo, EqR_Descricao, EqR_MAC, EqR_IP, EqR_Atividade) VALUES (2, 'eth0', @p0, '', 'S')", BancoTestes.MacDesteEquipamento());
            Executa("UPDATE dbo.tblAssistente_Timers SET Tim_Monitoramento = 3000, Tim_SocketKeepAlive = 15000, Tim_Acoes = 3000");
        }

        private static void Executa(string sql, params object[] valores)
        {
            using (SqlConnection conexao = new SqlConnection(ConexaoCliente))
            using (SqlCommand comando = new SqlCommand(sql, conexao))
            {
                for (int i = 0; i < valores.Length; i++)
                    comando.Parameters.AddWithValue("@p" + i, valores[i]);
                conexao.Open();
                comando.ExecuteNonQuery();
            }
        }

        /// <summary>A line of the service that contains the text, already read or still to come; null when none comes in time.</summary>
        internal static string Linha(Servico servico, string texto, int segundos = 60)
        {
            return servico.Linhas.FirstOrDefault(l => l.Contains(texto)) ?? servico.Aguarda(texto, segundos);
        }

        internal static string Texto(Servico servico)
        {
            return string.Join("", servico.Linhas);
        }

        /// <summary>The next envelope of that type the console receives, or null.</summary>
        public T Recebe<T>(int segundos = 30) where T : InstrucaoComunicacao
        {
            string texto;
            while (Recebidos.TryTake(out texto, segundos * 1000))
            {
                T instrucao = (RegrasComunicacao.LeComando(texto) ?? new List<InstrucaoComunicacao>()).OfType<T>().FirstOrDefault();
                if (instrucao != null)
                    return instrucao;
            }
            return null;
        }

        public void Dispose()
        {
            Console.Disconnect();
            if (Cliente != null)
                Cliente.Dispose();
            if (Servidor != null)
                Servidor.Dispose();
            if (aBanco != null)
            {
                aBanco.Kill();
                aBanco.WaitForExit();
            }
        }
    }

    [Collection("Tela")]
    public class ServicoSocketTestes : IClassFixture<DoisServicos>
    {
        private readonly DoisServicos par;

        public ServicoSocketTestes(DoisServicos par)
        {
            this.par = par;
        }

        [Fact]
        public void ComandoMensagemArquivoEChatEntreOsServicos()
        {
            Servico servidor = par.Servidor, cliente = par.Cliente;
            Assert.Equal("S", BancoTestes.Consulta("SELECT Equ_SocketConectado FROM dbo.tblEquipamento WHERE Equ_Codigo = 2"));

            // The console's command runs on the client; its answer comes back through the server.
            Assert.True(par.Console.SendText(RegrasComunicacao.GeraComando(new ComandosAssistente(3, 2, "PegaIPWAN"))));
            Mensagem resposta = par.Recebe<Mensagem>();
            Assert.True(resposta != null, DoisServicos.Texto(cliente));
            Assert.Equal(new object[] { 2, 3, "IP da Internet: 127.0.0.1" }, new object[] { resposta.pEqu_CodigoOrigem, resposta.pEqu_CodigoDestino, resposta.pTextoTransmitido });
            Assert.NotNull(DoisServicos.Linha(cliente, "IP da Internet: 127.0.0.1"));

            // A message for the client is relayed by the server and shown there.
            Assert.True(par.Console.SendText(RegrasComunicacao.GeraComando(new Mensagem(3, 2, "Backup de ontem conferido"))));
            Assert.True(DoisServicos.Linha(cliente, "Backup de ontem conferido") != null, DoisServicos.Texto(cliente));

            // A file the client sends lands in the server's repository.
            File.WriteAllText(Path.Combine(cliente.Trabalho, "C:", "Repositorio", "fechamento.txt"), "caixa fechado");
            cliente.Envia(RegrasComunicacao.GeraComando(new EnviaArquivo(2, 0, @"C:\Repositorio\fechamento.txt")));
            Assert.True(DoisServicos.Linha(servidor, "Arquivo recebido de " + Dns.GetHostName() + ": C:/Repositorio/fechamento.txt") != null, DoisServicos.Texto(servidor));
            Assert.Equal("caixa fechado", File.ReadAllText(Path.Combine(servidor.Trabalho, "C:", "Repositorio", "fechamento.txt")));

            // Chat both ways.
            servidor.Envia("Chat|0|2|Suporte|Reinicie o caixa");
            Assert.True(DoisServicos.Linha(cliente, "Chat - Suporte: Reinicie o caixa") != null, DoisServicos.Texto(cliente));
            cliente.Envia("Chat|2|0|CAIXA-02|Reiniciado");
            Assert.True(DoisServicos.Linha(servidor, "Chat - CAIXA-02: Reiniciado") != null, DoisServicos.Texto(servidor));
        }

        [Fact]
        public void ServidorRepassaOChatEAMensagemNaoVolta()
        {
            // A chat from the client to the console goes through the server, not shown there.
            par.Cliente.Envia("Chat|2|3|CAIXA-02|Impressora sem papel");
            Chat chat = par.Recebe<Chat>(15);
            Assert.True(chat != null, DoisServicos.Linha(par.Servidor, "Chat - ", 1));
            Assert.Equal(new object[] { 2, 3, "CAIXA-02", "Impressora sem papel" }, new object[] { chat.pEqu_CodigoOrigem, chat.pEqu_CodigoDestino, chat.pTitulo, chat.pMensagem });

            // A message that reached the client is not sent back to the server.
            Assert.True(par.Console.SendText(RegrasComunicacao.GeraComando(new Mensagem(3, 2, "Papel a caminho"))));
            Assert.NotNull(DoisServicos.Linha(par.Cliente, "Papel a caminho"));
            Assert.Null(DoisServicos.Linha(par.Servidor, "Papel a caminho", 5));
        }
    }
}
