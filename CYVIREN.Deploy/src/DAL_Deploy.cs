/*
 * Reads deployment records from a database and returns them as binding lists of entity objects, in
 * a list type the caller chooses. The records are installations, the packages linked to an
 * installation, repositories and packages. Every select method follows the same path: suppress any
 * ambient transaction, create the empty list, clear the error text, build the DeployMapping
 * context, project the needed columns, let PredicadoDinamico.MontaPredicado apply the search
 * object, search groups and paging, then copy each row into a new entity and add it by reflection.
 * Failures are not thrown; their message is kept in pErro and the list built so far is returned,
 * so callers must check pErro after each call.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Linq.Expressions;
using CYVIREN.FrameWork.Biblioteca.Dynamic;
using CYVIREN.FrameWork.Biblioteca.DataBase;
using System.Reflection;
using System.Transactions;

namespace CYVIREN.Deploy
{
    /// <summary>
    /// Holds per-instance state (context, error text, connection string, paging) that every select
    /// reads or overwrites, so concurrent calls on one instance would share and clobber these
    /// fields.
    /// </summary>
    public class DAL_Deploy
    {
        /// <summary>
        /// Objeto de Conexão com o banco
        /// </summary>
        private DeployMapping db = null;
        
        /// <summary>
        /// Erro registrado para o objeto
        /// </summary>
        private String aErro = "";

        /// <summary>
        /// String conexão registrada para o objeto
        /// </summary>
        private String aStringConexao = "";

        /// <summary>
        /// Parametros de Paginação
        /// </summary>
        private Paginacao aPaginacao = null;
        
        /// <summary>
        /// Construtor
        /// </summary>
        public DAL_Deploy() { }

        /// <summary>
        /// Parametros de Paginação
        /// </summary>
        public virtual Paginacao pPaginacao 
        { 
            get 
            {
                // Created on first access and then reused, so paging values a caller sets through
                // pPaginacao apply to every later select on this instance until changed.
                if (aPaginacao == null) aPaginacao = new Paginacao();
                return aPaginacao;
            } 
        }
        
        /// <summary>
        /// Propriedade de Erro
        /// </summary>
        internal virtual String pErro 
        { 
            // Each select resets this to empty at its start, so after a call it holds only that
            // call's failure message, or empty on success.
            get { return aErro; } 
            set { aErro = value; } 
        }

        /// <summary>
        /// Propriedade String da Conexão
        /// </summary>
        internal virtual String pStringConexao 
        { 
            get 
            {
                // Empty is both the initial state and the "not configured" state, because the
                // setter refuses to store an empty string.
                if (aStringConexao.Equals(""))
                {
                    // Reading the property records the error as a side effect instead of throwing;
                    // the selects rely on this by checking aErro right after the context is built.
                    aErro = "Não existe string de conexão informada.";
                    return "";
                }
                else 
                    return aStringConexao;
            } 
            set 
            {
                // An empty value keeps any previously stored string and only records the error; a
                // non-empty value is stored but does not clear an earlier error.
                if (value == "") { aErro = "Informe uma string de conexão com o banco de dados."; }
                else
                    aStringConexao = value;
            } 
        }

        #region Persiste Instalacao

        /// <summary>
        /// Seleciona as instalacoes cadastradas de acordo com o objeto passado
        /// </summary>
        /// <param name="aGruposBusca">Array com os grupos de busca desejado</param>
        /// <param name="oInstalacao">Obejto de Instalacao e de Busca</param>
        /// <param name="TipodaLista">Tipo da Lista a Retornar (deverá ser com o objeto BindingList)</param>
        /// <returns>BindingList do Tipo Informado</returns>
        internal virtual System.ComponentModel.IBindingList Instalacao_Seleciona(GrupoBusca[] aGruposBusca, ENT_Instalacao oInstalacao, System.Type TipodaLista) 
        {
            System.ComponentModel.IBindingList vLst;
            var tx_Opt = new TransactionOptions();
            tx_Opt.IsolationLevel = IsolationLevel.ReadUncommitted;
            
            // Suppress makes the query run outside any transaction the caller has open, so it
            // neither joins that transaction nor depends on its commit or rollback.
            using (var scope = new TransactionScope(TransactionScopeOption.Suppress, tx_Opt))
            {
                // The list is created before the try block, so a type without a public
                // parameterless constructor, or one that is not an IBindingList, raises its
                // exception to the caller instead of being stored in aErro.
                vLst = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);
                try
                {
                    // Cleared first so the check after the context is built sees only errors
                    // raised during this call, such as a missing connection string.
                    aErro = "";
                    // These checks throw into the local catch, so the caller gets the still-empty
                    // list back and the message in pErro.
                    if (oInstalacao == null) throw new Exception("Parâmetro <oInstalacao> não pode ser vazio.");
                    if (TipodaLista == null) throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");
                    if (aGruposBusca == null) throw new Exception("Parâmetro <aGrupoBusca> não pode ser vazio.");

                    // When a DbConnectionScope is active, the context uses the open SQL Server
                    // connection that scope supplies for this connection string, so several calls
                    // inside the scope can share it; otherwise the context receives the connection
                    // string itself.
                    if (DbConnectionScope.Current != null)
                        db = new DeployMapping(DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new DeployMapping(pStringConexao);

                    // Reading pStringConexao above sets aErro when no string was configured; this
                    // turns that flag into an exception so no query is attempted.
                    if (!aErro.Equals("")) throw new Exception(aErro);

                    // The projection is only a query definition and runs when the foreach below
                    // enumerates the result of MontaPredicado. The member names chosen here are
                    // exactly the names the loop later reads by reflection.
                    var query =
                    from instalacao in db.tblDeploy_Instalacaos
                    select new
                    {
                        Ins_ID = instalacao.Ins_ID,
                        Ins_Descricao = instalacao.Ins_Descricao,
                        deployinstalacao_repositorio = instalacao.tblDeploy_Repositorio
                    };
                    // The result is read as plain objects, which is why each row's fields are
                    // fetched by property name instead of typed access.
                    var qtbl = PredicadoDinamico.MontaPredicado((Object)oInstalacao, query, aGruposBusca, pPaginacao);
                    // PredicadoDinamico reports problems through its own static pErro instead of
                    // throwing, so the text is checked immediately after the call and rethrown
                    // into this method's catch.
                    if (!PredicadoDinamico.pErro.Equals("")) throw new Exception(PredicadoDinamico.pErro);
                    foreach (var tbl in qtbl)
                    {
                        
                        // The new entity takes the runtime type of the search object, so a caller
                        // passing a subclass gets that subclass back; that type needs a
                        // parameterless constructor.
                        ENT_Instalacao oIns = (ENT_Instalacao)Activator.CreateInstance(oInstalacao.GetType());
                        // Each property name string must match the projection above; renaming one
                        // side without the other throws at runtime and the message lands in aErro.
                        // The (int) unboxing also throws when the value is null.
                        oIns.pIns_ID = (int)tbl.GetType().GetProperty("Ins_ID").GetValue(tbl, null);
                        oIns.pIns_Descricao = (String)tbl.GetType().GetProperty("Ins_Descricao").GetValue(tbl, null);
                        Object vRep = tbl.GetType().GetProperty("deployinstalacao_repositorio").GetValue(tbl, null);
                        // An installation whose repository navigation is null keeps whatever
                        // pRepositorio a newly created entity starts with.
                        if (vRep != null)
                        {
                            Object oRep = null;
                            // The repository entity copies the runtime type of the search object's
                            // repository when one is given, otherwise it is a plain
                            // ENT_Repositorio; either way it must cast to ENT_Repositorio for the
                            // assignments below.
                            if (oInstalacao.pRepositorio != null)
                                oRep = Activator.CreateInstance(oInstalacao.pRepositorio.GetType());
                            else
                                oRep = new ENT_Repositorio();
                            ((ENT_Repositorio)oRep).pRep_ID = (int)vRep.GetType().GetProperty("Rep_ID").GetValue(vRep, null);
                            ((ENT_Repositorio)oRep).pRep_Descricao = (String)vRep.GetType().GetProperty("Rep_Descricao").GetValue(vRep, null);
                            ((ENT_Repositorio)oRep).pEnd_Codigo = (int)vRep.GetType().GetProperty("End_Codigo").GetValue(vRep, null);
                            ((ENT_Repositorio)oRep).pDiretorioPacotesMSI = (String)vRep.GetType().GetProperty("DiretorioPacotesMSI").GetValue(vRep, null);
                            ((ENT_Repositorio)oRep).pDiretorioLogErrosPacotesMSI = (String)vRep.GetType().GetProperty("DiretorioLogErrosPacotesMSI").GetValue(vRep, null);
                            ((ENT_Instalacao)oIns).pRepositorio = (ENT_Repositorio)oRep;
                        }
                        // Add is invoked by name, so TipodaLista must expose a public Add method
                        // that accepts the entity; rows added before a later failure stay in the
                        // returned list.
                        TipodaLista.InvokeMember("Add", BindingFlags.InvokeMethod, null, vLst, new object[] { oIns });
                    }
                }
                catch (Exception ex)
                {
                    // Validation, mapping, cast and database errors all end the loop here; the
                    // message is kept and the partly filled list is still returned.
                    aErro = ex.Message;
                }
                return vLst;
            }            
        }

        /// <summary>
        /// Seleciona as instalacoes cadastradas de acordo com o objeto passado
        /// </summary>
        /// <param name="aGruposBusca">Array com os grupos de busca desejado</param>
        /// <param name="oPacote">Obejto de Pacote e de Busca</param>
        /// <param name="TipodaLista">Tipo da Lista a Retornar (deverá ser com o objeto BindingList)</param>
        /// <returns>BindingList do Tipo Informado</returns>
        internal virtual System.ComponentModel.IBindingList Instalacao_Pacote_Seleciona(GrupoBusca[] aGruposBusca, ENT_Pacote oPacote, System.Type TipodaLista) 
        {
            System.ComponentModel.IBindingList vLst;
            var tx_Opt = new TransactionOptions();
            tx_Opt.IsolationLevel = IsolationLevel.ReadUncommitted;

            using (var scope = new TransactionScope(TransactionScopeOption.Suppress, tx_Opt))
            {
                vLst = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);
                try
                {
                    aErro = "";
                    if (oPacote == null) throw new Exception("Parâmetro <oPacote> não pode ser vazio.");
                    if (TipodaLista == null) throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");
                    if (aGruposBusca == null) throw new Exception("Parâmetro <aGrupoBusca> não pode ser vazio.");

                    if (DbConnectionScope.Current != null)
                        db = new DeployMapping(DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new DeployMapping(pStringConexao);

                    if (!aErro.Equals("")) throw new Exception(aErro);

                    // Rows come from the installation–package link table, so each result is a
                    // package as attached to one installation, carrying the link's Ordem and the
                    // package's cloud account through navigation properties.
                    var query =
                    from instalacao in db.tblDeploy_Instalacao_Pacotes
                    select new
                    {
                        Ins_ID = instalacao.Ins_ID,
                        Pac_ID = instalacao.tblDeploy_Pacote.Pac_ID,
                        Ordem = instalacao.Ordem,
                        Pac_Nome = instalacao.tblDeploy_Pacote.Pac_Nome,
                        Pac_NomeMsi = instalacao.tblDeploy_Pacote.Pac_NomeMsi,
                        Pac_ParametrosMsi = instalacao.tblDeploy_Pacote.Pac_ParametrosMsi,
                        Pac_GeraLogSomenteErros = instalacao.tblDeploy_Pacote.Pac_GeraLogSomenteErros,
                        Pac_GeraNomeArquivoLogComHostName = instalacao.tblDeploy_Pacote.Pac_GeraNomeArquivoLogComHostName,
                        Pac_NomeArquivoLogInstalacao = instalacao.tblDeploy_Pacote.Pac_NomeArquivoLogInstalacao,
                        Pac_PrecisaInteracaoUsuario = instalacao.tblDeploy_Pacote.Pac_PrecisaInteracaoUsuario,
                        Pac_Quiet = instalacao.tblDeploy_Pacote.Pac_Quiet,
                        Pac_TipoInterface = instalacao.tblDeploy_Pacote.Pac_TipoInterface,
                        Pac_TipoReinicializacao = instalacao.tblDeploy_Pacote.Pac_TipoReinicializacao,
                        Pac_Versao = instalacao.tblDeploy_Pacote.Pac_Versao,
                        Pac_ArquivoSuplementarPatchCompleta = instalacao.tblDeploy_Pacote.Pac_ArquivoSuplementarPatchCompleta,
                        CCl_Codigo = instalacao.tblDeploy_Pacote.CCl_Codigo,
                        contacloud = instalacao.tblDeploy_Pacote.tblContaCloud
                    };
                    // The package object acts as the search object here, so its filled properties
                    // drive the filter applied over this link-table projection.
                    var qtbl = PredicadoDinamico.MontaPredicado((Object)oPacote, query, aGruposBusca, pPaginacao);
                    if (!PredicadoDinamico.pErro.Equals("")) throw new Exception(PredicadoDinamico.pErro);
                    foreach (var tbl in qtbl)
                    {

                        ENT_Pacote oPac = (ENT_Pacote)Activator.CreateInstance(oPacote.GetType());
                        oPac.pPac_ID = (int)tbl.GetType().GetProperty("Pac_ID").GetValue(tbl, null);
                        // Ordem is unboxed as a nullable int, so a link row with no order yields
                        // null instead of failing.
                        oPac.pOrdem = (int?)tbl.GetType().GetProperty("Ordem").GetValue(tbl, null);
                        oPac.pPac_Nome = (String)tbl.GetType().GetProperty("Pac_Nome").GetValue(tbl, null);
                        oPac.pPac_Versao = (String)tbl.GetType().GetProperty("Pac_Versao").GetValue(tbl, null);
                        oPac.pPac_NomeMsi = (String)tbl.GetType().GetProperty("Pac_NomeMsi").GetValue(tbl, null);
                        oPac.pPac_ParametrosMsi = (String)tbl.GetType().GetProperty("Pac_ParametrosMsi").GetValue(tbl, null);
                        // Flags are stored as text: only exactly "S" gives true. "N", lowercase
                        // "s", any other text or null give false, since Convert.ToString turns
                        // null into an empty string.
                        oPac.pPac_PrecisaInteracaoUsuario = (Convert.ToString(tbl.GetType().GetProperty("Pac_PrecisaInteracaoUsuario").GetValue(tbl, null)) == "S" ? true : false);
                        // A new parameter object replaces whatever the newly created entity held,
                        // before its fields are filled.
                        oPac.pPac_ParametrosInstalacao = new ENT_Pacote_Parametros();
                        oPac.pPac_ParametrosInstalacao.pGeraLogSomenteErros = (Convert.ToString(tbl.GetType().GetProperty("Pac_GeraLogSomenteErros").GetValue(tbl, null)) == "S" ? true : false);
                        oPac.pPac_ParametrosInstalacao.pGeraNomeArquivoLogComHostName = (Convert.ToString(tbl.GetType().GetProperty("Pac_GeraNomeArquivoLogComHostName").GetValue(tbl, null)) == "S" ? true : false);
                        // Convert.ToString yields an empty string when the log file name column is
                        // null; Pacote_Seleciona uses a direct cast there and keeps null, so the
                        // two methods differ for that case.
                        oPac.pPac_ParametrosInstalacao.pNomeArquivoLogInstalacao = Convert.ToString(tbl.GetType().GetProperty("Pac_NomeArquivoLogInstalacao").GetValue(tbl, null));
                        oPac.pPac_ParametrosInstalacao.pQuiet = (Convert.ToString(tbl.GetType().GetProperty("Pac_Quiet").GetValue(tbl, null)) == "S" ? true : false);
                        // Unboxing to the enum works only when the boxed column value has the
                        // enum's underlying type. A stored 2 becomes the member with value 2, and
                        // no check is made that such a member is defined.
                        oPac.pPac_ParametrosInstalacao.pTipoInterface = (ENT_Pacote_Parametros.TipoInterfaceIsuario)tbl.GetType().GetProperty("Pac_TipoInterface").GetValue(tbl, null);
                        oPac.pPac_ParametrosInstalacao.pTipoReinicializacao = (ENT_Pacote_Parametros.TipoReinicializacao)tbl.GetType().GetProperty("Pac_TipoReinicializacao").GetValue(tbl, null);
                        // The supplementary file name is copied only when present, so a null
                        // column leaves the entity's own default.
                        if (tbl.GetType().GetProperty("Pac_ArquivoSuplementarPatchCompleta").GetValue(tbl, null) != null)
                            oPac.pPac_ArquivoSuplementarPatchCompleta = (String)tbl.GetType().GetProperty("Pac_ArquivoSuplementarPatchCompleta").GetValue(tbl, null);
                        // Cloud data is filled only when the package has an account code; the
                        // values are written through pCloud, which must already hold an object on
                        // a newly created ENT_Pacote.
                        if (tbl.GetType().GetProperty("CCl_Codigo").GetValue(tbl, null) != null)
                        {
                            oPac.pCloud.pCCl_Codigo = (int)tbl.GetType().GetProperty("CCl_Codigo").GetValue(tbl, null);
                            Object vCloud = tbl.GetType().GetProperty("contacloud").GetValue(tbl, null);
                            // The code can be present while the navigation returns no account row;
                            // then only pCCl_Codigo is set on the cloud object.
                            if (vCloud != null)
                            {
                                oPac.pCloud.pCCl_Identificacao = (String)vCloud.GetType().GetProperty("CCl_Identificacao").GetValue(vCloud, null);
                                oPac.pCloud.pCCl_Observacao = (String)vCloud.GetType().GetProperty("CCl_Observacao").GetValue(vCloud, null);
                                if (vCloud.GetType().GetProperty("CCl_ArquivoToken").GetValue(vCloud, null) != null)
                                    oPac.pCloud.pCCl_ArquivoToken = ((System.Data.Linq.Binary)vCloud.GetType().GetProperty("CCl_ArquivoToken").GetValue(vCloud, null)).ToArray();
                                if (vCloud.GetType().GetProperty("CCl_EnderecoFTP").GetValue(vCloud, null) != null)
                                    oPac.pCloud.pCCl_EnderecoFTP = (String)vCloud.GetType().GetProperty("CCl_EnderecoFTP").GetValue(vCloud, null);
                                if (vCloud.GetType().GetProperty("CCl_UsuarioFTP").GetValue(vCloud, null) != null)
                                    oPac.pCloud.pCCl_UsuarioFTP = (String)vCloud.GetType().GetProperty("CCl_UsuarioFTP").GetValue(vCloud, null);
                                if (vCloud.GetType().GetProperty("CCl_SenhaFTP").GetValue(vCloud, null) != null)
                                    oPac.pCloud.pCCl_SenhaFTP = (String)vCloud.GetType().GetProperty("CCl_SenhaFTP").GetValue(vCloud, null);
                                if (vCloud.GetType().GetProperty("CCl_Tipo").GetValue(vCloud, null) != null)
                                    oPac.pCloud.pCCL_Tipo = (CYVIREN.Assistente.Cloud.TipoCloud)Enum.Parse(typeof(CYVIREN.Assistente.Cloud.TipoCloud), (String)vCloud.GetType().GetProperty("CCl_Tipo").GetValue(vCloud, null));
                            }
                        }
                        TipodaLista.InvokeMember("Add", BindingFlags.InvokeMethod, null, vLst, new object[] { oPac });
                    }
                }
                catch (Exception ex)
                {
                    // As in the other selects, the message is kept and the packages mapped before
                    // the failure are returned.
                    aErro = ex.Message;
                }
                return vLst;
            }
        }

        #endregion Persiste Instalacao

        #region Persiste Repositorio

        /// <summary>
        /// Seleciona os repositorios cadastrados de acordo com o objeto passado
        /// </summary>
        /// <param name="aGruposBusca">Array com os grupos de busca desejado</param>
        /// <param name="oRepositorio">Obejto de repositorio e de Busca</param>
        /// <param name="TipodaLista">Tipo da Lista a Retornar (deverá ser com o objeto BindingList)</param>
        /// <returns>BindingList do Tipo Informado</returns>
        internal virtual System.ComponentModel.IBindingList Repositorio_Seleciona(GrupoBusca[] aGruposBusca, ENT_Repositorio oRepositorio, System.Type TipodaLista) 
        {
            System.ComponentModel.IBindingList vLst;
            var tx_Opt = new TransactionOptions();
            tx_Opt.IsolationLevel = IsolationLevel.ReadUncommitted;

            using (var scope = new TransactionScope(TransactionScopeOption.Suppress, tx_Opt))
            {
                vLst = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);
                try
                {
                    aErro = "";
                    if (oRepositorio == null) throw new Exception("Parâmetro <oRepositorio> não pode ser vazio.");
                    if (TipodaLista == null) throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");
                    if (aGruposBusca == null) throw new Exception("Parâmetro <aGrupoBusca> não pode ser vazio.");

                    if (DbConnectionScope.Current != null)
                        db = new DeployMapping(DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new DeployMapping(pStringConexao);

                    if (!aErro.Equals("")) throw new Exception(aErro);

                    // Reads the repository table directly with only the five columns the entity
                    // needs and no navigation properties.
                    var query =
                    from repositorio in db.tblDeploy_Repositorios
                    select new
                    {
                        Rep_ID = repositorio.Rep_ID,
                        Rep_Descricao = repositorio.Rep_Descricao,
                        End_Codigo = repositorio.End_Codigo,
                        DiretorioLogErrosPacotesMSI = repositorio.DiretorioLogErrosPacotesMSI,
                        DiretorioPacotesMSI = repositorio.DiretorioPacotesMSI
                    };
                    var qtbl = PredicadoDinamico.MontaPredicado((Object)oRepositorio, query, aGruposBusca, pPaginacao);
                    if (!PredicadoDinamico.pErro.Equals("")) throw new Exception(PredicadoDinamico.pErro);
                    foreach (var tbl in qtbl)
                    {
                        // Each row becomes a new instance of the search object's runtime type.
                        // End_Codigo is unboxed as int, so a null value there fails the whole
                        // call.
                        ENT_Repositorio oPac = (ENT_Repositorio)Activator.CreateInstance(oRepositorio.GetType());
                        oPac.pRep_ID = (int)tbl.GetType().GetProperty("Rep_ID").GetValue(tbl, null);
                        oPac.pRep_Descricao = (String)tbl.GetType().GetProperty("Rep_Descricao").GetValue(tbl, null);
                        oPac.pEnd_Codigo = (int)tbl.GetType().GetProperty("End_Codigo").GetValue(tbl, null);
                        oPac.pDiretorioPacotesMSI = (String)tbl.GetType().GetProperty("DiretorioPacotesMSI").GetValue(tbl, null);
                        oPac.pDiretorioLogErrosPacotesMSI = (String)tbl.GetType().GetProperty("DiretorioLogErrosPacotesMSI").GetValue(tbl, null);
                        // Same reflective Add as the other selects, so TipodaLista must accept
                        // ENT_Repositorio or its subtype.
                        TipodaLista.InvokeMember("Add", BindingFlags.InvokeMethod, null, vLst, new object[] { oPac });
                    }
                }
                catch (Exception ex)
                {
                    // The partly filled list is returned with the message kept in pErro.
                    aErro = ex.Message;
                }
                return vLst;
            }
        }

        /// <summary>
        /// Seleciona os repositorios cadastrados de acordo com o objeto passado
        /// </summary>
        /// <param name="aGruposBusca">Array com os grupos de busca desejado</param>
        /// <param name="oPacote">Obejto de pacote e de Busca</param>
        /// <param name="TipodaLista">Tipo da Lista a Retornar (deverá ser com o objeto BindingList)</param>
        /// <returns>BindingList do Tipo Informado</returns>
        internal virtual System.ComponentModel.IBindingList Pacote_Seleciona(GrupoBusca[] aGruposBusca, ENT_Pacote oPacote, System.Type TipodaLista) 
        {
            System.ComponentModel.IBindingList vLst;
            var tx_Opt = new TransactionOptions();
            tx_Opt.IsolationLevel = IsolationLevel.ReadUncommitted;

            using (var scope = new TransactionScope(TransactionScopeOption.Suppress, tx_Opt))
            {
                vLst = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);
                try
                {
                    aErro = "";
                    if (oPacote == null) throw new Exception("Parâmetro <oPacote> não pode ser vazio.");
                    if (TipodaLista == null) throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");
                    if (aGruposBusca == null) throw new Exception("Parâmetro <aGrupoBusca> não pode ser vazio.");

                    if (DbConnectionScope.Current != null)
                        db = new DeployMapping(DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new DeployMapping(pStringConexao);

                    if (!aErro.Equals("")) throw new Exception(aErro);

                    // Same package columns as the link-table query, but read from the package
                    // table itself, so no Ordem is projected and no installation link is involved.
                    var query =
                    from pacote in db.tblDeploy_Pacotes
                    select new
                    {
                        Pac_ID = pacote.Pac_ID,
                        Pac_Nome = pacote.Pac_Nome,
                        Pac_NomeMsi = pacote.Pac_NomeMsi,
                        Pac_ParametrosMsi = pacote.Pac_ParametrosMsi,
                        Pac_GeraLogSomenteErros = pacote.Pac_GeraLogSomenteErros,
                        Pac_GeraNomeArquivoLogComHostName = pacote.Pac_GeraNomeArquivoLogComHostName,
                        Pac_NomeArquivoLogInstalacao = pacote.Pac_NomeArquivoLogInstalacao,
                        Pac_PrecisaInteracaoUsuario = pacote.Pac_PrecisaInteracaoUsuario,
                        Pac_Quiet = pacote.Pac_Quiet,
                        Pac_TipoInterface = pacote.Pac_TipoInterface,
                        Pac_TipoReinicializacao = pacote.Pac_TipoReinicializacao,
                        Pac_Versao = pacote.Pac_Versao,
                        Pac_ArquivoSuplementarPatchCompleta = pacote.Pac_ArquivoSuplementarPatchCompleta,
                        CCl_Codigo = pacote.CCl_Codigo,
                        contacloud = pacote.tblContaCloud
                    };
                    var qtbl = PredicadoDinamico.MontaPredicado((Object)oPacote, query, aGruposBusca, pPaginacao);
                    if (!PredicadoDinamico.pErro.Equals("")) throw new Exception(PredicadoDinamico.pErro);
                    foreach (var tbl in qtbl)
                    {

                        ENT_Pacote oPac = (ENT_Pacote)Activator.CreateInstance(oPacote.GetType());
                        oPac.pPac_ID = (int)tbl.GetType().GetProperty("Pac_ID").GetValue(tbl, null);
                        // Ordem is not copied here, so it keeps the value a new ENT_Pacote starts
                        // with.
                        oPac.pPac_Nome = (String)tbl.GetType().GetProperty("Pac_Nome").GetValue(tbl, null);
                        oPac.pPac_Versao = (String)tbl.GetType().GetProperty("Pac_Versao").GetValue(tbl, null);
                        oPac.pPac_NomeMsi = (String)tbl.GetType().GetProperty("Pac_NomeMsi").GetValue(tbl, null);
                        oPac.pPac_ParametrosMsi = (String)tbl.GetType().GetProperty("Pac_ParametrosMsi").GetValue(tbl, null);
                        oPac.pPac_PrecisaInteracaoUsuario = (Convert.ToString(tbl.GetType().GetProperty("Pac_PrecisaInteracaoUsuario").GetValue(tbl, null)) == "S" ? true : false);
                        oPac.pPac_ParametrosInstalacao = new ENT_Pacote_Parametros();
                        oPac.pPac_ParametrosInstalacao.pGeraLogSomenteErros = ((Convert.ToString(tbl.GetType().GetProperty("Pac_GeraLogSomenteErros").GetValue(tbl, null)) == "S") ? true : false);
                        oPac.pPac_ParametrosInstalacao.pGeraNomeArquivoLogComHostName = ((Convert.ToString(tbl.GetType().GetProperty("Pac_GeraNomeArquivoLogComHostName").GetValue(tbl, null)) == "S") ? true : false);
                        // A direct cast keeps a null log file name as null, where
                        // Instalacao_Pacote_Seleciona would give an empty string.
                        oPac.pPac_ParametrosInstalacao.pNomeArquivoLogInstalacao = (String)tbl.GetType().GetProperty("Pac_NomeArquivoLogInstalacao").GetValue(tbl, null);
                        oPac.pPac_ParametrosInstalacao.pQuiet = ((Convert.ToString(tbl.GetType().GetProperty("Pac_Quiet").GetValue(tbl, null)) == "S") ? true : false);
                        // Same unboxing rule as in the link-table method: the column's boxed type
                        // must match the enum's underlying type.
                        oPac.pPac_ParametrosInstalacao.pTipoInterface = ((ENT_Pacote_Parametros.TipoInterfaceIsuario)tbl.GetType().GetProperty("Pac_TipoInterface").GetValue(tbl, null));
                        oPac.pPac_ParametrosInstalacao.pTipoReinicializacao = ((ENT_Pacote_Parametros.TipoReinicializacao)tbl.GetType().GetProperty("Pac_TipoReinicializacao").GetValue(tbl, null));
                        if (tbl.GetType().GetProperty("Pac_ArquivoSuplementarPatchCompleta").GetValue(tbl, null) != null)
                            oPac.pPac_ArquivoSuplementarPatchCompleta = (String)tbl.GetType().GetProperty("Pac_ArquivoSuplementarPatchCompleta").GetValue(tbl, null);
                        if (tbl.GetType().GetProperty("CCl_Codigo").GetValue(tbl, null) != null)
                        {
                            // Only the account code, identification, notes and token are filled
                            // here; FTP fields and the cloud type keep their defaults on the new
                            // entity.
                            oPac.pCloud.pCCl_Codigo = (int)tbl.GetType().GetProperty("CCl_Codigo").GetValue(tbl, null);
                            Object vCloud = tbl.GetType().GetProperty("contacloud").GetValue(tbl, null);
                            if (vCloud != null)
                            {
                                oPac.pCloud.pCCl_Identificacao = (String)vCloud.GetType().GetProperty("CCl_Identificacao").GetValue(vCloud, null);
                                oPac.pCloud.pCCl_Observacao = (String)vCloud.GetType().GetProperty("CCl_Observacao").GetValue(vCloud, null);
                                if (vCloud.GetType().GetProperty("CCl_ArquivoToken").GetValue(vCloud, null) != null)
                                    oPac.pCloud.pCCl_ArquivoToken = ((System.Data.Linq.Binary)vCloud.GetType().GetProperty("CCl_ArquivoToken").GetValue(vCloud, null)).ToArray();
                            }
                        }
                        // Packages are added in the order the query returns them.
                        TipodaLista.InvokeMember("Add", BindingFlags.InvokeMethod, null, vLst, new object[] { oPac });
                    }
                }
                catch (Exception ex)
                {
                    aErro = ex.Message;
                }
                // Returned after any error too; an empty pErro is the only sign that the list is
                // complete.
                return vLst;
            }
        }

        #endregion Persiste Repositorio
    }
}
