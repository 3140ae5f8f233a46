using System;
using System.ComponentModel;
using System.Data.SqlClient;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Acesso aos dados do Assistente. Os métodos não lançam exceções: devolvem false e deixam o
    /// motivo em Erro.
    /// </summary>
    public class DAL
    {
        #region Variáveis Locais...
        private string aErro = "";
        private int? aEnd_CodigoCliente = null;
        #endregion

        #region Propriedades
        /// <summary>
        /// Informes do equipamento: o serviço os carrega e o plug-in os recebe pela fila e os lista.
        /// </summary>
        public static BindingList<ENT_Informes> ListaInformes = new BindingList<ENT_Informes>();

        /// <summary>
        /// Erro do último método chamado ("" quando não houve).
        /// </summary>
        public string Erro
        {
            get { return aErro; }
        }

        /// <summary>
        /// Endereço (End_Codigo) do cliente do equipamento, achado por SelecionaCodigoCliente; nulo
        /// quando não foi achado.
        /// </summary>
        public int? End_CodigoCliente
        {
            get { return aEnd_CodigoCliente; }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// String de conexão do App.config do Assistente.
        /// </summary>
        private static string StringConexao()
        {
            CYVIREN.FrameWork.Biblioteca.Criptografia.Criptografia oCriptografia = new CYVIREN.FrameWork.Biblioteca.Criptografia.Criptografia();
            oCriptografia.pCaminhoAppConfig = Biblioteca.ProgramFilesx86() + "\\CYVIREN Brasil\\CYVIREN Assistente\\App.config";
            return oCriptografia.PegaChaveApp("ConnectionString");
        }

        /// <summary>
        /// Acha o endereço do cliente: pela identificação do cliente (CPF/CNPJ) e o complemento (o
        /// número do endereço entre os do cliente), como o App.config os guarda, ou, com
        /// Equ_Codigo, pelo endereço do equipamento.
        /// </summary>
        public bool SelecionaCodigoCliente(string Identificacao, int? Complemento, int? Equ_Codigo)
        {
            try
            {
                aErro = "";
                aEnd_CodigoCliente = null;

                using (SqlConnection oConexao = new SqlConnection(StringConexao()))
                using (SqlCommand oComando = new SqlCommand())
                {
                    oComando.Connection = oConexao;
                    if (Equ_Codigo.HasValue)
                    {
                        oComando.CommandText = "SELECT End_Codigo FROM dbo.tblEquipamento WHERE Equ_Codigo = @Equ_Codigo";
                        oComando.Parameters.AddWithValue("@Equ_Codigo", Equ_Codigo.Value);
                    }
                    else
                    {
                        oComando.CommandText = "SELECT ce.End_Codigo FROM dbo.tblCliente c INNER JOIN dbo.tblCliente_Endereco ce ON ce.Pes_Codigo = c.Pes_Codigo " +
                                               "WHERE c.Pes_CPFCNPJ = @Identificacao AND ce.ClE_Complemento = @Complemento";
                        oComando.Parameters.AddWithValue("@Identificacao", (object)Identificacao ?? DBNull.Value);
                        oComando.Parameters.AddWithValue("@Complemento", (object)Complemento ?? DBNull.Value);
                    }

                    oConexao.Open();
                    object oRetorno = oComando.ExecuteScalar();
                    if (oRetorno != null && oRetorno != DBNull.Value)
                        aEnd_CodigoCliente = Convert.ToInt32(oRetorno);
                }

                return true;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return false;
            }
        }
        #endregion
    }
}
