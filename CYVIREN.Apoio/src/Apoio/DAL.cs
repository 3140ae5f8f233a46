using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Acesso aos dados do Assistente. Os métodos não lançam exceções: devolvem false e deixam o
    /// motivo em Erro.
    /// </summary>
    public class DAL
    {
        #region Variáveis Locais...
        /// <summary>
        /// Each public method resets this to "" on entry, so it only describes the last call.
        /// </summary>
        private string aErro = "";
        private int? aEnd_CodigoCliente = null;
        private int? aEqu_Codigo = null;
        private string aEqu_IDTeamViewer = "";
        private string aEqu_IDAnyDesk = "";
        /// <summary>
        /// The tag starts as null, not "" like the IDs: null means the equipment has no tag.
        /// </summary>
        private string aEqu_TAG = null;
        private int aPortaServicoSocket = 0;
        private string aEnderecoServicoSocket = "";
        private string aEnderecoServicoSocketInterno = "";
        /// <summary>
        /// The timers stay null until SelecionaTimers reads a row.
        /// </summary>
        private int? aTMonitoramento = null;
        private int? aTSocketKeepAlive = null;
        private int? aTAcoes = null;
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

        /// <summary>
        /// Código do equipamento (tblEquipamento), achado por SelecionaCodigoEquipamento ou criado por
        /// Inventario_GravaDados; nulo enquanto não foi identificado. Os demais métodos trabalham
        /// sobre ele.
        /// </summary>
        public int? Equ_Codigo
        {
            get { return aEqu_Codigo; }
        }

        /// <summary>
        /// ID do TeamViewer do equipamento, gravado pelo inventário.
        /// </summary>
        public string Equ_IDTeamViewer
        {
            get { return aEqu_IDTeamViewer; }
            set { aEqu_IDTeamViewer = value; }
        }

        /// <summary>
        /// ID do AnyDesk do equipamento, gravado pelo inventário.
        /// </summary>
        public string Equ_IDAnyDesk
        {
            get { return aEqu_IDAnyDesk; }
            set { aEqu_IDAnyDesk = value; }
        }

        /// <summary>
        /// Etiqueta de patrimônio do equipamento como está no banco; nula quando não tem.
        /// </summary>
        public string Equ_TAG
        {
            get { return aEqu_TAG; }
        }

        /// <summary>
        /// Porta do serviço de socket (do App.config).
        /// </summary>
        public int PortaServicoSocket
        {
            get { return aPortaServicoSocket; }
            set { aPortaServicoSocket = value; }
        }

        /// <summary>
        /// Endereço externo do servidor de socket (do App.config).
        /// </summary>
        public string EnderecoServicoSocket
        {
            get { return aEnderecoServicoSocket; }
            set { aEnderecoServicoSocket = value; }
        }

        /// <summary>
        /// Nome na rede interna do servidor de socket (do App.config).
        /// </summary>
        public string EnderecoServicoSocketInterno
        {
            get { return aEnderecoServicoSocketInterno; }
            set { aEnderecoServicoSocketInterno = value; }
        }

        /// <summary>
        /// Intervalo do monitoramento em milissegundos (SelecionaTimers).
        /// </summary>
        public int? TMonitoramento
        {
            get { return aTMonitoramento; }
        }

        /// <summary>
        /// Intervalo da verificação do socket em milissegundos (SelecionaTimers).
        /// </summary>
        public int? TSocketKeepAlive
        {
            get { return aTSocketKeepAlive; }
        }

        /// <summary>
        /// Intervalo da busca de ações programadas em milissegundos (SelecionaTimers).
        /// </summary>
        public int? TAcoes
        {
            get { return aTAcoes; }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// String de conexão do App.config do Assistente.
        /// </summary>
        private static string StringConexao()
        {
            CYVIREN.FrameWork.Biblioteca.Criptografia.Criptografia oCriptografia = new CYVIREN.FrameWork.Biblioteca.Criptografia.Criptografia();
            // The path is rebuilt on every call, so each query reads the connection string again
            // through Criptografia.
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
                // Results are cleared first, so a call that fails or finds nothing never leaves a
                // previous value behind.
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
                        // A null Complemento or Identificacao becomes NULL, and "= NULL" matches
                        // no row.
                        oComando.Parameters.AddWithValue("@Identificacao", (object)Identificacao ?? DBNull.Value);
                        oComando.Parameters.AddWithValue("@Complemento", (object)Complemento ?? DBNull.Value);
                    }

                    oConexao.Open();
                    object oRetorno = oComando.ExecuteScalar();
                    // No row, or a NULL End_Codigo, leaves End_CodigoCliente null while still
                    // returning true. False means only that an exception occurred. When several
                    // rows match, only the first is used.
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

        /// <summary>
        /// Acha o equipamento pelos endereços físicos (MAC) das interfaces de rede desta máquina:
        /// preenche Equ_Codigo e Equ_TAG (nulos quando nenhum equipamento tem um desses MAC).
        /// </summary>
        public bool SelecionaCodigoEquipamento(List<DadosRede> Rede)
        {
            try
            {
                // Equ_Codigo and Equ_TAG are cleared first, so a failed lookup leaves both null.
                aErro = "";
                aEqu_Codigo = null;
                aEqu_TAG = null;

                // Empty and repeated MACs are dropped. With none left, the method returns true
                // without querying and Equ_Codigo stays null.
                List<string> MACs = Rede == null ? new List<string>() : Rede.Where(r => !string.IsNullOrEmpty(r.MAC)).Select(r => r.MAC).Distinct().ToList();
                if (MACs.Count == 0)
                    return true;

                using (SqlConnection oConexao = new SqlConnection(StringConexao()))
                using (SqlCommand oComando = new SqlCommand())
                {
                    oComando.Connection = oConexao;
                    // The parameters must be added before CommandText is built, because the IN
                    // list is read back from the Parameters collection.
                    for (int i = 0; i < MACs.Count; i++)
                        oComando.Parameters.AddWithValue("@MAC" + i, MACs[i]);
                    // The IN list holds only the generated parameter names, never the MAC text.
                    // For example, three MACs give "@MAC0, @MAC1, @MAC2". When several equipments
                    // share a listed MAC, the lowest Equ_Codigo wins.
                    oComando.CommandText = "SELECT TOP 1 e.Equ_Codigo, e.Equ_TAG FROM dbo.tblEquipamento e INNER JOIN dbo.tblEquipamento_Rede r ON r.Equ_Codigo = e.Equ_Codigo " +
                                           "WHERE r.EqR_MAC IN (" + string.Join(", ", oComando.Parameters.Cast<SqlParameter>().Select(p => p.ParameterName)) + ") ORDER BY e.Equ_Codigo";

                    oConexao.Open();
                    LeEquipamento(oComando);
                }

                return true;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Acha, entre os equipamentos do endereço do cliente, o de mesmo service tag ou, sem ele, o de
        /// mesmo nome na rede: preenche Equ_Codigo e Equ_TAG (nulos quando não há).
        /// </summary>
        public bool SelecionaCodigoEquipamento(int End_Codigo, string ServiceTAG, string HostName)
        {
            try
            {
                aErro = "";
                aEqu_Codigo = null;
                aEqu_TAG = null;

                using (SqlConnection oConexao = new SqlConnection(StringConexao()))
                using (SqlCommand oComando = new SqlCommand())
                {
                    oComando.Connection = oConexao;
                    // A service tag match sorts before a name match, and Equ_Codigo breaks ties.
                    oComando.CommandText = "SELECT TOP 1 Equ_Codigo, Equ_TAG FROM dbo.tblEquipamento WHERE End_Codigo = @End_Codigo AND (Equ_ServiceTAG = @ServiceTAG OR Equ_Nome = @HostName) " +
                                           "ORDER BY CASE WHEN Equ_ServiceTAG = @ServiceTAG THEN 0 ELSE 1 END, Equ_Codigo";
                    oComando.Parameters.AddWithValue("@End_Codigo", End_Codigo);
                    // An empty tag or name becomes NULL, and "= NULL" is never true. An empty
                    // value therefore never matches equipments that also have an empty one.
                    oComando.Parameters.AddWithValue("@ServiceTAG", string.IsNullOrEmpty(ServiceTAG) ? (object)DBNull.Value : ServiceTAG);
                    oComando.Parameters.AddWithValue("@HostName", string.IsNullOrEmpty(HostName) ? (object)DBNull.Value : HostName);

                    oConexao.Open();
                    LeEquipamento(oComando);
                }

                return true;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Lê Equ_Codigo e Equ_TAG da primeira linha do comando.
        /// </summary>
        private void LeEquipamento(SqlCommand oComando)
        {
            using (SqlDataReader oLeitor = oComando.ExecuteReader())
            {
                if (oLeitor.Read())
                {
                    aEqu_Codigo = oLeitor.GetInt32(0);
                    // A NULL tag is kept as null, not "".
                    aEqu_TAG = oLeitor.IsDBNull(1) ? null : oLeitor.GetString(1);
                }
            }
        }

        /// <summary>
        /// Carrega em ListaInformes os informes do equipamento: todos (Visualizado nulo) ou os ainda
        /// não mostrados ("N"), que ficam então marcados como mostrados.
        /// </summary>
        public bool SelecionaInformes(int Equ_Codigo, string Visualizado)
        {
            try
            {
                aErro = "";

                using (SqlConnection oConexao = new SqlConnection(StringConexao()))
                using (SqlCommand oComando = new SqlCommand())
                {
                    oComando.Connection = oConexao;
                    // ORDER BY Inf_Codigo makes the last row read the highest code. For example,
                    // reading 7, 9 and 12 marks codes up to 12.
                    oComando.CommandText = "SELECT Inf_Codigo, Inf_MensagemCompleta FROM dbo.tblInformes WHERE Equ_Codigo = @Equ_Codigo" +
                                           (Visualizado == null ? "" : " AND Inf_Visualizado = @Visualizado") + " ORDER BY Inf_Codigo";
                    oComando.Parameters.AddWithValue("@Equ_Codigo", Equ_Codigo);
                    if (Visualizado != null)
                        oComando.Parameters.AddWithValue("@Visualizado", Visualizado);

                    oConexao.Open();
                    // Only rows up to the last code read are marked. A notice inserted after the
                    // SELECT has a higher code and stays unmarked until the next call.
                    int UltimoInforme = 0;
                    using (SqlDataReader oLeitor = oComando.ExecuteReader())
                    {
                        while (oLeitor.Read())
                        {
                            UltimoInforme = oLeitor.GetInt32(0);
                            // ListaInformes is static and shared by every instance. It is only
                            // appended to here and never cleared, so repeated calls add the same
                            // notices again when Visualizado is null.
                            ListaInformes.Add(new ENT_Informes { pInf_MensagemCompleta = oLeitor.GetString(1) });
                        }
                    }

                    // Only the "N" filter marks rows as shown. With no rows read, UltimoInforme
                    // stays 0 and no UPDATE is run.
                    if (Visualizado == "N" && UltimoInforme > 0)
                    {
                        // The same command is reused, so @Equ_Codigo and @Visualizado are still in
                        // its Parameters collection. Only @UltimoInforme is added.
                        oComando.CommandText = "UPDATE dbo.tblInformes SET Inf_Visualizado = 'S' WHERE Equ_Codigo = @Equ_Codigo AND Inf_Visualizado = @Visualizado AND Inf_Codigo <= @UltimoInforme";
                        oComando.Parameters.AddWithValue("@UltimoInforme", UltimoInforme);
                        oComando.ExecuteNonQuery();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Lê os intervalos dos timers do serviço (TMonitoramento, TSocketKeepAlive, TAcoes).
        /// </summary>
        public void SelecionaTimers(string StringConexao)
        {
            try
            {
                aErro = "";

                // The StringConexao parameter hides the static method of the same name, so here
                // the connection string comes from the caller. The same applies in every method
                // that takes this parameter.
                using (SqlConnection oConexao = new SqlConnection(StringConexao))
                using (SqlCommand oComando = new SqlCommand("SELECT TOP 1 Tim_Monitoramento, Tim_SocketKeepAlive, Tim_Acoes FROM dbo.tblAssistente_Timers ORDER BY Tim_Codigo", oConexao))
                {
                    oConexao.Open();
                    using (SqlDataReader oLeitor = oComando.ExecuteReader())
                    {
                        if (oLeitor.Read())
                        {
                            // A NULL column throws on GetInt32. Values already assigned keep their
                            // new contents and the rest keep their old ones, with the message left
                            // in Erro. When the table has no rows, all three stay as they were.
                            aTMonitoramento = oLeitor.GetInt32(0);
                            aTSocketKeepAlive = oLeitor.GetInt32(1);
                            aTAcoes = oLeitor.GetInt32(2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
            }
        }

        /// <summary>
        /// Registra que o equipamento respondeu agora e devolve se ele deve manter uma conexão de
        /// socket (false também em erro).
        /// </summary>
        public bool ExecutaMonitoramento(string StringConexao)
        {
            try
            {
                aErro = "";

                using (SqlConnection oConexao = new SqlConnection(StringConexao))
                using (SqlCommand oComando = new SqlCommand())
                {
                    oComando.Connection = oConexao;
                    // The UPDATE returns no result set, so ExecuteScalar receives the first column
                    // of the SELECT. With Equ_Codigo null, both statements match no row and the
                    // method returns false.
                    oComando.CommandText = "UPDATE dbo.tblEquipamento SET Equ_DataMonitoramento = GETDATE() WHERE Equ_Codigo = @Equ_Codigo; " +
                                           "SELECT Equ_ConectarSocket FROM dbo.tblEquipamento WHERE Equ_Codigo = @Equ_Codigo";
                    oComando.Parameters.AddWithValue("@Equ_Codigo", (object)aEqu_Codigo ?? DBNull.Value);

                    oConexao.Open();
                    object oRetorno = oComando.ExecuteScalar();
                    // Only the exact text "S" means connect. NULL, a missing row or any other
                    // value gives false.
                    return oRetorno != null && oRetorno != DBNull.Value && oRetorno.ToString() == "S";
                }
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Grava se o equipamento está conectado ao servidor de socket.
        /// </summary>
        public void AtualizaSocket(int Equ_Codigo, bool Conectado, string StringConexao)
        {
            // Conectado is stored as "S" or "N".
            ExecutaComando(StringConexao, "UPDATE dbo.tblEquipamento SET Equ_SocketConectado = @Conectado WHERE Equ_Codigo = @Equ_Codigo",
                           "@Conectado", Conectado ? "S" : "N", "@Equ_Codigo", Equ_Codigo);
        }

        /// <summary>
        /// Ações programadas para o equipamento e ainda não executadas, com a conta de nuvem (ou FTP)
        /// de onde vem o arquivo da ação; nulo em erro.
        /// </summary>
        public DataTable SelecionaAcoesProgramadas()
        {
            // LEFT JOIN: when the action has no cloud account, the cc columns come back as DBNull.
            // RTRIM removes trailing spaces from CCl_Tipo.
            return SelecionaTabela("SELECT ea.EqA_Codigo, a.Aco_Descricao, a.Aco_ComandoExecutar, a.Aco_ParametrosComando, a.Aco_ArquivoSuplementarPatchCompleta, " +
                                   "a.Aco_ArquivoSuplementarDiretorioExecucao, a.Aco_ExecutaComoServico, a.Aco_RetornaResultado, ea.EqA_DiretorioGerarArquivoRetorno, " +
                                   "ea.EqA_UsuarioAcao, ea.EqA_SenhaAcao, cc.CCl_ArquivoToken, ea.EqA_SobreporDownload, cc.CCl_EnderecoFTP, cc.CCl_UsuarioFTP, cc.CCl_SenhaFTP, " +
                                   "RTRIM(cc.CCl_Tipo) AS CCl_Tipo " +
                                   "FROM dbo.tblEquipamento_Acao ea INNER JOIN dbo.tblAcao a ON a.Aco_Codigo = ea.Aco_Codigo " +
                                   "LEFT JOIN dbo.tblContaCloud cc ON cc.CCl_Codigo = a.CCl_Codigo " +
                                   "WHERE ea.Equ_Codigo = @Equ_Codigo AND ea.EqA_DataExecucao IS NULL ORDER BY ea.EqA_Codigo");
        }

        /// <summary>
        /// Marca a ação programada como executada agora, com o arquivo do resultado.
        /// </summary>
        public void AcoesProgamadasGravaResultado(int EqA_Codigo, string ArquivoRetorno)
        {
            // The connection string is read from App.config here, unlike AtualizaSocket, which
            // takes it from the caller.
            ExecutaComando(StringConexao(), "UPDATE dbo.tblEquipamento_Acao SET EqA_DataExecucao = GETDATE(), EqA_ArquivoRetorno = @ArquivoRetorno WHERE EqA_Codigo = @EqA_Codigo",
                           "@ArquivoRetorno", ArquivoRetorno, "@EqA_Codigo", EqA_Codigo);
        }

        /// <summary>
        /// VPNs que o equipamento monitora (VPN_ID, VPN_Descricao, VPN_Endereco); nulo em erro.
        /// </summary>
        public DataTable SelecionaVPN_Monitoradas()
        {
            return SelecionaTabela("SELECT VPN_ID, VPN_Descricao, VPN_Endereco FROM dbo.tblVPN_Monitorada WHERE Equ_Codigo = @Equ_Codigo ORDER BY VPN_ID");
        }

        /// <summary>
        /// Registra que a VPN respondeu agora.
        /// </summary>
        public void VPNMonitoradasGravaResultado(int VPN_ID)
        {
            ExecutaComando(StringConexao(), "UPDATE dbo.tblVPN_Monitorada SET VPN_DataUltimaResposta = GETDATE() WHERE VPN_ID = @VPN_ID", "@VPN_ID", VPN_ID);
        }

        /// <summary>
        /// Executa um comando com os parâmetros dados em pares (nome, valor; nulo vira NULL); o erro
        /// fica em Erro.
        /// </summary>
        private void ExecutaComando(string StringConexao, string Comando, params object[] Parametros)
        {
            try
            {
                aErro = "";

                using (SqlConnection oConexao = new SqlConnection(StringConexao))
                using (SqlCommand oComando = new SqlCommand(Comando, oConexao))
                {
                    // Parametros must alternate name and value. An odd count throws on i + 1, and
                    // that is reported only through Erro.
                    for (int i = 0; i < Parametros.Length; i += 2)
                        oComando.Parameters.AddWithValue((string)Parametros[i], Parametros[i + 1] ?? DBNull.Value);

                    oConexao.Open();
                    oComando.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
            }
        }

        /// <summary>
        /// Linhas de uma consulta do equipamento (@Equ_Codigo); nulo em erro.
        /// </summary>
        private DataTable SelecionaTabela(string Consulta)
        {
            try
            {
                aErro = "";

                using (SqlConnection oConexao = new SqlConnection(StringConexao()))
                using (SqlDataAdapter oAdaptador = new SqlDataAdapter(Consulta, oConexao))
                {
                    // Every query passed here must use @Equ_Codigo. With no equipment identified
                    // it is NULL, so the result is an empty table, not null.
                    oAdaptador.SelectCommand.Parameters.AddWithValue("@Equ_Codigo", (object)aEqu_Codigo ?? DBNull.Value);
                    DataTable oTabela = new DataTable();
                    // Fill opens and closes the connection itself, which is why there is no Open
                    // here.
                    oAdaptador.Fill(oTabela);
                    return oTabela;
                }
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Grava as execuções de backup lidas dos logs para o equipamento (tudo ou nada).
        /// </summary>
        public bool GravaLogBackup(BindingList<ENT_Backup_Log> Logs, string StringConexao)
        {
            try
            {
                aErro = "";
                // Precondition: without an identified equipment, nothing is written.
                if (aEqu_Codigo == null)
                {
                    aErro = "Equipamento não identificado.";
                    return false;
                }

                using (SqlConnection oConexao = new SqlConnection(StringConexao))
                {
                    oConexao.Open();
                    using (SqlTransaction oTransacao = oConexao.BeginTransaction())
                    {
                        // Any failed INSERT throws before Commit, and the uncommitted transaction
                        // is rolled back when it is disposed, so no log of the batch is kept. An
                        // empty list commits nothing and returns true.
                        foreach (ENT_Backup_Log Log in Logs)
                        {
                            using (SqlCommand oComando = new SqlCommand("INSERT INTO dbo.tblEquipamento_Backup_Log (Equ_Codigo, EBL_NomeTarefa, EBL_DataExecucao, EBL_TempoDecorrido, " +
                                                                        "EBL_NumeroArquivosCopiados, EBL_NumeroArquivosErro, EBL_ArquivoRetorno) VALUES (@Equ_Codigo, @EBL_NomeTarefa, " +
                                                                        "@EBL_DataExecucao, @EBL_TempoDecorrido, @EBL_NumeroArquivosCopiados, @EBL_NumeroArquivosErro, @EBL_ArquivoRetorno)", oConexao, oTransacao))
                            {
                                oComando.Parameters.AddWithValue("@Equ_Codigo", aEqu_Codigo.Value);
                                oComando.Parameters.AddWithValue("@EBL_NomeTarefa", (object)Log.pEBL_NomeTarefa ?? DBNull.Value);
                                oComando.Parameters.AddWithValue("@EBL_DataExecucao", Log.pEBL_DataExecucao);
                                // Only whole seconds are stored. For example, 90.7 s becomes 90.
                                oComando.Parameters.AddWithValue("@EBL_TempoDecorrido", (int)Log.pEBL_TempoDecorrido.TotalSeconds);
                                oComando.Parameters.AddWithValue("@EBL_NumeroArquivosCopiados", Log.pEBL_NumeroArquivosCopiados);
                                oComando.Parameters.AddWithValue("@EBL_NumeroArquivosErro", Log.pEBL_NumeroArquivosErro);
                                oComando.Parameters.AddWithValue("@EBL_ArquivoRetorno", (object)Log.pEBL_ArquivoRetorno ?? DBNull.Value);
                                oComando.ExecuteNonQuery();
                            }
                        }
                        oTransacao.Commit();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Partes do inventário configuradas para o equipamento; nulo quando ele não tem configuração
        /// (ou em erro, com Erro).
        /// </summary>
        public Nullable<Inventariado> SelecionaDadosInventario()
        {
            try
            {
                aErro = "";

                using (SqlConnection oConexao = new SqlConnection(StringConexao()))
                using (SqlCommand oComando = new SqlCommand("SELECT EqO_Inicializacao, EqO_Compartilhamentos, EqO_Mapeamento, EqO_Firewall, EqO_AntiVirus, EqO_AntiSpyware, EqO_Software, " +
                                                            "EqO_Impressoras, EqO_Discos, EqO_LogEventos, EqO_Email, EqO_WindowsUpdate FROM dbo.tblEquipamento_OpcoesInventario WHERE Equ_Codigo = @Equ_Codigo", oConexao))
                {
                    oComando.Parameters.AddWithValue("@Equ_Codigo", (object)aEqu_Codigo ?? DBNull.Value);

                    oConexao.Open();
                    using (SqlDataReader oLeitor = oComando.ExecuteReader())
                    {
                        // A missing configuration row returns null with Erro left as "". An error
                        // also returns null but sets Erro, and this is how callers tell the two
                        // apart.
                        if (!oLeitor.Read())
                            return null;

                        // Only "S" gives true. A NULL column throws on GetString, so the whole
                        // method returns null with the message in Erro.
                        Func<int, bool> S = i => oLeitor.GetString(i) == "S";
                        Inventariado oInventariado = new Inventariado();
                        oInventariado.InvantarioInicializacao = S(0);
                        oInventariado.InventarioCompartilhamentos = S(1);
                        oInventariado.InvantarioMapeamento = S(2);
                        oInventariado.InventarioFirewall = S(3);
                        oInventariado.InventarioAntiVirus = S(4);
                        oInventariado.InventarioAntiSpyware = S(5);
                        oInventariado.InvantarioSoftware = S(6);
                        oInventariado.InventarioImpressoras = S(7);
                        oInventariado.InventarioDiscos = S(8);
                        oInventariado.InventarioLogEventos = S(9);
                        oInventariado.InventarioEmail = S(10);
                        oInventariado.InventarioWindowsUpdate = S(11);
                        return oInventariado;
                    }
                }
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Grava o inventário: cria o equipamento no endereço do cliente (End_CodigoCliente) quando
        /// Equ_Codigo é nulo, atualiza seus dados e troca as interfaces de rede e os itens de cada
        /// lista coletada (uma lista nula não foi coletada e fica como estava).
        /// </summary>
        public bool Inventario_GravaDados(DadosEquipamento Equipamento, DadosSistema Sistema, List<DadosRede> Rede, List<DadosInicializacao> Inicializacao, List<DadosCompartilhamento> Compartilhamentos, List<DadosSeguranca> Seguranca, List<DadosDisco> Discos, List<DadosSoftware> Softwares, List<DadosLogEventos> LogEventos, List<DadosStatusHardware> StatusHardware, List<DadosWindowsUpdate> WindowsUpdate)
        {
            try
            {
                aErro = "";
                // Precondition: an equipment that is already identified, or a client address to
                // create one in.
                if (aEqu_Codigo == null && aEnd_CodigoCliente == null)
                {
                    aErro = "Cliente do equipamento não identificado.";
                    return false;
                }

                using (SqlConnection oConexao = new SqlConnection(StringConexao()))
                {
                    oConexao.Open();
                    using (SqlTransaction oTransacao = oConexao.BeginTransaction())
                    {
                        int Codigo;
                        string Gravacao;
                        if (aEqu_Codigo == null)
                        {
                            // The new code is one more than the highest code already in the table,
                            // or 1 when the table is empty. For example, a highest Equ_Codigo of
                            // 41 gives 42. It is read inside the same transaction as the INSERT
                            // that uses it.
                            using (SqlCommand oComando = new SqlCommand("SELECT ISNULL(MAX(Equ_Codigo), 0) + 1 FROM dbo.tblEquipamento", oConexao, oTransacao))
                                Codigo = Convert.ToInt32(oComando.ExecuteScalar());
                            Gravacao = "INSERT INTO dbo.tblEquipamento (Equ_Codigo, End_Codigo, Equ_Nome, Equ_ServiceTAG, Equ_TAG, Equ_Fabricante, Equ_Modelo, Equ_Processador, Equ_MemoriaMB, " +
                                       "Equ_VersaoAssistente, Equ_SO, Equ_OSArquitetura, Equ_Usuario, Equ_IDTeamViewer, Equ_IDAnyDesk, Equ_DataInventario) VALUES (@Equ_Codigo, @End_Codigo, " +
                                       "@Equ_Nome, @Equ_ServiceTAG, @Equ_TAG, @Equ_Fabricante, @Equ_Modelo, @Equ_Processador, @Equ_MemoriaMB, @Equ_VersaoAssistente, @Equ_SO, @Equ_OSArquitetura, " +
                                       "@Equ_Usuario, @Equ_IDTeamViewer, @Equ_IDAnyDesk, GETDATE())";
                        }
                        else
                        {
                            Codigo = aEqu_Codigo.Value;
                            // ISNULL(@Equ_TAG, Equ_TAG) keeps the stored tag when the inventory
                            // brings none, so a null tag never erases the one in the database.
                            Gravacao = "UPDATE dbo.tblEquipamento SET Equ_Nome = @Equ_Nome, Equ_ServiceTAG = @Equ_ServiceTAG, Equ_TAG = ISNULL(@Equ_TAG, Equ_TAG), " +
                                       "Equ_Fabricante = @Equ_Fabricante, Equ_Modelo = @Equ_Modelo, Equ_Processador = @Equ_Processador, Equ_MemoriaMB = @Equ_MemoriaMB, " +
                                       "Equ_VersaoAssistente = @Equ_VersaoAssistente, Equ_SO = @Equ_SO, Equ_OSArquitetura = @Equ_OSArquitetura, Equ_Usuario = @Equ_Usuario, " +
                                       "Equ_IDTeamViewer = @Equ_IDTeamViewer, Equ_IDAnyDesk = @Equ_IDAnyDesk, Equ_DataInventario = GETDATE() WHERE Equ_Codigo = @Equ_Codigo";
                        }

                        using (SqlCommand oComando = new SqlCommand(Gravacao, oConexao, oTransacao))
                        {
                            oComando.Parameters.AddWithValue("@Equ_Codigo", Codigo);
                            // Only the INSERT has @End_Codigo, so updating never moves an
                            // equipment to another address.
                            if (aEqu_Codigo == null)
                                oComando.Parameters.AddWithValue("@End_Codigo", aEnd_CodigoCliente.Value);
                            // A missing host name is stored as "", not NULL.
                            oComando.Parameters.AddWithValue("@Equ_Nome", Sistema.HostName ?? "");
                            oComando.Parameters.AddWithValue("@Equ_ServiceTAG", (object)Equipamento.ServiceTAG ?? DBNull.Value);
                            oComando.Parameters.AddWithValue("@Equ_TAG", (object)Equipamento.Equ_TAG ?? DBNull.Value);
                            oComando.Parameters.AddWithValue("@Equ_Fabricante", (object)Equipamento.Fabricante ?? DBNull.Value);
                            oComando.Parameters.AddWithValue("@Equ_Modelo", (object)Equipamento.Modelo ?? DBNull.Value);
                            oComando.Parameters.AddWithValue("@Equ_Processador", (object)Equipamento.Processador ?? DBNull.Value);
                            // The memory is stored as an int in MB.
                            oComando.Parameters.AddWithValue("@Equ_MemoriaMB", (int)Equipamento.MemoriaMB);
                            oComando.Parameters.AddWithValue("@Equ_VersaoAssistente", (object)Equipamento.VersaoAssistente ?? DBNull.Value);
                            oComando.Parameters.AddWithValue("@Equ_SO", (object)Sistema.SO ?? DBNull.Value);
                            oComando.Parameters.AddWithValue("@Equ_OSArquitetura", (object)Sistema.OSArquitetura ?? DBNull.Value);
                            oComando.Parameters.AddWithValue("@Equ_Usuario", (object)Sistema.Usuario ?? DBNull.Value);
                            oComando.Parameters.AddWithValue("@Equ_IDTeamViewer", (object)aEqu_IDTeamViewer ?? DBNull.Value);
                            oComando.Parameters.AddWithValue("@Equ_IDAnyDesk", (object)aEqu_IDAnyDesk ?? DBNull.Value);
                            oComando.ExecuteNonQuery();
                        }

                        // Null means the interfaces were not collected and are left as they are.
                        // An empty list deletes them all. SelecionaCodigoEquipamento(List) looks
                        // equipments up by these rows.
                        if (Rede != null)
                        {
                            using (SqlCommand oComando = new SqlCommand("DELETE FROM dbo.tblEquipamento_Rede WHERE Equ_Codigo = @Equ_Codigo", oConexao, oTransacao))
                            {
                                oComando.Parameters.AddWithValue("@Equ_Codigo", Codigo);
                                oComando.ExecuteNonQuery();
                            }
                            foreach (DadosRede Interface in Rede)
                            {
                                using (SqlCommand oComando = new SqlCommand("INSERT INTO dbo.tblEquipamento_Rede (Equ_Codigo, EqR_Descricao, EqR_MAC, EqR_IP, EqR_Atividade) " +
                                                                            "VALUES (@Equ_Codigo, @EqR_Descricao, @EqR_MAC, @EqR_IP, @EqR_Atividade)", oConexao, oTransacao))
                                {
                                    oComando.Parameters.AddWithValue("@Equ_Codigo", Codigo);
                                    oComando.Parameters.AddWithValue("@EqR_Descricao", (object)Interface.Descricao ?? DBNull.Value);
                                    oComando.Parameters.AddWithValue("@EqR_MAC", (object)Interface.MAC ?? DBNull.Value);
                                    oComando.Parameters.AddWithValue("@EqR_IP", (object)Interface.IP ?? DBNull.Value);
                                    oComando.Parameters.AddWithValue("@EqR_Atividade", Interface.Atividade ? "S" : "N");
                                    oComando.ExecuteNonQuery();
                                }
                            }
                        }

                        // Each entry becomes { item, description }, where the description joins
                        // its fields with "; " and null fields come out empty. For example,
                        // Comando "app.exe -q" and Local "Run" give "app.exe -q; Run".
                        GravaItensInventario(oTransacao, Codigo, "Inicializacao", Inicializacao == null ? null : Inicializacao.Select(i => new[] { i.Nome, string.Join("; ", i.Comando, i.Local) }));
                        GravaItensInventario(oTransacao, Codigo, "Compartilhamento", Compartilhamentos == null ? null : Compartilhamentos.Select(c => new[] { c.Nome, string.Join("; ", c.Caminho, c.Descricao) }));
                        GravaItensInventario(oTransacao, Codigo, "Seguranca", Seguranca == null ? null : Seguranca.Select(s => new[] { s.ProvedorSeguranca, string.Join("; ", s.DisplayName, s.Habilitado ? "Habilitado" : "Desabilitado", s.Atualizado ? "Atualizado" : "Desatualizado") }));
                        // For example, TamanhoMB 512000 and LivreMB 1024 give "...; 512000 MB;
                        // 1024 MB livres".
                        GravaItensInventario(oTransacao, Codigo, "Disco", Discos == null ? null : Discos.Select(d => new[] { d.Unidade, string.Join("; ", d.Tipo, d.SistemaArquivos, d.TamanhoMB + " MB", d.LivreMB + " MB livres") }));
                        GravaItensInventario(oTransacao, Codigo, "Software", Softwares == null ? null : Softwares.Select(s => new[] { s.Nome, string.Join("; ", s.Fabricante, s.Versao, s.ComandoDesinstalacao) }));
                        GravaItensInventario(oTransacao, Codigo, "LogEventos", LogEventos == null ? null : LogEventos.Select(l => new[] { l.Origem, string.Join("; ", l.Log, l.Tipo, l.Data.ToString("yyyy-MM-dd HH:mm:ss"), l.Mensagem) }));
                        GravaItensInventario(oTransacao, Codigo, "StatusHardware", StatusHardware == null ? null : StatusHardware.Select(h => new[] { h.Componente, h.Status }));
                        GravaItensInventario(oTransacao, Codigo, "WindowsUpdate", WindowsUpdate == null ? null : WindowsUpdate.Select(w => new[] { w.Descricao, w.Valor }));

                        oTransacao.Commit();
                        // Equ_Codigo is set only after Commit. A failure rolls everything back and
                        // leaves it null, so a retry goes down the INSERT path again.
                        aEqu_Codigo = Codigo;
                        // This mirrors the ISNULL in the UPDATE: the cached tag changes only when
                        // a new one was written.
                        if (Equipamento.Equ_TAG != null)
                            aEqu_TAG = Equipamento.Equ_TAG;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Grava no equipamento Equ_Codigo as partes do inventário que o plug-in coleta na sessão do
        /// usuário (categorias Mapeamento, Impressora e Email); uma lista nula não é tocada.
        /// </summary>
        public bool Inventario_GravaDadosUsuario(int Equ_Codigo, List<DadosMapeamento> Mapeamentos, List<DadosImpressora> Impressoras, List<DadosEmail> Emails)
        {
            try
            {
                aErro = "";
                using (SqlConnection oConexao = new SqlConnection(StringConexao()))
                {
                    oConexao.Open();
                    using (SqlTransaction oTransacao = oConexao.BeginTransaction())
                    {
                        // Equ_Codigo comes from the caller, not from the identified equipment
                        // field, and this code does not check that it exists.
                        GravaItensInventario(oTransacao, Equ_Codigo, "Mapeamento", Mapeamentos == null ? null : Mapeamentos.Select(m => new[] { m.Unidade, string.Join("; ", m.Caminho, m.Usuario) }));
                        // The default printer gets "; Padrão" after its port. Other printers store
                        // only the port.
                        GravaItensInventario(oTransacao, Equ_Codigo, "Impressora", Impressoras == null ? null : Impressoras.Select(i => new[] { i.Nome, i.Padrao ? i.Porta + "; Padrão" : i.Porta }));
                        GravaItensInventario(oTransacao, Equ_Codigo, "Email", Emails == null ? null : Emails.Select(e => new[] { e.Conta, string.Join("; ", e.Email, e.Servidores) }));
                        oTransacao.Commit();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Troca os itens de uma categoria do inventário do equipamento ({ item, descrição }); nada
        /// quando a lista não foi coletada (nula).
        /// </summary>
        private static void GravaItensInventario(SqlTransaction oTransacao, int Equ_Codigo, string Categoria, IEnumerable<string[]> Itens)
        {
            if (Itens == null)
                return;

            // Each category is replaced as a whole: delete, then insert. An empty list clears the
            // category, while a null list (checked above) leaves it untouched.
            using (SqlCommand oComando = new SqlCommand("DELETE FROM dbo.tblEquipamento_Inventario WHERE Equ_Codigo = @Equ_Codigo AND EqI_Categoria = @EqI_Categoria", oTransacao.Connection, oTransacao))
            {
                oComando.Parameters.AddWithValue("@Equ_Codigo", Equ_Codigo);
                oComando.Parameters.AddWithValue("@EqI_Categoria", Categoria);
                oComando.ExecuteNonQuery();
            }
            // Itens is the lazy Select from the caller, so each projection runs here, inside the
            // transaction. An exception in it propagates, the transaction is never committed, and
            // the category is not written.
            foreach (string[] Item in Itens)
            {
                using (SqlCommand oComando = new SqlCommand("INSERT INTO dbo.tblEquipamento_Inventario (Equ_Codigo, EqI_Categoria, EqI_Item, EqI_Descricao) " +
                                                            "VALUES (@Equ_Codigo, @EqI_Categoria, @EqI_Item, @EqI_Descricao)", oTransacao.Connection, oTransacao))
                {
                    oComando.Parameters.AddWithValue("@Equ_Codigo", Equ_Codigo);
                    oComando.Parameters.AddWithValue("@EqI_Categoria", Categoria);
                    // Every item must have at least two entries, and a null in either is written
                    // as NULL.
                    oComando.Parameters.AddWithValue("@EqI_Item", (object)Item[0] ?? DBNull.Value);
                    oComando.Parameters.AddWithValue("@EqI_Descricao", (object)Item[1] ?? DBNull.Value);
                    oComando.ExecuteNonQuery();
                }
            }
        }
        #endregion
    }
}
