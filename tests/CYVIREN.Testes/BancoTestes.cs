using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using CYVIREN.Assistente.Cloud;
using CYVIREN.FrameWork.Biblioteca.DataBase;
using CYVIREN.FrameWork.Biblioteca.Dynamic;
using CYVIREN.FrameWork.Biblioteca.Funcoes.Data;
using Xunit;

namespace CYVIREN.Testes
{
    /// <summary>The data access (CYVIREN.FrameWork.Biblioteca DataBase, FuncoesData) and the cloud accounts (CYVIREN.Assistente.Cloud) through the SQL Server stand-in.</summary>
    public class BancoTestes
    {
        public const string Conexao = "Data Source=127.0.0.1,14330;Initial Catalog=NetworkSolution;User ID=sa;Password=sa;Encrypt=false";

        /// <summary>Runs a statement on the connection of the active DbConnectionScope, as the DALs do, or on one of its own.</summary>
        internal static int Executa(string sql, params object[] valores)
        {
            // Inside a scope the statement runs on the scope's connection, so it takes part in
            // that scope's transaction. Outside a scope it gets a connection of its own.
            SqlConnection conexao = DbConnectionScope.Current != null
                ? (SqlConnection)DbConnectionScope.Current.GetOpenConnection(SqlClientFactory.Instance, Conexao)
                : new SqlConnection(Conexao);
            try
            {
                using (SqlCommand comando = new SqlCommand(sql, conexao))
                {
                    for (int i = 0; i < valores.Length; i++)
                        comando.Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
                    // A connection taken from the scope may already be open.
                    if (conexao.State != System.Data.ConnectionState.Open)
                        conexao.Open();
                    return comando.ExecuteNonQuery();
                }
            }
            finally
            {
                // Only a connection created here is disposed. The scope's connection belongs to
                // the scope.
                if (DbConnectionScope.Current == null)
                    conexao.Dispose();
            }
        }

        /// <summary>The first value a query gives.</summary>
        internal static object Consulta(string sql, params object[] valores)
        {
            // Always runs on its own connection, outside any scope. ExecuteScalar gives null when
            // there is no row and DBNull for a NULL value. Unlike Executa, values are passed as
            // given.
            using (SqlConnection conexao = new SqlConnection(Conexao))
            using (SqlCommand comando = new SqlCommand(sql, conexao))
            {
                for (int i = 0; i < valores.Length; i++)
                    comando.Parameters.AddWithValue("@p" + i, valores[i]);
                conexao.Open();
                return comando.ExecuteScalar();
            }
        }

        /// <summary>The MAC the programs read for this machine, through the WMI stand-in.</summary>
        internal static string MacDesteEquipamento()
        {
            // The WMI query leaves out Microsoft adapters and root-enumerated devices. The first
            // adapter with a MAC wins, and "" is returned when none has one.
            var busca = new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapter WHERE Manufacturer != 'Microsoft' AND NOT PNPDeviceID LIKE 'ROOT\\\\%'");
            foreach (System.Management.ManagementObject adaptador in busca.Get())
                if (adaptador["MACAddress"] != null)
                    return adaptador["MACAddress"].ToString();
            return "";
        }

