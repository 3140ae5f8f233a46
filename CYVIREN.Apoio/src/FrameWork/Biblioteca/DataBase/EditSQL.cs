using System;
using System.Data.SqlClient;
using System.Text;
using CYVIREN.Apoio;
using CYVIREN.FrameWork.Biblioteca.DataBase;

namespace CYVIREN.FrameWork.Biblioteca.DataBase
{
    /// <summary>
    /// This class looks up data in the database.
    /// </summary>
    public class EditSQL
    {
        private string aStringConexao;

        /// <summary>
        /// Constructor requiring a connection string.
        /// </summary>
        public EditSQL(string _StringConexao)
        {
            // Initialize the object
            aStringConexao = _StringConexao;
        }

        /// <summary>
        /// Função de Busca para trabalhar com dados SQL.
        /// </summary>
		/// <param name="Campo">O campo do banco de dados que retorna os dados do procedimento de busca.</param>
		/// <param name="Tabela">O nome da tabela do banco de dados onde são encontrados os registros.</param>
		/// <param name="Chave">O campo do banco de dados utilizado como chave do procedimento de busca.</param>
		/// <param name="ValorChave">O valor do campo do banco de dados que será utilizado como chave para localizar o registro.</param>
		/// <param name="CriaConexaoPropria">Se True cria uma conexao separada das demais utilizadas. Se False, utiliza uma conexão já existente ou cria uma nova se não existir.</param>
		/// <returns></returns>
        public string Busca(string Campo, string Tabela, string[] Chave, string[] ValorChave, bool CriaConexaoPropria)
        {
            string Vlr = null;

            if (ValorChave.Length == 0 || ValorChave[0].Equals(""))
            {
                return "";
            }

            StringBuilder campos = new StringBuilder();
            campos.Append("SELECT " + Campo + " FROM " + Tabela + " WHERE ");
            for (int x = 0; x < Chave.Length; x++)
            {
                campos.Append(Chave.GetValue(x)?.ToString() + "=@p" + x);
                if (x < Chave.Length - 1)
                {
                    campos.Append(" AND ");
                }
            }

            if (!CriaConexaoPropria)
            {
                SqlConnection oConecta;
                if (DbConnectionScope.Current != null)
                {
                    oConecta = ((SqlConnection)DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, aStringConexao));
                }
                else
                    oConecta = new SqlConnection(aStringConexao);

                using (SqlCommand ocomm = new SqlCommand(campos.ToString(), oConecta))
                {
                    AdicionaParametros(ocomm, Chave, ValorChave);
                    if (oConecta.State == System.Data.ConnectionState.Closed)
                        oConecta.Open();

                    using (var ldr = ocomm.ExecuteReader())
                    {
                        while (ldr.Read())
                        {
                            Vlr = ldr[0].ToString();
                            break;
                        }

                    }
                }

                try
                {
                    if (DbConnectionScope.Current == null)
                    {
                        oConecta.Close();
                        oConecta.Dispose();
                    }
                }
                catch (Exception ex)
                {
                }

                return Vlr;
            }
            else
            {
                using (var oConn = new SqlConnection(aStringConexao))
                {
                    using (var ocomm = new SqlCommand(campos.ToString(), oConn))
                    {
                        AdicionaParametros(ocomm, Chave, ValorChave);
                        if (oConn.State == System.Data.ConnectionState.Closed)
                            oConn.Open();
                        using (var ldr = ocomm.ExecuteReader())
                        {

                            while (ldr.Read())
                            {
                                return (ldr[0].ToString());
                            }
                        }
                    }
                }
            }
            return ("NÃO CADASTRADO(A)");
        }

        private static void AdicionaParametros(SqlCommand comando, string[] Chave, string[] ValorChave)
        {
            for (int x = 0; x < Chave.Length; x++)
            {
                comando.Parameters.AddWithValue("@p" + x, (object)ValorChave[x] ?? DBNull.Value);
            }
        }

        /// <summary>
		/// Função de Busca para trabalhar com dados SQL.
        /// </summary>
        ///	<param name="Campo">O campo do banco de dados que retorna os dados do procedimento de busca.</param>
        ///	<param name="Tabela">O nome da tabela do banco de dados onde são encontrados os registros.</param>
        ///	<param name="Chave">O campo do banco de dados utilizado como chave do procedimento de busca.</param>
		///	<param name="ValorChave">O valor do campo do banco de dados que será utilizado como chave para localizar o registro.</param>
		/// <returns>Retorna o valor do string buscado.</returns>
        public string Busca(string Campo, string Tabela, string[] Chave, string[] ValorChave)
        {
            return Busca(Campo, Tabela, Chave, ValorChave, false);
        }

        /// <summary>
		/// Função de Busca para buscar em um banco de dados SQL usando apenas um valor chave.
        /// </summary>
        ///	<param name="Campo">O campo do banco de dados que retorna os dados do procedimento de busca.</param>
        ///	<param name="Tabela">O nome da tabela do banco de dados onde são encontrados os registros.</param>
        ///	<param name="Chave">O campo do banco de dados utilizado como chave do procedimento de busca.</param>
		///	<param name="ValorChave">O valor do campo do banco de dados que será utilizado como chave para localizar o registro.</param>
		/// <returns>Retorna o valor do string buscado.</returns>
        public string Busca(string Campo, string Tabela, string Chave, string ValorChave)
        {
            string[] dChave = { Chave };
            string[] dVlrChave = { ValorChave };

            return Busca(Campo, Tabela, dChave, dVlrChave);
        }

        public byte[] BuscaArquivo(string Campo, string Tabela, string Chave, string ValorChave)
        {
            string[] dChave = { Chave };
            string[] dVlrChave = { ValorChave };

            return BuscaArquivo(Campo, Tabela, dChave, dVlrChave);
        }

        public byte[] BuscaArquivo(string Campo, string Tabela, string[] Chave, string[] ValorChave)
        {
            byte[] arrBytes = null;

            if (ValorChave.Length == 0 || ValorChave[0].Equals(""))
            {
                return null;
            }

            StringBuilder campos = new StringBuilder();
            campos.Append("SELECT " + Campo + " FROM " + Tabela + " WHERE ");
            for (int x = 0; x < Chave.Length; x++)
            {
                campos.Append(Chave.GetValue(x)?.ToString() + "=@p" + x);
                if (x < Chave.Length - 1)
                {
                    campos.Append(" AND ");
                }
            }

            SqlConnection oConecta;
            if (DbConnectionScope.Current != null)
            {
                oConecta = ((SqlConnection)DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, aStringConexao));
            }
            else
                oConecta = new SqlConnection(aStringConexao);

            using (SqlCommand ocomm = new SqlCommand(campos.ToString(), oConecta))
            {
                AdicionaParametros(ocomm, Chave, ValorChave);
                if (oConecta.State == System.Data.ConnectionState.Closed)
                    oConecta.Open();

                using (var ldr = ocomm.ExecuteReader())
                {
                    while (ldr.Read())
                    {
                        arrBytes = ldr.IsDBNull(0) ? null : (byte[])ldr[0];
                        break;
                    }

                }
            }

            try
            {
                if (DbConnectionScope.Current == null)
                {
                    oConecta.Close();
                    oConecta.Dispose();
                }
            }
            catch (Exception ex)
            {
            }

            return arrBytes;
        }
    }
}
