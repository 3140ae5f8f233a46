/*
 * Reads cloud account rows and turns them into entity objects inside a list type chosen by the
 * caller. Seleciona opens a mapping over either the connection held by the current
 * DbConnectionScope or pStringConexao, projects the account columns, and lets PredicadoDinamico
 * apply the search groups and the shared pPaginacao state. It then copies each row into a new
 * instance of the entity's runtime type by reflection. Failures are not thrown to the caller: the
 * message goes to pErro and the list built so far is returned, so callers must check pErro after
 * every call.
 */
#region

using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Transactions;
using CYVIREN.FrameWork.Biblioteca.DataBase;
using CYVIREN.FrameWork.Biblioteca.Dynamic;
using CYVIREN.FrameWork.Biblioteca.Interfaces;

#endregion

namespace CYVIREN.Assistente.Cloud
{
    public class DAL_Cloud
    {

        #region Propriedades

        private CYVIREN.FrameWork.Biblioteca.DataBase.Paginacao aPaginacao;
        /// <summary>
        /// Created on first read and kept for this object's lifetime, so page changes made through
        /// it carry into the next Seleciona call, which hands it to MontaPredicado.
        /// </summary>
        public virtual Paginacao pPaginacao
        {
            get
            {
                if (aPaginacao == null)
                    aPaginacao = new Paginacao();

                return aPaginacao;
            }
        }

        private string aErro = "";

