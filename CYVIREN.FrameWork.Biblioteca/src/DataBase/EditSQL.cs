/*
 * Looks up a single value in a SQL Server table by one or more key columns and returns it as text
 * or bytes. Both lookups build a SELECT whose WHERE clause ANDs each key column against a numbered
 * parameter, fill those parameters from the key values, and read only the first row. When a
 * DbConnectionScope is current on the thread, they borrow its open connection for this connection
 * string and leave that connection for the scope to dispose. Otherwise they open a connection of
 * their own and dispose it when done.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace CYVIREN.FrameWork.Biblioteca.DataBase
{
    public class EditSQL
    {
        private string aStringConexao;

        public EditSQL(string _StringConexao)
        {
            aStringConexao = _StringConexao;
        }

        /// <summary>
        /// Returns the first column of the first matching row as text. It returns an empty string
        /// when there are no key values or the first one is empty, and a fixed not-found text when
        /// no row matches. Setting CriaConexaoPropria always uses a new connection, bypassing any
        /// current scope.
        /// </summary>
        public string Busca(string Campo, string Tabela, string[] Chave, string[] ValorChave, bool CriaConexaoPropria)
        {
            if ((ValorChave.Length == 0) || (ValorChave[0].Equals("")))
                return "";

            StringBuilder Sql = new StringBuilder();

            // For key columns {"A","B"} this yields "WHERE A=@p0 AND B=@p1". The field, table and
            // key names are copied into the text exactly as given.
            Sql.Append("SELECT " + Campo + " FROM " + Tabela + " WHERE ");

            for (int i = 0; i < Chave.Length; i++)
            {
                Sql.Append(Chave.GetValue(i) + "=@p" + i);
                if (i < Chave.Length - 1)
                {
                    Sql.Append(" AND ");
                }
            }

            if (!CriaConexaoPropria)
            {
                SqlConnection Conexao = (DbConnectionScope.Current != null) ?
                (SqlConnection)DbConnectionScope.Current.GetOpenConnection(
                System.Data.SqlClient.SqlClientFactory.Instance, aStringConexao) :
                    new SqlConnection(aStringConexao);

                // Disposes the connection only when it was created here. A scope-owned connection
                // gets a null placeholder instead, so the using block leaves it open.
                using (SqlConnection ConexaoPropria = (DbConnectionScope.Current == null) ? Conexao : null)
                using (SqlCommand Cmd = new SqlCommand(Sql.ToString(), Conexao))
                {
                    AdicionaParametros(Cmd, ValorChave, Chave.Length);
                    if (Conexao.State == ConnectionState.Closed)
                        Conexao.Open();

                    using (SqlDataReader TempReader = Cmd.ExecuteReader())
                    {
                        while (TempReader.Read())
                        {
                            // The loop returns on the first row, so further rows are never read.
                            return TempReader[0].ToString();
                        }
                    }
                }
            }
            else
            {
                using (SqlConnection Conexao = new SqlConnection(aStringConexao))
                {
                    using (SqlCommand Cmd = new SqlCommand(Sql.ToString(), Conexao))
                    {
                        AdicionaParametros(Cmd, ValorChave, Chave.Length);
                        if (Conexao.State == ConnectionState.Closed)
                            Conexao.Open();

                        using (SqlDataReader TempReader = Cmd.ExecuteReader())
                        {
                            while (TempReader.Read())
                            {
                                return TempReader[0].ToString();
                            }
                        }
                    }
                }
            }
            return "NÃO CADASTRADO(A)";
        }

        public string Busca(string Campo, string Tabela, string[] Chave, string[] ValorChave)
        {
            return Busca(Campo, Tabela, Chave, ValorChave, false);
        }

        public string Busca(string Campo, string Tabela, string Chave, string ValorChave)
        {
            string[] tchave = new string[1] { Chave };
            string[] tvalorchave = new string[1] { ValorChave };
            return Busca(Campo, Tabela, tchave, tvalorchave);
        }

        public byte[] BuscaArquivo(string Campo, string Tabela, string Chave, string ValorChave)
        {
            string[] tchave = new string[1] { Chave };
            string[] tvalorchave = new string[1] { ValorChave };
            return BuscaArquivo(Campo, Tabela, tchave, tvalorchave);
        }

        /// <summary>
        /// Returns the first column of the first matching row as bytes. Returns null for an empty
        /// first key value, when no row matches or when the column holds a database null.
        /// </summary>
        public byte[] BuscaArquivo(string Campo, string Tabela, string[] Chave, string[] ValorChave)
        {
            if ((ValorChave.Length == 0) || (ValorChave[0].Equals("")))
                return null;

            StringBuilder Sql = new StringBuilder();

            Sql.Append("SELECT " + Campo + " FROM " + Tabela + " WHERE ");

            for (int i = 0; i < Chave.Length; i++)
            {
                Sql.Append(Chave.GetValue(i) + "=@p" + i);
                if (i < Chave.Length - 1)
                {
                    Sql.Append(" AND ");
                }
            }

            SqlConnection Conexao = (DbConnectionScope.Current != null) ?

            (SqlConnection)DbConnectionScope.Current.GetOpenConnection(
            System.Data.SqlClient.SqlClientFactory.Instance, aStringConexao) :
                new SqlConnection(aStringConexao);

            using (SqlConnection ConexaoPropria = (DbConnectionScope.Current == null) ? Conexao : null)
            using (SqlCommand Cmd = new SqlCommand(Sql.ToString(), Conexao))
            {
                AdicionaParametros(Cmd, ValorChave, Chave.Length);
                if (Conexao.State == ConnectionState.Closed)
                    Conexao.Open();

                using (SqlDataReader TempReader = Cmd.ExecuteReader())
                {
                    while (TempReader.Read())
                    {
                        // A database null gives null. Any other value is cast to byte[], so the
                        // column must hold binary data.
                        return TempReader.IsDBNull(0) ? null : (byte[])TempReader[0];
                    }
                }
            }

            return null;
        }

        private static void AdicionaParametros(SqlCommand Cmd, string[] ValorChave, int Quantidade)
        {
            for (int i = 0; i < Quantidade; i++)
            {
                Cmd.Parameters.AddWithValue("@p" + i, ValorParametro(ValorChave[i]));
            }
        }

        /// <summary>
        /// Turns a SQL-style literal into a plain value. Null becomes DBNull, and a trimmed value
        /// wrapped in single quotes, optionally prefixed with N, loses its quotes and has doubled
        /// quotes undone. For example, "N'a''b'" drops the N to give "'a''b'", loses its outer
        /// quotes to give "a''b", and ends as "a'b". Any other input, such as " 42 ", is returned
        /// untrimmed, exactly as given.
        /// </summary>
        private static object ValorParametro(string Valor)
        {
            if (Valor == null)
                return DBNull.Value;

            string Texto = Valor.Trim();
            if (Texto.StartsWith("N'", StringComparison.OrdinalIgnoreCase))
                Texto = Texto.Substring(1);

            if (Texto.Length >= 2 && Texto[0] == '\'' && Texto[Texto.Length - 1] == '\'')
                return Texto.Substring(1, Texto.Length - 2).Replace("''", "'");

            return Valor;
        }
    }
}
