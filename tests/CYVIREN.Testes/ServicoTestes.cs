using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CYVIREN.Testes
{
    /// <summary>
    /// The service (013) started as the README starts it, with the plug-in running: commands on its
    /// command queue, answers on its Monitoramento queue, data through the SQL Server stand-in.
    /// </summary>
    [Collection("Tela")]
    public class ServicoTestes
    {
        private readonly TelaPrincipal tela;

        public ServicoTestes(TelaPrincipal tela)
        {
            this.tela = tela;
            CriaDados();
        }

        #region Dados

        /// <summary>The MAC the service reads for this machine, through the WMI stand-in.</summary>
        internal static string MacDesteEquipamento()
        {
            var busca = new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapter WHERE Manufacturer != 'Microsoft' AND NOT PNPDeviceID LIKE 'ROOT\\\\%'");
            foreach (System.Management.ManagementObject adaptador in busca.Get())
                if (adaptador["MACAddress"] != null)
                    return adaptador["MACAddress"].ToString();
            return "";
        }

        /// <summary>
        /// Client 1 (the example's CPF/CNPJ, address 100 as its number 1) and its equipment 1, this
        /// machine by its MAC; the timers every 3 s (monitoring, actions) and 30 s (socket).
        /// </summary>
        internal static void CriaDados()
        {
            foreach (string tabela in new[] { "tblEquipamento_Acao", "tblAcao", "tblVPN_Monitorada", "tblInformes", "tblEquipamento_OpcoesInventario", "tblEquipamento_Inventario",
                                              "tblEquipamento_Rede", "tblEquipamento_Backup_Log", "tblEquipamento", "tblContaCloud", "tblCliente_Endereco", "tblCliente" })
                BancoTestes.Executa("DELETE FROM dbo." + tabela);
            BancoTestes.Executa("INSERT INTO dbo.tblCliente (Pes_Codigo, Pes_Razao, Pes_Fantasia, Pes_TipoPessoa, Pes_DataCadastro, Use_CodigoResponsavel, Pes_DataAtualizacao, Pes_TipoContribuinte, Pes_Ativo, Pes_CPFCNPJ) VALUES (1, 'Padaria Pão Quente Ltda', 'PADARIA PÃO QUENTE', 'J', GETDATE(), 1, GETDATE(), 1, 'S', '12.345.678/0001-90')");
            BancoTestes.Executa("INSERT INTO dbo.tblCliente_Endereco (Pes_Codigo, End_Codigo, ClE_Complemento) VALUES (1, 100, 1)");
            BancoTestes.Executa("INSERT INTO dbo.tblEquipamento (Equ_Codigo, End_Codigo, Equ_Nome) VALUES (1, 100, 'CAIXA-01')");
            BancoTestes.Executa("INSERT INTO dbo.tblEquipamento_Rede (Equ_Codigo, EqR_Descricao, EqR_MAC, EqR_IP, EqR_Atividade) VALUES (1, 'eth0', @p0, '', 'S')", MacDesteEquipamento());
            BancoTestes.Executa("UPDATE dbo.tblAssistente_Timers SET Tim_Monitoramento = 3000, Tim_SocketKeepAlive = 30000, Tim_Acoes = 3000");
        }

        internal static object Consulta(string sql, params object[] valores)
        {
            using (SqlConnection conexao = new SqlConnection(BancoTestes.Conexao))
            using (SqlCommand comando = new SqlCommand(sql, conexao))
            {
                for (int i = 0; i < valores.Length; i++)
                    comando.Parameters.AddWithValue("@p" + i, valores[i]);
                conexao.Open();
                return comando.ExecuteScalar();
            }
        }

        #endregion

        [Fact]
        public void IniciaSobOMonoServiceComFilasETimersEPara()
        {
            Process plugIn;
            using (Servico servico = new Servico(filasDoTeste: true))
            {
                servico.Inicia();
                // The plug-in's main window shows what the service publishes, the timers' lines too.
                tela.Executa(principal =>
                {
                    TextBox log = Apoio.Controle<TextBox>(principal, "txtLog");
                    Assert.True(Apoio.Aguarda(() => log.Text.Contains("Inventário realizado com sucesso.") && log.Text.Contains("Rotina monitoramento concluida...")
                        && log.Text.Contains("Não existem ações programadas para este computador"), 120000), log.Text);
                });
                foreach (string fila in new[] { "comandosplugin", "assistente", "monitoramento", "socket" })
                    Assert.True(Directory.Exists(Path.Combine(servico.Filas, "private$", fila)), fila);
                plugIn = servico.PlugIn;
            }
            // Stopped: OnStop ends the plug-in too.
            Assert.True(plugIn.WaitForExit(15000));
        }
    }
}