        private static void CriaContas()
        {
            // The table is emptied so that codes 1..5 are the only rows.
            Executa("DELETE FROM dbo.tblContaCloud");
            // Odd codes 1, 3 and 5 are "Backup i" of type FTP with an address ending in i. Even
            // codes 2 and 4 are "Arquivo i" of type Dropbox with no address.
            for (int i = 1; i <= 5; i++)
                Executa("INSERT INTO dbo.tblContaCloud (CCl_Codigo, CCl_Identificacao, CCl_Observacao, CCl_EnderecoFTP, CCl_Tipo) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    i, (i % 2 == 1 ? "Backup " : "Arquivo ") + i, "conta " + i, i % 2 == 1 ? "ftp://127.0.0.1/" + i : null, i % 2 == 1 ? "FTP" : "Dropbox");
        }

        [Fact]
        public void PegaDataServidorDevolveADataDoServidor()
        {
            DateTime servidor = FuncoesData.PegaDataServidor(Conexao);
            // The server clock is allowed one minute of difference. The message carries pErro when
            // the read failed.
            Assert.True(Math.Abs((servidor - DateTime.Now).TotalMinutes) < 1, servidor + " / " + FuncoesData.pErro);
        }

        [Fact]
        public void ContasCloudComFiltroEPaginacao()
        {
            CriaContas();
            BLL_Cloud cloud = new BLL_Cloud { pStringConexao = Conexao, pDAL_Cloud = new DAL_Cloud() };
            GrupoBusca[] grupos =
            {
                new GrupoBusca_E(new[] { "CCl_Identificacao" }, new[] { PredicadoDinamico.ModoBusca.Contem }, new[] { PredicadoDinamico.TipoBusca.Texto }, new object[] { "Backup" })
            };
            Func<int[]> codigos = () => cloud.SelecionaDados(grupos, new ENT_Cloud(), typeof(BindingList<ENT_Cloud>)).Cast<ENT_Cloud>().Select(c => c.pCCl_Codigo.Value).ToArray();

            // The Contem filter on "Backup" matches only the odd codes.
            Assert.Equal(new[] { 1, 3, 5 }, codigos().OrderBy(c => c));
            ENT_Cloud primeira = cloud.SelecionaDados(grupos, new ENT_Cloud(), typeof(BindingList<ENT_Cloud>)).Cast<ENT_Cloud>().First(c => c.pCCl_Codigo == 3);
            Assert.Equal(TipoCloud.FTP, primeira.pCCL_Tipo);
            Assert.Equal("ftp://127.0.0.1/3", primeira.pCCl_EnderecoFTP);

            // Paging is set on the DAL, after the unpaged queries above.
            Paginacao paginacao = cloud.pDAL_Cloud.pPaginacao;
            paginacao.UsaPaginacao = true;
            paginacao.TotalRegistrosPorPagina = 2;
            int[] pagina1 = codigos();
            Assert.Equal(2, pagina1.Length);
            // TotalRegistrosRetornados counts every match (3), not just the page's 2. At 2 per
            // page that makes 2 pages, so "next" and "last" both give page 2.
            Assert.Equal(3, paginacao.TotalRegistrosRetornados);
            Assert.Equal(2, cloud.SetaPaginaProxima());
            int[] pagina2 = codigos();
            Assert.Single(pagina2);
            Assert.Equal(new[] { 1, 3, 5 }, pagina1.Concat(pagina2).OrderBy(c => c));
            Assert.Equal(1, cloud.SetaPaginaAnterior());
            // Going back returns the same rows, so the page order is stable between calls.
            Assert.Equal(pagina1, codigos());
            Assert.Equal(2, cloud.SetaUltimaPagina());
            Assert.Equal(pagina2, codigos());
            Assert.Equal(1, cloud.SetaPrimeiraPagina());

            // An empty connection string makes SelecionaDados return null and set pErro instead of
            // throwing.
            BLL_Cloud semConexao = new BLL_Cloud { pStringConexao = "", pDAL_Cloud = new DAL_Cloud() };
            Assert.Null(semConexao.SelecionaDados(grupos, new ENT_Cloud(), typeof(BindingList<ENT_Cloud>)));
            Assert.NotEqual("", semConexao.pErro);
        }

        [Fact]
        public void EditSQLBuscaCampoPelaChave()
        {
            CriaContas();
            EditSQL edit = new EditSQL(Conexao);
            Assert.Equal("Arquivo 2", edit.Busca("CCl_Identificacao", "dbo.tblContaCloud", "CCl_Codigo", "2"));
            // A missing key gives this fixed text. An empty key gives "".
            Assert.Equal("NÃO CADASTRADO(A)", edit.Busca("CCl_Identificacao", "dbo.tblContaCloud", "CCl_Codigo", "99"));
            Assert.Equal("", edit.Busca("CCl_Identificacao", "dbo.tblContaCloud", "CCl_Codigo", ""));
        }

        [Fact]
        public void TransacaoConfirmadaGravaEDesfeitaNao()
        {
            CriaContas();
            // The test relies on Executa joining DbConnectionScope.Current. Only the first scope
            // calls CompletaTransacao, so only its update may stay.
            using (Transacao transacao = new Transacao())
            {
                Executa("UPDATE dbo.tblContaCloud SET CCl_Observacao = @p0 WHERE CCl_Codigo = @p1", "confirmada", 1);
                transacao.CompletaTransacao();
            }
            using (Transacao transacao = new Transacao())
                Executa("UPDATE dbo.tblContaCloud SET CCl_Observacao = @p0 WHERE CCl_Codigo = @p1", "desfeita", 2);

            // Both values are read on a fresh connection after both scopes have ended.
            EditSQL edit = new EditSQL(Conexao);
            Assert.Equal("confirmada", edit.Busca("CCl_Observacao", "dbo.tblContaCloud", "CCl_Codigo", "1"));
            Assert.Equal("conta 2", edit.Busca("CCl_Observacao", "dbo.tblContaCloud", "CCl_Codigo", "2"));
        }
    }
}