        private string aStringConexao = "";
        /// <summary>
        /// Neither accessor throws: an empty value is reported through aErro, the getter then
        /// returns an empty string, and the setter keeps the previous string.
        /// </summary>
        internal virtual string pStringConexao
        {
            get
            {
                if (aStringConexao.Equals(""))
                {
                    aErro = "Não existe string de conexão informada.";
                    return "";
                }
                return aStringConexao;
            }
            set
            {
                if (value == "")
                {
                    aErro = "Informe uma string de conexão com o banco de dados.";
                    return;
                }

                aStringConexao = value;
            }
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Rebuilt on every Seleciona call, over either the scoped connection or the connection
        /// string.
        /// </summary>
        private CloudMapping db = null;

        internal virtual string pErro
        {
            get { return aErro; }
            set { aErro = value; }
        }

        /// <summary>
        ///     Método genérico de seleção de dados.
        /// </summary>
        /// <param name="aGruposBusca">Parametros para o filtro de seleção. </param>
        /// <param name="oCloud">Entidade que será utilizada para mapeamento dos campos presentes no filtro.</param>
        /// <param name="TipodaLista">
        ///     Lista que deseja receber os dados. Tipo dessa lista deve ser FastList. Exemplo: new
        ///     FastList(ENT_Cloud).GetType().
        /// </param>
        internal virtual IBindingList Seleciona(GrupoBusca[] aGruposBusca, ENT_Cloud oCloud, Type TipodaLista)
        {
            // Suppress keeps this read out of any ambient transaction the caller may have open.
            using (var oBusiness = new TransactionScope(TransactionScopeOption.Suppress, new TransactionOptions() { IsolationLevel = IsolationLevel.ReadUncommitted }))
            {
                var oRetorno = Activator.CreateInstance(TipodaLista);

                try
                {
                    aErro = "";

                    if (oCloud == null)
                        throw new Exception("Parâmetro <oCloud> não pode ser vazio.");

                    if (TipodaLista == null)
                        throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");

                    if (aGruposBusca == null)
                        throw new Exception("Parâmetro <aGrupoBusca> não pode ser vazio.");

                    //Cria a conexão com o banco
                    if (DbConnectionScope.Current != null)
                        db = new CloudMapping(DbConnectionScope.Current.GetOpenConnection(SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new CloudMapping(pStringConexao);

                    // The pStringConexao getter records a missing string in aErro instead of
                    // throwing, so this check turns that into an exception before any query runs.
                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    // The anonymous projection fixes the property names the loop below reads by
                    // reflection, so renaming a column here means changing the matching
                    // GetProperty strings.
                    var aQuery = db.tblContaClouds.Select(contacloud =>
                                                                 new
                                                                 {
                                                                     contacloud.CCl_Codigo,
                                                                     contacloud.CCl_Identificacao,
                                                                     contacloud.CCl_Observacao,
                                                                     contacloud.CCl_ArquivoToken,
                                                                     contacloud.CCl_EnderecoFTP,
                                                                     contacloud.CCl_UsuarioFTP,
                                                                     contacloud.CCl_SenhaFTP,
                                                                     contacloud.CCl_Tipo
                                                                 });

                    //Chama o retorno do predicado ( uma lista dinâmica conforme o tipo do retorno do select). 
                    var predicado = PredicadoDinamico.MontaPredicado(oCloud, aQuery, aGruposBusca, pPaginacao);

                    if (!PredicadoDinamico.pErro.Equals(""))
                        throw new Exception(PredicadoDinamico.pErro);

                    // predicado holds items of the anonymous projected type, so each column is
                    // read by name through reflection rather than through typed members.
                    foreach (var item in predicado)
                    {
                        // Instantiating oCloud's runtime type means a caller passing a subclass of
                        // ENT_Cloud gets items of that subclass, and that type needs a public
                        // parameterless constructor.
                        var oItem = Activator.CreateInstance(oCloud.GetType());

                        ((ENT_Cloud)oItem).pCCl_Codigo = (int)item.GetType().GetProperty("CCl_Codigo").GetValue(item, null);
                        ((ENT_Cloud)oItem).pCCl_Identificacao = (string)item.GetType().GetProperty("CCl_Identificacao").GetValue(item, null);
                        ((ENT_Cloud)oItem).pCCl_Observacao = (string)item.GetType().GetProperty("CCl_Observacao").GetValue(item, null); 
                        // Nullable columns are copied only when non-null, leaving the entity's
                        // default otherwise, and the token arrives as a LINQ Binary that is turned
                        // into a byte array.
                        if (item.GetType().GetProperty("CCl_ArquivoToken").GetValue(item, null) != null)
                            ((ENT_Cloud)oItem).pCCl_ArquivoToken = ((System.Data.Linq.Binary)item.GetType().GetProperty("CCl_ArquivoToken").GetValue(item, null)).ToArray();
                        if (item.GetType().GetProperty("CCl_EnderecoFTP").GetValue(item, null) != null)
                            ((ENT_Cloud)oItem).pCCl_EnderecoFTP = (string)item.GetType().GetProperty("CCl_EnderecoFTP").GetValue(item, null); 
                        if (item.GetType().GetProperty("CCl_UsuarioFTP").GetValue(item, null) != null)
                            ((ENT_Cloud)oItem).pCCl_UsuarioFTP = (string)item.GetType().GetProperty("CCl_UsuarioFTP").GetValue(item, null); 
                        if (item.GetType().GetProperty("CCl_SenhaFTP").GetValue(item, null) != null)
                            ((ENT_Cloud)oItem).pCCl_SenhaFTP = (string)item.GetType().GetProperty("CCl_SenhaFTP").GetValue(item, null); 
                        // The type column holds text parsed against TipoCloud, e.g. "FTP" becomes
                        // TipoCloud.FTP; a string that names no member makes Enum.Parse throw, and
                        // the loop ends through the catch.
                        if (item.GetType().GetProperty("CCl_Tipo").GetValue(item, null) != null)
                            ((ENT_Cloud)oItem).pCCL_Tipo = (TipoCloud) Enum.Parse(typeof(TipoCloud), (string)item.GetType().GetProperty("CCl_Tipo").GetValue(item, null)); 

                        // Add is invoked by name, so TipodaLista must expose a public Add method
                        // that accepts the entity.
                        TipodaLista.InvokeMember("Add", BindingFlags.InvokeMethod, null, oRetorno,
                            new[] { oItem });
                    }
                }
                catch (Exception ex)
                {
                    // Rows added before the failure stay in oRetorno and are still returned below.
                    aErro = ex.Message;
                }

                // The requested list type must implement IBindingList or this cast fails.
                return (IBindingList)oRetorno;
            }
        }

        #endregion
    }
}
