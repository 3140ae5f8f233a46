/*
 * Reads and writes help-desk tickets, their interactions, problem-group and subgroup links,
 * clients, categories and the service catalogue on SQL Server through the ChamadoMapping LINQ to
 * SQL context, and fills report lists from stored procedures. The list methods share one path:
 * clear aErro, put a new ChamadoMapping into the shared db field, either from the active
 * DbConnectionScope or from pStringConexao, run a LINQ query filtered by
 * PredicadoDinamico.MontaPredicado or a stored procedure, then map each row into a new instance of
 * the caller's entity type and add it by reflection to a list of TipodaLista. pStringConexao has
 * to be set before the data methods are used, and pErro has to be read after each call.
 * Chamado_Incluir and Chamado_Alterar save the ticket row first. They then call the private
 * interaction, group and subgroup writers in that order, and each writer builds its own context
 * and submits on its own.
 */
namespace CYVIREN.Assistente.Chamado
{
    using CYVIREN.FrameWork.Biblioteca.DataBase;
    using CYVIREN.FrameWork.Biblioteca.Dynamic;
    using System;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Transactions;
    using IsolationLevel = System.Transactions.IsolationLevel;

    /// <summary>
    /// Base data access for tickets. Methods never let exceptions escape: each clears pErro on
    /// entry and stores the exception message there on failure, so callers must check pErro after
    /// every call.
    /// </summary>
    public abstract class IDAL_Chamado
    {
        /// <summary>
        /// Backing field for pPaginacao. It stays null until the getter first runs, and from then
        /// on the same Paginacao object lives as long as this instance.
        /// </summary>
        private CYVIREN.FrameWork.Biblioteca.DataBase.Paginacao aPaginacao;
        /// <summary>
        /// Paging object handed to MontaPredicado by HelpDesk_Seleciona and
        /// CatalogoServicos_Seleciona. Settings a caller puts on it before either call shape the
        /// page that call returns, and the same object is seen by both methods. The getter creates
        /// it on first use, so it returns an instance unless a subclass overrides it.
        /// </summary>
        public virtual CYVIREN.FrameWork.Biblioteca.DataBase.Paginacao pPaginacao
        {
            get
            {
                if (this.aPaginacao == null)
                {
                    this.aPaginacao = new CYVIREN.FrameWork.Biblioteca.DataBase.Paginacao();
                }
                return this.aPaginacao;
            }
        }
        /// <summary>
        /// Connection string read by each data method when it builds ChamadoMapping, either
        /// directly or through DbConnectionScope.GetOpenConnection. SelecionaIDCliente does not use
        /// it and builds its own SqlConnection from a configuration file.
        /// </summary>
        internal virtual string pStringConexao
        {
            get
            {
                // An empty connection string is not thrown here. It records the message in aErro
                // and returns "", and the later aErro check in each method turns that into the
                // exception.
                if (this.aStringConexao.Equals(""))
                {
                    // Each caller clears aErro on entry before reading this property. After the
                    // read, aErro holds this message only when no string was configured, and the
                    // caller's own check that follows throws it.
                    this.aErro = "Não existe string de conexão informada.";
                    return "";
                }
                return this.aStringConexao;
            }
            set
            {
                // An empty value is refused and the previous connection string is kept, with only
                // the error message recorded.
                if (value == "")
                {
                    // The message lives only until the next method call, because each method
                    // clears aErro on entry. A caller that assigns an empty string sees the
                    // message only by reading pErro before calling anything else. Later calls
                    // still use the earlier string, or fail with the getter's message if none was
                    // ever set.
                    this.aErro = "Informe uma string de conexão com o banco de dados.";
                }
                else
                {
                    // A non-empty value replaces the previous one. Its format is not checked here,
                    // so a malformed string only shows up when a method builds the mapping with
                    // it.
                    this.aStringConexao = value;
                }
            }
        }
        /// <summary>
        /// Message of the last failure. An empty string means the most recent call finished without
        /// error. The private writers called by Chamado_Incluir and Chamado_Alterar clear it and
        /// set it again in the middle of the outer call, so only its final value after the outer
        /// call means anything.
        /// </summary>
        private string aErro = "";
        /// <summary>
        /// Empty until the setter receives a non-empty value. The getter treats empty as not
        /// configured.
        /// </summary>
        private string aStringConexao = "";
        /// <summary>
        /// Data context field reused by every data method. Each call replaces it with a new
        /// ChamadoMapping before querying, so entities loaded or tracked by one call are not seen
        /// by the next. The private writers also replace it while Chamado_Incluir and
        /// Chamado_Alterar are running.
        /// </summary>
        private ChamadoMapping db = null;

        /// <summary>
        /// Nothing is opened here. pStringConexao has to be assigned before any data method is
        /// called.
        /// </summary>
        public IDAL_Chamado()
        {
        }

        #region "Propriedades"

        /// <summary>
        /// Read by callers after each call to learn whether it failed. The setter lets code in the
        /// assembly clear or set the message directly, and the next method call overwrites it
        /// anyway.
        /// </summary>
        internal virtual string pErro
        {
            get
            {
                return this.aErro;
            }
            set
            {
                this.aErro = value;
            }
        }

        #endregion

        #region "Interface do DataAcess"

        #region "Chamado"

        /// <summary>
        /// Lists ticket interactions, the rows of tblChamado_Interacao, as ENT_Chamado objects
        /// filtered by the search groups and the sample entity. The result is ordered by
        /// interaction id and not paged. The owning ticket goes into pIdHelpDesk, so one call can
        /// return interactions of many tickets unless the filter narrows it.
        /// </summary>
        internal virtual System.ComponentModel.IBindingList Chamado_Seleciona(CYVIREN.FrameWork.Biblioteca.Dynamic.GrupoBusca[] aGruposBusca, ENT_Chamado oChamado, Type TipodaLista)
        {
            System.ComponentModel.IBindingList oLista;
            // Suppress runs the read outside any ambient transaction, so a caller's open
            // transaction neither covers nor waits on these queries.
            var aOpcoes = new TransactionOptions() { IsolationLevel = IsolationLevel.ReadUncommitted };
            // With Suppress no transaction is created, so the ReadUncommitted option does not
            // change how these queries read. The scope needs no Complete call, and disposing it
            // only restores the caller's ambient transaction.
            using (TransactionScope aTransacao = new TransactionScope(TransactionScopeOption.Suppress, aOpcoes))
            {
                // The list is created before the parameter checks, so TipodaLista must be a
                // concrete list type with a parameterless constructor.
                oLista = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);

                try
                {
                    // Cleared before the checks, so a message from an earlier call, or one left by
                    // the pStringConexao setter, is not taken for a failure of this call.
                    aErro = "";


                    // The argument checks throw into the catch at the end. A null sample entity or
                    // search group array therefore comes back as an empty list with the message in
                    // pErro, not as an exception.
                    if (oChamado == null)
                        throw new Exception("Parâmetro <Chamado> não pode ser vazio.");

                    if (TipodaLista == null)
                        throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");

                    if (aGruposBusca == null)
                        throw new Exception("Parâmetro <aGrupoBusca> não pode ser vazio.");

                    // When a DbConnectionScope is active, its shared open connection is reused so
                    // every call inside the scope works on one connection. Otherwise the mapping
                    // opens its own connection from the string.
                    if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                        db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new ChamadoMapping(pStringConexao);


                    // This catches the error the pStringConexao getter records when no connection
                    // string was set.
                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    // This builds the query only, and nothing reaches the database until ret is
                    // enumerated in the loop below. Id is the interaction code and IdHelpDesk the
                    // ticket that owns the interaction. These member names are the ones the loop
                    // reads back by reflection.
                    var ListaCliente = from chamado in db.tblChamado_Interacaos
                                       select new
                                       {
                                           Id = chamado.ChI_Codigo,
                                           IdHelpDesk = chamado.Cha_Codigo,
                                           Comentario = chamado.ChI_Comentario,
                                           Autor = chamado.ChI_Autor,
                                           Tipo = chamado.ChI_Tipo,
                                           Data = chamado.ChI_Data
                                       };



                    // MontaPredicado filters the projection using the search groups and the sample
                    // entity. The projection's property names must match what it expects. A null
                    // pagination argument returns every matching row.
                    var ret = PredicadoDinamico.MontaPredicado(oChamado, ListaCliente, aGruposBusca, null);

                    // PredicadoDinamico reports its failures through a pErro read on the type
                    // itself, not on an instance. It is checked right after MontaPredicado, while
                    // the message still belongs to this call.
                    if (!PredicadoDinamico.pErro.Equals(""))
                        throw new Exception(PredicadoDinamico.pErro);

                    // Ordena a View
                    ret = ret.OrderBy("Id");

                    // The string OrderBy above sorts by the projection member named Id.
                    // Enumerating ret runs the filtered, ordered query and maps rows as they are
                    // read.
                    foreach (var Registro in ret)
                    {
                        // This builds the runtime type of the sample entity, so a subclass passed
                        // in comes back as the same subclass.
                        ENT_Chamado oEntidade = (ENT_Chamado)Activator.CreateInstance(oChamado.GetType());

                        // Values are read by reflection from the anonymous projection, so each
                        // name here must match a projection member exactly.
                        oEntidade.pId = (int?)Registro.GetType().GetProperty("Id").GetValue(Registro, null);
                        // Convert.ToInt32 is used rather than a cast because it accepts the boxed
                        // ticket code whatever its exact numeric type. A null would become 0
                        // instead of throwing.
                        oEntidade.pIdHelpDesk = Convert.ToInt32(Registro.GetType().GetProperty("IdHelpDesk").GetValue(Registro, null));
                        // The reference casts keep a NULL comment or author as null, unlike the
                        // value-type casts around them.
                        oEntidade.pComentario = (string)Registro.GetType().GetProperty("Comentario").GetValue(Registro, null);
                        oEntidade.pAutor = (string)Registro.GetType().GetProperty("Autor").GetValue(Registro, null);
                        // The stored integer is cast straight to the Tipo enum. A database value
                        // with no matching member still converts and keeps the raw number.
                        oEntidade.pTipo = (Tipo)Convert.ToInt32(Registro.GetType().GetProperty("Tipo").GetValue(Registro, null));
                        // A direct unboxing cast, so a NULL interaction date throws here. The
                        // exception ends the loop and the rows added so far stay in the list.
                        oEntidade.pData = (DateTime)Registro.GetType().GetProperty("Data").GetValue(Registro, null);


                        // Acrescenta o objeto em memória
                        TipodaLista.InvokeMember("Add",
                                                  System.Reflection.BindingFlags.InvokeMethod,
                                                  Type.DefaultBinder,
                                                  oLista,
                                                  new object[] { oEntidade });
                    }
                }
                catch (Exception Ex)
                {
                    // Rows added before the failure stay in the returned list, so a partial list
                    // can come back with pErro set.
                    aErro = Ex.Message;
                }

                // The list is returned on success and on failure alike. Callers must look at
                // pErro, not at the list count, to know whether the call worked.
                return (System.ComponentModel.IBindingList)oLista;
            }
        }

        /// <summary>
        /// Tickets with their client, category, GUT notes, the SLA of their priority
        /// (tblTempoXPrioridadeGUT) and the server's date, filtered by the search groups and paged
        /// by pPaginacao (which gets the total of rows found).
        /// </summary>
        internal virtual System.ComponentModel.IBindingList HelpDesk_Seleciona(CYVIREN.FrameWork.Biblioteca.Dynamic.GrupoBusca[] aGruposBusca, ENT_HelpDesk oHelpDesk, Type TipodaLista)
        {
            System.ComponentModel.IBindingList oLista;
            var aOpcoes = new TransactionOptions() { IsolationLevel = IsolationLevel.ReadUncommitted };
            using (TransactionScope aTransacao = new TransactionScope(TransactionScopeOption.Suppress, aOpcoes))
            {
                // Created before validation, as in the other list methods, so a null oHelpDesk or
                // search group array still yields an empty list of the requested type.
                oLista = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);

                try
                {
                    aErro = "";

                    if (oHelpDesk == null)
                        throw new Exception("Parâmetro <HelpDesk> não pode ser vazio.");

                    if (TipodaLista == null)
                        throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");

                    if (aGruposBusca == null)
                        throw new Exception("Parâmetro <aGrupoBusca> não pode ser vazio.");

                    // Inside an active DbConnectionScope the mapping gets the scope's open
                    // connection, so GetSystemDate and the ticket query below share the connection
                    // of other calls made in that scope.
                    if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                        db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new ChamadoMapping(pStringConexao);

                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    // Read once per call, before the ticket query, and copied into every returned
                    // ticket as pDataServidor. All tickets of one result therefore share the same
                    // value.
                    DateTime DataServidor = db.GetSystemDate();

                    // The priority is 16 less the sum of the notes given (ENT_HelpDesk.pCha_NotaGUT);
                    // its SLA is the range of tblTempoXPrioridadeGUT it falls in.
                    var ListaHelpDesk = from chamado in db.tblChamados
                                        from cliente in db.tblClientes.Where(x => x.Pes_Codigo == chamado.Pes_CodigoCliente).DefaultIfEmpty()
                                        from categoria in db.tblChamado_Categorias.Where(x => x.ChC_Codigo == chamado.ChC_Codigo).DefaultIfEmpty()
                                        from tempo in db.tblTempoXPrioridadeGUTs.Where(x => (chamado.Cha_NotaGravidade != null || chamado.Cha_NotaUrgencia != null || chamado.Cha_NotaTendencia != null)
                                                                                            && x.TxP_PrioridadeDe <= 16 - ((chamado.Cha_NotaGravidade ?? 0) + (chamado.Cha_NotaUrgencia ?? 0) + (chamado.Cha_NotaTendencia ?? 0))
                                                                                            && x.TxP_PrioridadeAte >= 16 - ((chamado.Cha_NotaGravidade ?? 0) + (chamado.Cha_NotaUrgencia ?? 0) + (chamado.Cha_NotaTendencia ?? 0))).DefaultIfEmpty()
                                        select new
                                        {
                                            // The three joins use Where plus DefaultIfEmpty, which
                                            // LINQ to SQL turns into left outer joins. A ticket
                                            // with no client, no category or no matching SLA range
                                            // is still listed, with Cliente, Categoria or the
                                            // deadline null. For example, notes 3, 4 and 5 sum to
                                            // 12, so the priority is 16 - 12 = 4. The
                                            // tblTempoXPrioridadeGUT row with TxP_PrioridadeDe <=
                                            // 4 <= TxP_PrioridadeAte then supplies the minutes. If
                                            // two ranges both contain the priority, the ticket is
                                            // listed once per range.
                                            Id = chamado.Cha_Codigo,
                                            IdCliente = chamado.Pes_CodigoCliente,
                                            Cliente = cliente.Pes_Fantasia,
                                            Assunto = chamado.Cha_Assunto,
                                            Contato = chamado.Cha_Contato,
                                            Telefone = chamado.Cha_Telefone,
                                            Email = chamado.Cha_Email,
                                            IdCategoria = chamado.ChC_Codigo,
                                            Categoria = categoria.ChC_Descricao,
                                            Status = (Status)chamado.Cha_Status,
                                            DataCriacao = chamado.Cha_DataAbertura,
                                            Data = chamado.Cha_Data,
                                            DataInicioAtendimento = chamado.Cha_DataInicioAtendimento,
                                            Cha_NotaGravidade = chamado.Cha_NotaGravidade,
                                            Cha_NotaUrgencia = chamado.Cha_NotaUrgencia,
                                            Cha_NotaTendencia = chamado.Cha_NotaTendencia,
                                            TxP_PrazoAtendimentoEmMinutos = (int?)tempo.TxP_PrazoAtendimentoEmMinutos
                                        };

                    // Ordered by ticket number before the paging, so each page follows the last.
                    var ret = PredicadoDinamico.MontaPredicado(oHelpDesk, ListaHelpDesk.OrderBy(x => x.Id), aGruposBusca, pPaginacao);

                    if (!PredicadoDinamico.pErro.Equals(""))
                        throw new Exception(PredicadoDinamico.pErro);

                    // Only the rows of the requested page reach this loop, so the returned list
                    // holds that page and not every matching ticket.
                    foreach (var Registro in ret)
                    {
                        ENT_HelpDesk oEntidade = (ENT_HelpDesk)Activator.CreateInstance(oHelpDesk.GetType());

                        // Each string passed to GetProperty has to match a member of the anonymous
                        // projection. A misspelt name makes GetProperty return null, the following
                        // GetValue throws, and the loop stops with pErro set.
                        oEntidade.pId = (int?)Registro.GetType().GetProperty("Id").GetValue(Registro, null);
                        oEntidade.pIdCliente = (int?)Registro.GetType().GetProperty("IdCliente").GetValue(Registro, null);
                        oEntidade.pCliente = (string)Registro.GetType().GetProperty("Cliente").GetValue(Registro, null);
                        oEntidade.pAssunto = (string)Registro.GetType().GetProperty("Assunto").GetValue(Registro, null);
                        oEntidade.pContato = (string)Registro.GetType().GetProperty("Contato").GetValue(Registro, null);
                        oEntidade.pTelefone = (string)Registro.GetType().GetProperty("Telefone").GetValue(Registro, null);
                        oEntidade.pEmail = (string)Registro.GetType().GetProperty("Email").GetValue(Registro, null);
                        // If the category code is NULL, Convert.ToInt32 gives 0, so the entity
                        // shows category 0 rather than no category.
                        oEntidade.pIdCategoria = Convert.ToInt32(Registro.GetType().GetProperty("IdCategoria").GetValue(Registro, null));
                        oEntidade.pCategoria = (string)Registro.GetType().GetProperty("Categoria").GetValue(Registro, null);
                        // Status was already cast to the Status enum inside the query.
                        // Convert.ToInt32 reads the enum's number back and the outer cast restores
                        // it, so the value does not change.
                        oEntidade.pStatus = (Status)Convert.ToInt32(Registro.GetType().GetProperty("Status").GetValue(Registro, null));
                        // Both dates are unboxed directly, so a NULL opening date or last date
                        // throws and ends the mapping with earlier rows kept.
                        oEntidade.pDataCriacao = (DateTime)Registro.GetType().GetProperty("DataCriacao").GetValue(Registro, null);
                        oEntidade.pData = (DateTime)Registro.GetType().GetProperty("Data").GetValue(Registro, null);
                        // A nullable cast, so a NULL start date for service stays null on the
                        // entity.
                        oEntidade.pDataInicioAtendimento = (DateTime?)Registro.GetType().GetProperty("DataInicioAtendimento").GetValue(Registro, null);
                        oEntidade.pDataServidor = DataServidor;
                        // Each note is assigned only when present, so a missing note leaves the
                        // entity property at its default. The boxed integer is unboxed straight to
                        // the GUT enum, and this works only while that enum's underlying type is
                        // int.
                        if (Registro.GetType().GetProperty("Cha_NotaGravidade").GetValue(Registro, null) != null)
                            oEntidade.pCha_NotaGravidade = (GUT_Gravidade)Registro.GetType().GetProperty("Cha_NotaGravidade").GetValue(Registro, null);
                        if (Registro.GetType().GetProperty("Cha_NotaUrgencia").GetValue(Registro, null) != null)
                            oEntidade.pCha_NotaUrgencia = (GUT_Urgencia)Registro.GetType().GetProperty("Cha_NotaUrgencia").GetValue(Registro, null);
                        if (Registro.GetType().GetProperty("Cha_NotaTendencia").GetValue(Registro, null) != null)
                            oEntidade.pCha_NotaTendencia = (GUT_Tendencia)Registro.GetType().GetProperty("Cha_NotaTendencia").GetValue(Registro, null);
                        // No deadline is set when the left join found no range. That includes
                        // every ticket whose three notes are all null, because the join's first
                        // condition rejects it. Otherwise the minutes become a TimeSpan, for
                        // example 240 minutes gives 4 hours.
                        if (Registro.GetType().GetProperty("TxP_PrazoAtendimentoEmMinutos").GetValue(Registro, null) != null)
                            oEntidade.pTxP_PrazoInicioAtendimentoSLA = TimeSpan.FromMinutes((int)Registro.GetType().GetProperty("TxP_PrazoAtendimentoEmMinutos").GetValue(Registro, null));

                        // Acrescenta o objeto em memória
                        TipodaLista.InvokeMember("Add",
                                                  System.Reflection.BindingFlags.InvokeMethod,
                                                  Type.DefaultBinder,
                                                  oLista,
                                                  new object[] { oEntidade });
                    }
                }
                catch (Exception Ex)
                {
                    aErro = Ex.Message;
                }

                return (System.ComponentModel.IBindingList)oLista;
            }
        }

        /// <summary>
        /// Clients with their name, first phone among their contacts and the sponsor's e-mail
        /// (tblCliente_Auxiliar), filtered by the search groups.
        /// </summary>
        internal virtual System.ComponentModel.IBindingList Cliente_Seleciona(CYVIREN.FrameWork.Biblioteca.Dynamic.GrupoBusca[] aGruposBusca, ENT_Cliente oCliente, Type TipodaLista)
        {
            System.ComponentModel.IBindingList oLista;
            var aOpcoes = new TransactionOptions() { IsolationLevel = IsolationLevel.ReadUncommitted };
            using (TransactionScope aTransacao = new TransactionScope(TransactionScopeOption.Suppress, aOpcoes))
            {
                oLista = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);

                try
                {
                    aErro = "";

                    // Validation matches the other list methods. This method needs no server date,
                    // and its database work is the client query plus one phone lookup per client.
                    if (oCliente == null)
                        throw new Exception("Parâmetro <Cliente> não pode ser vazio.");

                    if (TipodaLista == null)
                        throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");

                    if (aGruposBusca == null)
                        throw new Exception("Parâmetro <aGrupoBusca> não pode ser vazio.");

                    if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                        db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new ChamadoMapping(pStringConexao);

                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    // Left join on tblCliente_Auxiliar through Where plus DefaultIfEmpty. A client
                    // with no auxiliary row is listed with a null sponsor e-mail, and a client
                    // with two auxiliary rows is listed twice. NomeRazao takes Pes_Razao, while
                    // the ticket query shows Pes_Fantasia.
                    var ListaCliente = from cliente in db.tblClientes
                                       from auxiliar in db.tblCliente_Auxiliars.Where(x => x.Pes_Codigo == cliente.Pes_Codigo).DefaultIfEmpty()
                                       select new
                                       {
                                           Id = cliente.Pes_Codigo,
                                           NomeRazao = cliente.Pes_Razao,
                                           ClA_EmailSponsor = auxiliar.ClA_EmailSponsor
                                       };

                    // No paging and no ordering are applied, so every matching client is returned
                    // in the order the database gives.
                    var ret = PredicadoDinamico.MontaPredicado(oCliente, ListaCliente, aGruposBusca, null);

                    if (!PredicadoDinamico.pErro.Equals(""))
                        throw new Exception(PredicadoDinamico.pErro);

                    // Read to the end first: the phone is a query of its own on the same connection.
                    foreach (var Registro in ret.ToList())
                    {
                        // Created from oCliente's runtime type, so the list holds the caller's
                        // entity class.
                        ENT_Cliente oEntidade = (ENT_Cliente)Activator.CreateInstance(oCliente.GetType());

                        // pId is filled first because the phone lookup below filters on it. The
                        // lookup compares Pes_Codigo with this nullable id inside the query.
                        oEntidade.pId = (int?)Registro.GetType().GetProperty("Id").GetValue(Registro, null);
                        oEntidade.pNomeRazao = (string)Registro.GetType().GetProperty("NomeRazao").GetValue(Registro, null);
                        // The phone lookup that follows is a separate query for each client, so N
                        // clients cost N extra round trips. Among several phone contacts, the one
                        // with the lowest Con_Codigo wins. A client with none gets null from
                        // FirstOrDefault.
                        oEntidade.pEmail_Sponsor = (string)Registro.GetType().GetProperty("ClA_EmailSponsor").GetValue(Registro, null);
                        // The phone is the client's first contact of a phone type (Con_Tipo
                        // "TELEFONE ...", as the contacts module stores it).
                        oEntidade.pTelefone1 = (from cliente_contato in db.tblCliente_Contatos
                                                join contato in db.tblContatos on cliente_contato.Con_Codigo equals contato.Con_Codigo
                                                where cliente_contato.Pes_Codigo == oEntidade.pId && contato.Con_Tipo.StartsWith("TELEFONE")
                                                orderby contato.Con_Codigo
                                                select contato.Con_Descricao).FirstOrDefault();

                        // Acrescenta o objeto em memória
                        TipodaLista.InvokeMember("Add",
                                                  System.Reflection.BindingFlags.InvokeMethod,
                                                  Type.DefaultBinder,
                                                  oLista,
                                                  new object[] { oEntidade });
                    }
                }
                catch (Exception Ex)
                {
                    aErro = Ex.Message;
                }

                return (System.ComponentModel.IBindingList)oLista;
            }
        }

        /// <summary>
        /// Finds the client id for this machine by sending its network adapter MAC address to a
        /// stored procedure. Returns -1 when the procedure returns no id or anything fails, with
        /// the reason in pErro.
        /// </summary>
        internal int SelecionaIDCliente()
        {
            // The connection string for this lookup comes from this helper's PegaChaveApp. This
            // method does not read pStringConexao and works through its own SqlConnection, so it
            // does not depend on a string assigned to the instance.
            var oCriptografia = new CYVIREN.FrameWork.Biblioteca.Criptografia.Criptografia();
            string strConexao = string.Empty;
            // The path is assigned, and the key read, only when the helper starts with no
            // configured path.
            if (String.IsNullOrEmpty(oCriptografia.pCaminhoAppConfig))
            {
                // The connection string is read from App.config in the Program Files (x86)
                // installation folder.
                oCriptografia.pCaminhoAppConfig = CYVIREN.Apoio.Biblioteca.ProgramFilesx86() + @"\CYVIREN Brasil\CYVIREN Assistente\App.config";
                strConexao = oCriptografia.PegaChaveApp("ConnectionString");
            }

            // Created before the try so the finally block can reach it. It is opened only after
            // the MAC address has been read.
            var con = new System.Data.SqlClient.SqlConnection(strConexao);

            try
            {
                // Cleared inside the try, so in this method only a failure reading the MAC or
                // running the procedure sets it.
                aErro = "";

                // GetMac
                var strQuery = @"SELECT * FROM Win32_NetworkAdapter 
                                        WHERE  Manufacturer != 'Microsoft' 
                                        AND NOT PNPDeviceID LIKE 'ROOT\\%' ";
                // WQL query through System.Management for network adapters whose Manufacturer is
                // not Microsoft and whose PNPDeviceID does not start with ROOT\, which leaves out
                // devices enumerated under ROOT. In the verbatim string the doubled backslash is
                // WQL's escape for one literal backslash.
                var ManObjSearcher = new System.Management.ManagementObjectSearcher(strQuery);
                var ManObjReturn = ManObjSearcher.Get();

                var strMAC = string.Empty;
                // The first adapter with a non-empty MAC wins. The order comes from WMI, so on a
                // machine with several adapters the choice follows that order. With no match, an
                // empty MAC is sent.
                foreach (System.Management.ManagementObject obj in ManObjReturn)
                {
                    // Adapters that expose no MAC address return null for the property and are
                    // passed over.
                    if (obj["MACAddress"] == null)
                        continue;
                    strMAC = obj["MACAddress"].ToString();
                    if (!String.IsNullOrEmpty(strMAC))
                    {
                        break;
                    }
                }



                System.Data.SqlClient.SqlCommand cmd = null;
                System.Data.SqlClient.SqlParameter prm = null;

                // Opened only now, after the WMI lookup, so a failure there never reaches the
                // database.
                con.Open();

                // Calls the stored procedure by name. The id comes back through the @IdCliente
                // parameter, not as a result set.
                cmd = new System.Data.SqlClient.SqlCommand("SP_tblClientes_DevolveIdCliente", con);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // The procedure writes the id back through this parameter, so its direction must
                // allow output.
                prm = new System.Data.SqlClient.SqlParameter("@IdCliente", SqlDbType.Int, 8);
                prm.Direction = ParameterDirection.InputOutput;

                // Parameter order does not matter here, because SqlClient passes stored procedure
                // parameters by name.
                cmd.Parameters.Add(prm);

                // The MAC string becomes an NVarChar parameter by inference. When no adapter
                // qualified, it is an empty string, not NULL.
                cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MAC", strMAC));

                // ExecuteNonQuery is enough because the answer is read from the output parameter,
                // which holds its value once the call returns.
                cmd.ExecuteNonQuery();

                // A null output means no client was found for the MAC, and that maps to -1, the
                // same value as an error. Only pErro tells the two apart.
                if (cmd.Parameters["@IdCliente"].Value != DBNull.Value)
                    return Convert.ToInt32(cmd.Parameters["@IdCliente"].Value);
                else
                    return -1;
            }
            catch (Exception Ex)
            {
                // The exception text goes to aErro and -1 is returned. The finally block still
                // closes the connection.
                aErro = Ex.Message;

                return -1;
            }
            finally
            {
                // The connection is closed on every path, including when the WMI query fails
                // before Open.
                con.Close();
            }
        }

        #endregion

        #region Categoria Chamado
        /// <summary>
        /// Lists ticket categories, code and description, as ENT_Categoria objects filtered by the
        /// search groups, with no ordering and no paging.
        /// </summary>
        internal virtual System.ComponentModel.IBindingList Categoria_Seleciona(CYVIREN.FrameWork.Biblioteca.Dynamic.GrupoBusca[] aGruposBusca, ENT_Categoria oCategoria, Type TipodaLista)
        {
            System.ComponentModel.IBindingList oLista;
            var aOpcoes = new TransactionOptions() { IsolationLevel = IsolationLevel.ReadUncommitted };
            using (var aTransacao = new TransactionScope(TransactionScopeOption.Suppress, aOpcoes))
            {
                oLista = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);

                try
                {
                    aErro = "";


                    if (oCategoria == null)
                        throw new Exception("Parâmetro <Categoria> não pode ser vazio.");

                    if (TipodaLista == null)
                        throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");

                    if (aGruposBusca == null)
                        throw new Exception("Parâmetro <aGrupoBusca> não pode ser vazio.");

                    if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                        db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new ChamadoMapping(pStringConexao);


                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    // Only two members are projected, so Id and Nome are the only names the
                    // mapping loop below can read back.
                    var ListaCategoria = from categoria in db.tblChamado_Categorias
                                         select new
                                         {
                                             Id = categoria.ChC_Codigo,
                                             Nome = categoria.ChC_Descricao
                                         };


                    var ret = PredicadoDinamico.MontaPredicado(oCategoria, ListaCategoria, aGruposBusca, null);

                    if (!PredicadoDinamico.pErro.Equals(""))
                        throw new Exception(PredicadoDinamico.pErro);



                    // Each row becomes a new instance of oCategoria's runtime type that carries
                    // just the id and the name.
                    foreach (var Registro in ret)
                    {
                        ENT_Categoria oEntidade = (ENT_Categoria)Activator.CreateInstance(oCategoria.GetType());

                        oEntidade.pId = (int?)Registro.GetType().GetProperty("Id").GetValue(Registro, null);
                        oEntidade.pNome = (string)Registro.GetType().GetProperty("Nome").GetValue(Registro, null);


                        // Acrescenta o objeto em memória
                        TipodaLista.InvokeMember("Add",
                                                  System.Reflection.BindingFlags.InvokeMethod,
                                                  Type.DefaultBinder,
                                                  oLista,
                                                  new object[] { oEntidade });
                    }
                }
                catch (Exception Ex)
                {
                    aErro = Ex.Message;
                }

                return (System.ComponentModel.IBindingList)oLista;
            }
        }
        #endregion

        #region Grava Chamado

        /// <summary>
        /// Métodos privados para gravação dos chamados 
        /// </summary>
        /// <param name="oHelpDesk"></param>
        /// <returns></returns>
        private bool GravaChamadoGrupoProblema(ENT_HelpDesk oHelpDesk)
        {
            // Replaces the ticket's group links. Every stored link of oHelpDesk.pId is deleted and
            // one row per item of pListaGrupoProblema is inserted, all in one SubmitChanges on a
            // new context, apart from the one that saved the ticket. For example, stored groups
            // {1, 2} and a list {2, 3} end as {2, 3}: both old rows are deleted and two new rows
            // are inserted.
            try
            {
                // Seta mensagem de erro como vazio
                aErro = "";

                if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                    db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                else
                    db = new ChamadoMapping(pStringConexao);


                if (!aErro.Equals(""))
                    throw new Exception(aErro);

                // The old rows are loaded first because LINQ to SQL can only delete entities it
                // has attached.
                var oListaGrupoProblema = db.tblChamado_GrupoProblemas.Where(c => c.HelpDesk_ID == oHelpDesk.pId).ToList();
                // Deletes and inserts are only queued here, and SubmitChanges below sends them
                // together. LINQ to SQL wraps one SubmitChanges in its own transaction when none
                // is active, so a failing insert also undoes the deletes.
                db.tblChamado_GrupoProblemas.DeleteAllOnSubmit(oListaGrupoProblema);

                // Grava Grupo Problema
                foreach (ENT_Chamado_GrupoProblema oChamado_GrupoProblema in oHelpDesk.pListaGrupoProblema)
                {

                    // An empty list leaves the ticket with no group links. A null list throws in
                    // the foreach, so the method returns false before anything is submitted.
                    // Repeated group codes in the list are not merged here.
                    var reg = new tblChamado_GrupoProblema();
                    // pId must already hold the ticket id. Chamado_Incluir assigns it before
                    // calling, and a null pId throws here.
                    reg.HelpDesk_ID = oHelpDesk.pId.Value;
                    // A link without a group code throws here. The exception is caught, and the
                    // method returns false with the message in aErro.
                    reg.PrG_Codigo = oChamado_GrupoProblema.pPrG_Codigo.Value;

                    // Executa Insert
                    db.tblChamado_GrupoProblemas.InsertOnSubmit(reg);
                    // The ticket id is copied back onto the in-memory link so the caller's objects
                    // match what was saved.
                    oChamado_GrupoProblema.pHelpDesk_ID = oHelpDesk.pId;

                }

                // Submete alterações
                db.SubmitChanges();

                return true;
            }
            catch (Exception Ex)
            {
                aErro = Ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Método
        /// </summary>
        /// <param name="oHelpDesk"></param>
        /// <returns></returns>
        private bool GravaChamadoSubGrupoProblema(ENT_HelpDesk oHelpDesk)
        {
            // Same replace-all pattern for the subgroup links. The ticket's stored rows in
            // tblChamado_SubGrupoProblema are deleted and each item of pListaSubGrupoProblema is
            // inserted with its PrS_Codigo, all sent by one SubmitChanges.
            try
            {
                // Seta mensagem de erro como vazio
                aErro = "";

                if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                    db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                else
                    db = new ChamadoMapping(pStringConexao);


                if (!aErro.Equals(""))
                    throw new Exception(aErro);

                var oListaSubGrupoProblema = db.tblChamado_SubGrupoProblemas.Where(c => c.HelpDesk_ID == oHelpDesk.pId).ToList();
                db.tblChamado_SubGrupoProblemas.DeleteAllOnSubmit(oListaSubGrupoProblema);

                // Grava SubGrupo Problema
                foreach (ENT_Chamado_SubGrupoProblema oChamado_SubGrupoProblema in oHelpDesk.pListaSubGrupoProblema)
                {
                    var reg = new tblChamado_SubGrupoProblema();
                    reg.HelpDesk_ID = oHelpDesk.pId.Value;
                    // A subgroup item without PrS_Codigo throws at .Value before SubmitChanges, so
                    // nothing of this step is written and the method returns false.
                    reg.PrS_Codigo = oChamado_SubGrupoProblema.pPrS_Codigo.Value;

                    // Executa Insert
                    db.tblChamado_SubGrupoProblemas.InsertOnSubmit(reg);
                    oChamado_SubGrupoProblema.pHelpDesk_ID = oHelpDesk.pId;

                }

                // Submete alterações
                db.SubmitChanges();

                return true;
            }
            catch (Exception Ex)
            {
                aErro = Ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Updates an existing ticket and then rewrites its interactions, groups and subgroups.
        /// Each step calls SubmitChanges separately, so a failure in a later step leaves the
        /// earlier ones saved unless the caller wraps the call in its own transaction.
        /// </summary>
        internal virtual void Chamado_Alterar(ENT_HelpDesk oHelpDesk)
        {
            try
            {
                aErro = "";

                // The ticket has to exist already. The lookup below uses First, which throws when
                // no row has Cha_Codigo equal to pId, a null pId included. In that case nothing is
                // changed and pErro gets the exception text.
                if (oHelpDesk == null)
                    throw new Exception("Parâmetro <HelpDesk> não pode ser vazio.");

                if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                    db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                else
                    db = new ChamadoMapping(pStringConexao);

                if (!aErro.Equals(""))
                    throw new Exception(aErro);
                // Valida se Registro Existe
                tblChamado tblChamado = (from c in db.tblChamados where c.Cha_Codigo == oHelpDesk.pId select c).First();

                // pIdCliente must have a value, or .Value throws before anything is saved.
                tblChamado.Pes_CodigoCliente = oHelpDesk.pIdCliente.Value;
                // The Status enum is stored as its number through Convert.ToInt32.
                tblChamado.Cha_Status = Convert.ToInt32(oHelpDesk.pStatus);
                tblChamado.Cha_Assunto = oHelpDesk.pAssunto;
                tblChamado.Cha_Contato = oHelpDesk.pContato;
                tblChamado.Cha_Telefone = oHelpDesk.pTelefone;
                tblChamado.Cha_Email = oHelpDesk.pEmail;
                // Category, subject, contact, phone, e-mail and last date are copied from the
                // entity as they are, nulls included.
                tblChamado.ChC_Codigo = oHelpDesk.pIdCategoria;
                tblChamado.Cha_Data = oHelpDesk.pData;
                // Every save sets channel 0 and last interaction type 1, whatever those fields
                // held before.
                tblChamado.Cha_Canal = 0;
                tblChamado.Cha_TipoUltimaInteracao = 1;

                // A missing score is stored as NULL rather than 0, so the database can tell "not
                // rated" from a zero score.
                if (oHelpDesk.pCha_NotaGravidade.HasValue)
                    tblChamado.Cha_NotaGravidade = Convert.ToInt32(oHelpDesk.pCha_NotaGravidade);
                else
                    tblChamado.Cha_NotaGravidade = null;

                if (oHelpDesk.pCha_NotaUrgencia.HasValue)
                    tblChamado.Cha_NotaUrgencia = Convert.ToInt32(oHelpDesk.pCha_NotaUrgencia);
                else
                    tblChamado.Cha_NotaUrgencia = null;

                if (oHelpDesk.pCha_NotaTendencia.HasValue)
                    tblChamado.Cha_NotaTendencia = Convert.ToInt32(oHelpDesk.pCha_NotaTendencia);
                else
                    tblChamado.Cha_NotaTendencia = null;

                // Submete alterações
                db.SubmitChanges();

                // Every item in pListaChamados is inserted as a new interaction row, so on an
                // update the list passed in is added on top of what is already stored.
                if (!GravaChamadoInteracao(oHelpDesk))
                    throw new Exception("Erro ao gravar a interação do chamado: " + aErro );

                // Reached only when the interactions were saved. When the group writer returns
                // false, pErro ends up holding this fixed text rather than the writer's own
                // message.
                if (!GravaChamadoGrupoProblema(oHelpDesk))
                    throw new Exception("Erro ao gravar grupo do chamado!");

                // Subgroups are rewritten last, so the ticket, its interactions and its groups are
                // already saved if this step fails.
                if (!GravaChamadoSubGrupoProblema(oHelpDesk))
                    throw new Exception("Erro ao gravar subgrupo do chamado!");
            }
            catch (Exception Ex)
            {
                aErro = Ex.Message;
            }
        }

        /// <summary>
        /// Inserts a new ticket and then its interactions, groups and subgroups, in that order.
        /// Each later step needs the id assigned below.
        /// </summary>
        internal virtual void Chamado_Incluir(ENT_HelpDesk oHelpDesk)
        {
            try
            {
                aErro = "";

                // No existing row is looked up here, unlike Chamado_Alterar. The id is computed
                // below, and any pId already on the entity is overwritten.
                if (oHelpDesk == null)
                    throw new Exception("Parâmetro <HelpDesk> não pode ser vazio.");

                if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                    db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                else
                    db = new ChamadoMapping(pStringConexao);


                if (!aErro.Equals(""))
                    throw new Exception(aErro);

                // Built in memory only. Nothing is sent until InsertOnSubmit and SubmitChanges
                // further down.
                var tblChamado = new tblChamado();

                // Pega últimas PK
                oHelpDesk.pId = (db.tblChamados.Max(c => (int?)c.Cha_Codigo) ?? 0) + 1;

                // With ticket codes up to 41 stored, Max gives 41 and the new ticket gets 42. On
                // an empty table Max returns null, ?? 0 turns that into 0, and the first ticket
                // gets 1. The id is written back into oHelpDesk, so the caller and the child
                // writers read it from there.
                tblChamado.Cha_Codigo = oHelpDesk.pId.Value;
                // pIdCliente must have a value. .Value throws before the insert, though pId has
                // already been changed on oHelpDesk at that point.
                tblChamado.Pes_CodigoCliente = oHelpDesk.pIdCliente.Value;
                tblChamado.Cha_Status = Convert.ToInt32(oHelpDesk.pStatus);
                tblChamado.Cha_Assunto = oHelpDesk.pAssunto;
                tblChamado.Cha_Contato = oHelpDesk.pContato;
                tblChamado.Cha_Telefone = oHelpDesk.pTelefone;
                tblChamado.Cha_Email = oHelpDesk.pEmail;
                tblChamado.ChC_Codigo = oHelpDesk.pIdCategoria;
                tblChamado.Cha_Data = oHelpDesk.pData;
                // The opening date is set only on insert. Chamado_Alterar never changes it.
                tblChamado.Cha_DataAbertura = oHelpDesk.pData;
                tblChamado.Cha_Canal = 0;
                tblChamado.Cha_TipoUltimaInteracao = 1;

                if (oHelpDesk.pCha_NotaGravidade.HasValue)
                    tblChamado.Cha_NotaGravidade = Convert.ToInt32(oHelpDesk.pCha_NotaGravidade);
                else
                    tblChamado.Cha_NotaGravidade = null;

                if (oHelpDesk.pCha_NotaUrgencia.HasValue)
                    tblChamado.Cha_NotaUrgencia = Convert.ToInt32(oHelpDesk.pCha_NotaUrgencia);
                else
                    tblChamado.Cha_NotaUrgencia = null;

                if (oHelpDesk.pCha_NotaTendencia.HasValue)
                    tblChamado.Cha_NotaTendencia = Convert.ToInt32(oHelpDesk.pCha_NotaTendencia);
                else
                    tblChamado.Cha_NotaTendencia = null;


                // Insere registro
                db.tblChamados.InsertOnSubmit(tblChamado);

                // Submete transação
                db.SubmitChanges();

                // The ticket row is already committed at this point, so a failure from here on
                // leaves a ticket without some of its children.
                if (!GravaChamadoInteracao(oHelpDesk))
                    throw new Exception("Erro ao gravar a interação do chamado: " + aErro );

                // Groups and subgroups follow the interactions, each on its own new context with
                // its own SubmitChanges.
                if (!GravaChamadoGrupoProblema(oHelpDesk))
                    throw new Exception("Erro ao gravar grupo do chamado!");

                if (!GravaChamadoSubGrupoProblema(oHelpDesk))
                    throw new Exception("Erro ao gravar subgrupo do chamado!");

            }
            catch (Exception Ex)
            {
                aErro = Ex.Message;
            }
        }
        #endregion

        #region "Chamado_GrupoProblema"

        /// <summary>
        /// Lists ticket-to-group links with each group's description, filtered by the search
        /// groups, with no ordering and no paging.
        /// </summary>
        internal virtual System.ComponentModel.IBindingList Chamado_SelecionaGrupoProblema(CYVIREN.FrameWork.Biblioteca.Dynamic.GrupoBusca[] aGruposBusca, ENT_Chamado_GrupoProblema oChamado_GrupoProblema, Type TipodaLista)
        {
            System.ComponentModel.IBindingList oLista;
            var aOpcoes = new TransactionOptions() { IsolationLevel = IsolationLevel.ReadUncommitted };
            using (TransactionScope aTransacao = new TransactionScope(TransactionScopeOption.Suppress, aOpcoes))
            {
                oLista = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);

                try
                {
                    aErro = "";

                    if (oChamado_GrupoProblema == null)
                        throw new Exception("Parâmetro <oChamado_Agendamento> não pode ser vazio.");

                    if (TipodaLista == null)
                        throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");

                    if (aGruposBusca == null)
                        throw new Exception("Parâmetro <aGrupoBusca> não pode ser vazio.");

                    if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                        db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new ChamadoMapping(pStringConexao);


                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    var ListaCliente = from chamado_grupoproblema in db.tblChamado_GrupoProblemas
                                       select new
                                       {
                                           // The description is read through the tblProblema_Grupo
                                           // association. LINQ to SQL turns that into a join in
                                           // the same query, so no extra query runs per row.
                                           IdHelpDesk = chamado_grupoproblema.HelpDesk_ID,
                                           PrG_Codigo = chamado_grupoproblema.PrG_Codigo,
                                           PrG_Descricao = chamado_grupoproblema.tblProblema_Grupo.PrG_Descricao,
                                       };

                    var ret = PredicadoDinamico.MontaPredicado(oChamado_GrupoProblema, ListaCliente, aGruposBusca, null);



                    if (!PredicadoDinamico.pErro.Equals(""))
                        throw new Exception(PredicadoDinamico.pErro);

                    foreach (var Registro in ret)
                    {
                        ENT_Chamado_GrupoProblema oEntidade = (ENT_Chamado_GrupoProblema)Activator.CreateInstance(oChamado_GrupoProblema.GetType());

                        // Convert.ToInt32 accepts the boxed ticket id and group code. A null would
                        // become 0.
                        oEntidade.pHelpDesk_ID = Convert.ToInt32(Registro.GetType().GetProperty("IdHelpDesk").GetValue(Registro, null));
                        oEntidade.pPrG_Codigo = Convert.ToInt32(Registro.GetType().GetProperty("PrG_Codigo").GetValue(Registro, null));
                        oEntidade.pPrG_Descricao = (string)Registro.GetType().GetProperty("PrG_Descricao").GetValue(Registro, null);

                        // Acrescenta o objeto em memória
                        TipodaLista.InvokeMember("Add",
                                                  System.Reflection.BindingFlags.InvokeMethod,
                                                  Type.DefaultBinder,
                                                  oLista,
                                                  new object[] { oEntidade });
                    }
                }
                catch (Exception Ex)
                {
                    aErro = Ex.Message;
                }

                return (System.ComponentModel.IBindingList)oLista;
            }
        }
        #endregion

        #region "Chamado_SubGrupoProblema"

        /// <summary>
        /// Lists ticket-to-subgroup links with the subgroup's description and questions, filtered
        /// by the search groups, with no ordering and no paging.
        /// </summary>
        internal virtual System.ComponentModel.IBindingList Chamado_SelecionaSubGrupoProblema(CYVIREN.FrameWork.Biblioteca.Dynamic.GrupoBusca[] aGruposBusca, ENT_Chamado_SubGrupoProblema oChamado_SubGrupoProblema, Type TipodaLista)
        {
            System.ComponentModel.IBindingList oLista;
            var aOpcoes = new TransactionOptions() { IsolationLevel = IsolationLevel.ReadUncommitted };
            using (TransactionScope aTransacao = new TransactionScope(TransactionScopeOption.Suppress, aOpcoes))
            {
                oLista = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);

                try
                {
                    aErro = "";

                    if (oChamado_SubGrupoProblema == null)
                        throw new Exception("Parâmetro <oChamado_Agendamento> não pode ser vazio.");

                    if (TipodaLista == null)
                        throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");

                    if (aGruposBusca == null)
                        throw new Exception("Parâmetro <aGrupoBusca> não pode ser vazio.");

                    if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                        db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new ChamadoMapping(pStringConexao);


                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    var ListaCliente = from chamado_subgrupoproblema in db.tblChamado_SubGrupoProblemas
                                       select new
                                       {
                                           // The description and the questions both come through
                                           // the tblProblema_SubGrupo association, joined inside
                                           // the single query.
                                           IdHelpDesk = chamado_subgrupoproblema.HelpDesk_ID,
                                           PrS_Codigo = chamado_subgrupoproblema.PrS_Codigo,
                                           PrS_Descricao = chamado_subgrupoproblema.tblProblema_SubGrupo.PrS_Descricao,
                                           PrS_Questionamentos = chamado_subgrupoproblema.tblProblema_SubGrupo.PrS_Questionamentos
                                       };


                    var ret = PredicadoDinamico.MontaPredicado(oChamado_SubGrupoProblema, ListaCliente, aGruposBusca, null);

                    if (!PredicadoDinamico.pErro.Equals(""))
                        throw new Exception(PredicadoDinamico.pErro);

                    foreach (var Registro in ret)
                    {
                        ENT_Chamado_SubGrupoProblema oEntidade = (ENT_Chamado_SubGrupoProblema)Activator.CreateInstance(oChamado_SubGrupoProblema.GetType());

                        oEntidade.pHelpDesk_ID = Convert.ToInt32(Registro.GetType().GetProperty("IdHelpDesk").GetValue(Registro, null));
                        oEntidade.pPrS_Codigo = Convert.ToInt32(Registro.GetType().GetProperty("PrS_Codigo").GetValue(Registro, null));
                        oEntidade.pPrS_Descricao = (string)Registro.GetType().GetProperty("PrS_Descricao").GetValue(Registro, null);
                        // A NULL questions text is assigned as null here, while the catalogue
                        // query skips the assignment instead.
                        oEntidade.pPrS_Questionamentos = (string)Registro.GetType().GetProperty("PrS_Questionamentos").GetValue(Registro, null);

                        // Acrescenta o objeto em memória
                        TipodaLista.InvokeMember("Add",
                                                  System.Reflection.BindingFlags.InvokeMethod,
                                                  Type.DefaultBinder,
                                                  oLista,
                                                  new object[] { oEntidade });
                    }
                }
                catch (Exception Ex)
                {
                    aErro = Ex.Message;
                }

                return (System.ComponentModel.IBindingList)oLista;
            }
        }
        #endregion

        #region "Chamado_Interacao"

        /// <summary>
        /// Inserts one interaction row per item in the ticket's list, all in a single
        /// SubmitChanges. An empty list submits nothing and returns true.
        /// </summary>
        private bool GravaChamadoInteracao(ENT_HelpDesk oHelpDesk)
        {
            try
            {
                #region Salva Lancamento

                // Seta mensagem de erro como vazio
                aErro = "";

                if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                    db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                else
                    db = new ChamadoMapping(pStringConexao);


                if (!aErro.Equals(""))
                    throw new Exception(aErro);

                // Ids are assigned locally from the highest existing one. For example, with a
                // highest id of 100, three items get 101, 102 and 103.
                var IdInteracao = (db.tblChamado_Interacaos.Max(c => (int?)c.ChI_Codigo) ?? 0) + 1;

                // A null pListaChamados throws in this foreach, so the method returns false with
                // nothing inserted. Chamado_Incluir and Chamado_Alterar then stop before the group
                // and subgroup steps.
                foreach (ENT_Chamado item in oHelpDesk.pListaChamados)
                {
                    // Cria uma linha na tabela
                    var Registro = new tblChamado_Interacao();
                    // Popula a linha
                    Registro.ChI_Codigo = IdInteracao;
                    // oHelpDesk.pId must hold the ticket id. Chamado_Incluir sets it from Max + 1,
                    // and Chamado_Alterar takes it from the caller.
                    Registro.Cha_Codigo = oHelpDesk.pId.Value;
                    Registro.ChI_Autor = item.pAutor;
                    Registro.ChI_Comentario = item.pComentario;
                    // The interaction type enum is stored as its number.
                    Registro.ChI_Tipo = Convert.ToInt32(item.pTipo);
                    Registro.ChI_Data = item.pData;

                    // Executa Insert
                    db.tblChamado_Interacaos.InsertOnSubmit(Registro);
                    // The counter moves forward only in memory. Nothing is reserved in the
                    // database until SubmitChanges.
                    IdInteracao = IdInteracao + 1;
                }

                // Submete alterações
                db.SubmitChanges();

                return true;
                #endregion
            }
            catch (Exception Ex)
            {
                aErro = Ex.Message;
                return false;
            }
        }
        #endregion

        #region "Catalogo de Servicos"
        /// <summary>
        /// Lists the service catalogue: problem subgroups with their group, owning client and
        /// default G/U/T scores. This is the only query here that applies pPaginacao.
        /// </summary>
        internal virtual System.ComponentModel.IBindingList CatalogoServicos_Seleciona(CYVIREN.FrameWork.Biblioteca.Dynamic.GrupoBusca[] aGruposBusca, ENT_Problema_SubGrupo oProblema_SubGrupo, Type TipodaLista)
        {
            System.ComponentModel.IBindingList oLista;
            var aOpcoes = new TransactionOptions() { IsolationLevel = IsolationLevel.ReadUncommitted };
            using (TransactionScope aTransacao = new TransactionScope(TransactionScopeOption.Suppress, aOpcoes))
            {
                oLista = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);

                try
                {
                    aErro = "";

                    // Validation runs before the mapping is built, so a null argument returns
                    // without opening a connection.
                    if (oProblema_SubGrupo == null)
                        throw new Exception("Parâmetro <oProblema_SubGrupo> não pode ser vazio.");

                    if (TipodaLista == null)
                        throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");

                    if (aGruposBusca == null)
                        throw new Exception("Parâmetro <aGrupoBusca> não pode ser vazio.");

                    if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                        db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new ChamadoMapping(pStringConexao);


                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    var ListaCliente = from problema_subgrupo in db.tblProblema_SubGrupos
                                       from cliente in db.tblClientes.Where(x => (int?)x.Pes_Codigo == problema_subgrupo.Pes_CodigoCliente).DefaultIfEmpty()

                                       select new
                                       {
                                           // The client is joined with Where plus DefaultIfEmpty,
                                           // a left outer join, so a subgroup with no owning
                                           // client is listed with Pes_Fantasia null. Pes_Codigo
                                           // is cast to int? so it can be compared with the
                                           // nullable Pes_CodigoCliente. The group description
                                           // comes through the tblProblema_Grupo association in
                                           // the same query. PrS_Ativo is exposed as text for the
                                           // string cast in the loop.
                                           PrS_Codigo = problema_subgrupo.PrS_Codigo,
                                           PrG_Codigo = problema_subgrupo.PrG_Codigo,
                                           PrG_Descricao = problema_subgrupo.tblProblema_Grupo.PrG_Descricao,
                                           PrS_Descricao = problema_subgrupo.PrS_Descricao,
                                           PrS_Ativo = Convert.ToString(problema_subgrupo.PrS_Ativo),
                                           PrS_Questionamentos = problema_subgrupo.PrS_Questionamentos,
                                           Pes_CodigoCliente = problema_subgrupo.Pes_CodigoCliente,
                                           Pes_Fantasia = cliente.Pes_Fantasia,
                                           PrS_NotaGravidade = problema_subgrupo.PrS_NotaGravidade,
                                           PrS_NotaUrgencia = problema_subgrupo.PrS_NotaUrgencia,
                                           PrS_NotaTendencia = problema_subgrupo.PrS_NotaTendencia,
                                       };

                    // Passes pPaginacao, so only the requested page comes back. Unlike
                    // HelpDesk_Seleciona, no OrderBy is applied before it here.
                    var ret = PredicadoDinamico.MontaPredicado(oProblema_SubGrupo, ListaCliente, aGruposBusca, pPaginacao);

                    if (!PredicadoDinamico.pErro.Equals(""))
                        throw new Exception(PredicadoDinamico.pErro);
                    foreach (var Registro in ret)
                    {
                        ENT_Problema_SubGrupo oEntidade = (ENT_Problema_SubGrupo)Activator.CreateInstance(oProblema_SubGrupo.GetType());

                        // Codes go through Convert.ToInt32 and the client code through a nullable
                        // cast, so a subgroup without a client keeps a null client id.
                        oEntidade.pPrS_Codigo = Convert.ToInt32(Registro.GetType().GetProperty("PrS_Codigo").GetValue(Registro, null));
                        oEntidade.pPes_CodigoCliente = (int?)Registro.GetType().GetProperty("Pes_CodigoCliente").GetValue(Registro, null);
                        oEntidade.pPes_Fantasia = (string)Registro.GetType().GetProperty("Pes_Fantasia").GetValue(Registro, null);
                        oEntidade.pPrG_Codigo = Convert.ToInt32(Registro.GetType().GetProperty("PrG_Codigo").GetValue(Registro, null));
                        oEntidade.pPrG_Descricao = (string)Registro.GetType().GetProperty("PrG_Descricao").GetValue(Registro, null);
                        oEntidade.pPrS_Descricao = (string)Registro.GetType().GetProperty("PrS_Descricao").GetValue(Registro, null);
                        // PrS_Ativo arrives as the text made by Convert.ToString in the
                        // projection.
                        oEntidade.pPrS_Ativo = (string)Registro.GetType().GetProperty("PrS_Ativo").GetValue(Registro, null);
                        // Null columns are skipped, so the entity keeps its default for questions
                        // and for each score.
                        if (Registro.GetType().GetProperty("PrS_Questionamentos").GetValue(Registro, null) != null)
                            oEntidade.pPrS_Questionamentos = (string)Registro.GetType().GetProperty("PrS_Questionamentos").GetValue(Registro, null);
                        if (Registro.GetType().GetProperty("PrS_NotaGravidade").GetValue(Registro, null) != null)
                            oEntidade.pPrS_NotaGravidade = (GUT_Gravidade)Registro.GetType().GetProperty("PrS_NotaGravidade").GetValue(Registro, null);
                        if (Registro.GetType().GetProperty("PrS_NotaUrgencia").GetValue(Registro, null) != null)
                            oEntidade.pPrS_NotaUrgencia = (GUT_Urgencia)Registro.GetType().GetProperty("PrS_NotaUrgencia").GetValue(Registro, null);
                        if (Registro.GetType().GetProperty("PrS_NotaTendencia").GetValue(Registro, null) != null)
                            oEntidade.pPrS_NotaTendencia = (GUT_Tendencia)Registro.GetType().GetProperty("PrS_NotaTendencia").GetValue(Registro, null);




                        // Acrescenta o objeto em memória
                        TipodaLista.InvokeMember("Add",
                                                  System.Reflection.BindingFlags.InvokeMethod,
                                                  Type.DefaultBinder,
                                                  oLista,
                                                  new object[] { oEntidade });
                    }
                }
                catch (Exception Ex)
                {
                    aErro = Ex.Message;
                }

                return (System.ComponentModel.IBindingList)oLista;
            }
        }
        #endregion

        #region "Relatórios"

        #region "Monitoramento"

        /// <summary>
        /// Support summary per client for the period, compared with the previous period, read from
        /// a stored procedure. A null date or client is passed to the procedure as a null argument.
        /// </summary>
        internal virtual System.ComponentModel.IBindingList MonitoramentoResumo_Seleciona(ENT_Chamado_Resumo oChamado_Resumo, Type TipodaLista, DateTime? DataInicial, DateTime? DataFinal, int? Pes_CodigoCliente)
        {
            System.ComponentModel.IBindingList oLista;
            var aOpcoes = new TransactionOptions() { IsolationLevel = IsolationLevel.ReadUncommitted };
            using (TransactionScope aTransacao = new TransactionScope(TransactionScopeOption.Suppress, aOpcoes))
            {
                oLista = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);

                try
                {
                    aErro = "";

                    // There are no search groups here. The stored procedure filters by period and
                    // client through its three parameters.
                    if (oChamado_Resumo == null)
                        throw new Exception("Parâmetro <oChamado_Resumo> não pode ser vazio.");

                    if (TipodaLista == null)
                        throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");



                    if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                        db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new ChamadoMapping(pStringConexao);


                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    // Seta modo de consulta como não gerenciamento            
                    db.ObjectTrackingEnabled = false;

                    // Tracking was switched off above before any query ran, as LINQ to SQL
                    // requires for that setting. The report rows are only read and never
                    // submitted.
                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    // Chama SP
                    var ret = db.SP_Chamados_ResumoAtendimento(DataInicial, DataFinal, Pes_CodigoCliente).ToList();
                    // ToList has already read the whole procedure result, so the loop maps rows
                    // from memory after the database reader is closed.
                    foreach (var Registro in ret)
                    {
                        ENT_Chamado_Resumo oEntidade = (ENT_Chamado_Resumo)Activator.CreateInstance(oChamado_Resumo.GetType());

                        // Each row becomes one client line. For each kind of total, the row
                        // carries the previous-period value, the current value and the procedure's
                        // difference. They are copied as they come, with no arithmetic done here.
                        oEntidade.pPes_CodigoCliente = (int)Registro.Pes_Codigo;
                        oEntidade.pPes_FantasiaCliente = Registro.Pes_Fantasia;
                        // Each total is read with .Value, so a NULL from the procedure throws. The
                        // rows mapped so far are returned with pErro set.
                        oEntidade.pTotalGeralPeriodoANT = (int)Registro.TotalGeralPeriodoANT.Value;
                        oEntidade.pTotalGeralPeriodo = (int)Registro.TotalGeralPeriodo.Value;
                        oEntidade.pTotalDifGeral = (int)Registro.DifTotalGeral.Value;
                        oEntidade.pTotalProblemasPeriodoANT = (int)Registro.TotalProblemasPeriodoANT.Value;
                        oEntidade.pTotalProblemasPeriodo = (int)Registro.TotalProblemasPeriodo.Value;
                        oEntidade.pTotalDifProblemas = (int)Registro.DifTotalProblemas.Value;
                        oEntidade.pTotalTarefasPeriodoANT = (int)Registro.TotalTarefasPeriodoANT.Value;
                        oEntidade.pTotalTarefasPeriodo = (int)Registro.TotalTarefasPeriodo.Value;
                        oEntidade.pTotalDifTarefas = (int)Registro.DifTotalTarefas.Value;
                        oEntidade.pTotalDuvidasPeriodoANT = (int)Registro.TotalDuvidaPeriodoANT.Value;
                        oEntidade.pTotalDuvidasPeriodo = (int)Registro.TotalDuvidaPeriodo.Value;
                        oEntidade.pTotalDifDuvidas = (int)Registro.DifTotalDuvida.Value;
                        oEntidade.pTotalMonitoramentoPeriodoANT = (int)Registro.TotalMonitoramentoPeriodoANT.Value;
                        oEntidade.pTotalMonitoramentoPeriodo = (int)Registro.TotalMonitoramentoPeriodo.Value;
                        oEntidade.pTotalDifMonitoramento = (int)Registro.DifTotalMonitoramento.Value;



                        // Acrescenta o objeto em memória
                        TipodaLista.InvokeMember("Add",
                                                  System.Reflection.BindingFlags.InvokeMethod,
                                                  Type.DefaultBinder,
                                                  oLista,
                                                  new object[] { oEntidade });
                    }
                }
                catch (Exception Ex)
                {
                    aErro = Ex.Message;
                }

                return (System.ComponentModel.IBindingList)oLista;
            }
        }

        #endregion

        #region "Backups"

        /// <summary>
        /// Backup report per equipment and task for the period, read from a stored procedure. It
        /// maps the same way as the summary report.
        /// </summary>
        internal virtual System.ComponentModel.IBindingList Backups_Relatorios(ENT_RelatorioBackups oBackup, Type TipodaLista, DateTime? DataInicial, DateTime? DataFinal, int? Pes_CodigoCliente)
        {
            System.ComponentModel.IBindingList oLista;
            var aOpcoes = new TransactionOptions() { IsolationLevel = IsolationLevel.ReadUncommitted };
            using (TransactionScope aTransacao = new TransactionScope(TransactionScopeOption.Suppress, aOpcoes))
            {
                oLista = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);

                try
                {
                    aErro = "";

                    // Same shape as the summary report: no search groups, and the procedure
                    // filters by period and client.
                    if (oBackup == null)
                        throw new Exception("Parâmetro <oBackup> não pode ser vazio.");

                    if (TipodaLista == null)
                        throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");



                    if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                        db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new ChamadoMapping(pStringConexao);


                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    // Seta modo de consulta como não gerenciamento            
                    db.ObjectTrackingEnabled = false;

                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    // Chama SP
                    var ret = db.SP_Equipamento_Relatorio_Backups(DataInicial, DataFinal, Pes_CodigoCliente).ToList();
                    // Each row is one equipment and backup task. The client name and task name are
                    // copied as returned.
                    foreach (var Registro in ret)
                    {
                        ENT_RelatorioBackups oEntidade = (ENT_RelatorioBackups)Activator.CreateInstance(oBackup.GetType());

                        oEntidade.pEqu_Codigo = Registro.Equ_Codigo;
                        oEntidade.pEqu_Nome = Registro.Equ_Nome;
                        oEntidade.pPes_FantasiaCliente = Registro.Pes_Fantasia;
                        oEntidade.pEBL_NomeTarefa = Registro.EBL_NomeTarefa;
                        // The averages are read with .Value, so a NULL average stops the mapping
                        // with the rows so far kept. MediaTempo is copied as it comes.
                        oEntidade.pMediaCopiados = Registro.MediaCopiados.Value;
                        oEntidade.pMediaErrosReparados = Registro.MediaErrosReparados.Value;
                        oEntidade.pMediaTempo = Registro.MediaTempo;

                        // Acrescenta o objeto em memória
                        TipodaLista.InvokeMember("Add",
                                                  System.Reflection.BindingFlags.InvokeMethod,
                                                  Type.DefaultBinder,
                                                  oLista,
                                                  new object[] { oEntidade });
                    }
                }
                catch (Exception Ex)
                {
                    aErro = Ex.Message;
                }

                return (System.ComponentModel.IBindingList)oLista;
            }
        }

        #endregion

        #region "Chamados"

        #region "Evolução de Atendimento"

        /// <summary>
        /// Monthly ticket count and service times per client and channel for the period, read from
        /// a stored procedure.
        /// </summary>
        internal virtual System.ComponentModel.IBindingList Chamados_EvolucaoAtendimento_Canal(ENT_Chamado_EvolucaoAtendimento_Canal oChamado_Evolucao, Type TipodaLista, DateTime? DataInicial, DateTime? DataFinal, int? Pes_CodigoCliente)
        {
            System.ComponentModel.IBindingList oLista;
            var aOpcoes = new TransactionOptions() { IsolationLevel = IsolationLevel.ReadUncommitted };
            using (TransactionScope aTransacao = new TransactionScope(TransactionScopeOption.Suppress, aOpcoes))
            {
                oLista = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);

                try
                {
                    aErro = "";

                    if (oChamado_Evolucao == null)
                        throw new Exception("Parâmetro <oChamado_Evolucao> não pode ser vazio.");

                    if (TipodaLista == null)
                        throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");



                    if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                        db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new ChamadoMapping(pStringConexao);


                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    // Seta modo de consulta como não gerenciamento            
                    db.ObjectTrackingEnabled = false;

                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    // Chama SP
                    var ret = db.SP_Chamados_Relatorio_EvolucaoAtendimentoPorCanal(DataInicial, DataFinal, Pes_CodigoCliente).ToList();
                    // The procedure result is already a list, so mapping works from memory. Each
                    // row gives one client, channel and month with its totals.
                    foreach (var Registro in ret)
                    {
                        ENT_Chamado_EvolucaoAtendimento_Canal oEntidade = (ENT_Chamado_EvolucaoAtendimento_Canal)Activator.CreateInstance(oChamado_Evolucao.GetType());

                        oEntidade.pPes_CodigoCliente = (int)Registro.Pes_Codigo;
                        oEntidade.pPes_FantasiaCliente = Registro.Pes_Fantasia;
                        // The channel number is shown as its enum name. A number with no enum
                        // member turns into its digits as text.
                        var Canal = (Canal)Registro.Canal;
                        oEntidade.pCanal = Canal.ToString();
                        string NomeMes = string.Empty;

                        // Month names carry a two-digit prefix, so sorting as text keeps calendar
                        // order, for example "02 Fevereiro" before "10 Outubro". A month outside 1
                        // to 12 gives an empty name.
                        switch (Registro.Mes)
                        {
                            case 1:
                                NomeMes = "01 Janeiro";
                                break;
                            case 2:
                                NomeMes = "02 Fevereiro";
                                break;
                            case 3:
                                NomeMes = "03 Março";
                                break;
                            case 4:
                                NomeMes = "04 Abril";
                                break;
                            case 5:
                                NomeMes = "05 Maio";
                                break;
                            case 6:
                                NomeMes = "06 Junho";
                                break;
                            case 7:
                                NomeMes = "07 Julho";
                                break;
                            case 8:
                                NomeMes = "08 Agosto";
                                break;
                            case 9:
                                NomeMes = "09 Setembro";
                                break;
                            case 10:
                                NomeMes = "10 Outubro";
                                break;
                            case 11:
                                NomeMes = "11 Novembro";
                                break;
                            case 12:
                                NomeMes = "12 Dezembro";
                                break;
                        }

                        oEntidade.pMes = NomeMes;
                        // TotalChamados is read with .Value, so a NULL count throws and ends the
                        // mapping.
                        oEntidade.pTotalChamados = Registro.TotalChamados.Value;


                        // A null time leaves the property at its default instead of zero.
                        if (Registro.TotalTempoAtendimento != null)
                        {
                            // The procedure's value is taken as whole minutes. Convert.ToInt32
                            // rounds any fraction to the nearest integer, with halves going to the
                            // even one, and 90 becomes 1 hour 30 minutes.
                            var Datatime = TimeSpan.FromMinutes((double)Convert.ToInt32(Registro.TotalTempoAtendimento));
                            oEntidade.pTotalTempoAtendimento = Datatime;
                        }

                        if (Registro.MediaTempoAtendimento != null)
                        {
                            // The average service time uses the same whole-minute conversion. A
                            // NULL average leaves the property at its default.
                            var Datatime = TimeSpan.FromMinutes((double)Convert.ToInt32(Registro.MediaTempoAtendimento));
                            oEntidade.pMediaTempoAtendimento = Datatime;
                        }

                        if (Registro.MediaInicioAtendimento != null)
                        {
                            // Same conversion for the average time until service starts.
                            var Datatime = TimeSpan.FromMinutes((double)Convert.ToInt32(Registro.MediaInicioAtendimento));
                            oEntidade.pMediaTempoInicioAtendimento = Datatime;
                        }


                        // Acrescenta o objeto em memória
                        TipodaLista.InvokeMember("Add",
                                                  System.Reflection.BindingFlags.InvokeMethod,
                                                  Type.DefaultBinder,
                                                  oLista,
                                                  new object[] { oEntidade });
                    }
                }
                catch (Exception Ex)
                {
                    aErro = Ex.Message;
                }

                return (System.ComponentModel.IBindingList)oLista;
            }
        }

        /// <summary>
        /// Monthly ticket count per client and category for the period. The month label also
        /// carries the year, so several years can be shown side by side.
        /// </summary>
        internal virtual System.ComponentModel.IBindingList Chamados_EvolucaoAtendimento_Categoria(ENT_Chamado_EvolucaoAtendimento_Categoria oChamado_Evolucao, Type TipodaLista, DateTime? DataInicial, DateTime? DataFinal, int? Pes_CodigoCliente)
        {
            System.ComponentModel.IBindingList oLista;
            var aOpcoes = new TransactionOptions() { IsolationLevel = IsolationLevel.ReadUncommitted };
            using (TransactionScope aTransacao = new TransactionScope(TransactionScopeOption.Suppress, aOpcoes))
            {
                oLista = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);

                try
                {
                    aErro = "";

                    if (oChamado_Evolucao == null)
                        throw new Exception("Parâmetro <oChamado_Evolucao> não pode ser vazio.");

                    if (TipodaLista == null)
                        throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");



                    if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                        db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new ChamadoMapping(pStringConexao);


                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    // Seta modo de consulta como não gerenciamento            
                    db.ObjectTrackingEnabled = false;

                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    // Chama SP
                    var ret = db.SP_Chamados_Relatorio_EvolucaoAtendimentoPorCategoria(DataInicial, DataFinal, Pes_CodigoCliente).ToList();
                    // Each row carries the client, category, month, year and count, and the month
                    // label is built below.
                    foreach (var Registro in ret)
                    {
                        ENT_Chamado_EvolucaoAtendimento_Categoria oEntidade = (ENT_Chamado_EvolucaoAtendimento_Categoria)Activator.CreateInstance(oChamado_Evolucao.GetType());

                        oEntidade.pPes_CodigoCliente = (int)Registro.Pes_Codigo;
                        oEntidade.pPes_FantasiaCliente = Registro.Pes_Fantasia;
                        oEntidade.pCategoria = Registro.Categoria;
                        string NomeMes = string.Empty;

                        // Same month table as the channel report. An unknown month leaves NomeMes
                        // empty, and the label then starts with the slash.
                        switch (Registro.Mes)
                        {
                            case 1:
                                NomeMes = "01 Janeiro";
                                break;
                            case 2:
                                NomeMes = "02 Fevereiro";
                                break;
                            case 3:
                                NomeMes = "03 Março";
                                break;
                            case 4:
                                NomeMes = "04 Abril";
                                break;
                            case 5:
                                NomeMes = "05 Maio";
                                break;
                            case 6:
                                NomeMes = "06 Junho";
                                break;
                            case 7:
                                NomeMes = "07 Julho";
                                break;
                            case 8:
                                NomeMes = "08 Agosto";
                                break;
                            case 9:
                                NomeMes = "09 Setembro";
                                break;
                            case 10:
                                NomeMes = "10 Outubro";
                                break;
                            case 11:
                                NomeMes = "11 Novembro";
                                break;
                            case 12:
                                NomeMes = "12 Dezembro";
                                break;
                        }

                        // The label is the month name plus "/" and the year, for example "03
                        // Março/" followed by the year. The year is also kept separately in pAno
                        // for sorting. A NULL year throws at .Value.
                        oEntidade.pMes = NomeMes + "/" + Convert.ToString(Registro.Ano.Value);
                        oEntidade.pAno = Registro.Ano.Value;
                        // A NULL count throws at .Value and ends the mapping with the rows so far
                        // kept.
                        oEntidade.pTotalChamados = Registro.TotalChamados.Value;



                        // Acrescenta o objeto em memória
                        TipodaLista.InvokeMember("Add",
                                                  System.Reflection.BindingFlags.InvokeMethod,
                                                  Type.DefaultBinder,
                                                  oLista,
                                                  new object[] { oEntidade });
                    }
                }
                catch (Exception Ex)
                {
                    aErro = Ex.Message;
                }

                return (System.ComponentModel.IBindingList)oLista;
            }
        }

        /// <summary>
        /// Monthly ticket count per client and department for the period. It uses the same month
        /// and year labels as the category report.
        /// </summary>
        internal virtual System.ComponentModel.IBindingList Chamados_EvolucaoAtendimento_Departamento(ENT_Chamado_EvolucaoAtendimento_Departamentos oChamado_Evolucao, Type TipodaLista, DateTime? DataInicial, DateTime? DataFinal, int? Pes_CodigoCliente)
        {
            System.ComponentModel.IBindingList oLista;
            var aOpcoes = new TransactionOptions() { IsolationLevel = IsolationLevel.ReadUncommitted };
            using (TransactionScope aTransacao = new TransactionScope(TransactionScopeOption.Suppress, aOpcoes))
            {
                oLista = (System.ComponentModel.IBindingList)Activator.CreateInstance(TipodaLista);

                try
                {
                    aErro = "";

                    if (oChamado_Evolucao == null)
                        throw new Exception("Parâmetro <oChamado_Evolucao> não pode ser vazio.");

                    if (TipodaLista == null)
                        throw new Exception("Parâmetro <TipodaLista> não pode ser vazio.");



                    if (CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current != null)
                        db = new ChamadoMapping(CYVIREN.FrameWork.Biblioteca.DataBase.DbConnectionScope.Current.GetOpenConnection(System.Data.SqlClient.SqlClientFactory.Instance, pStringConexao));
                    else
                        db = new ChamadoMapping(pStringConexao);


                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    // Seta modo de consulta como não gerenciamento            
                    db.ObjectTrackingEnabled = false;

                    if (!aErro.Equals(""))
                        throw new Exception(aErro);

                    // Chama SP
                    var ret = db.SP_Chamados_Relatorio_EvolucaoAtendimentoPorDepartamento(DataInicial, DataFinal, Pes_CodigoCliente).ToList();
                    // Each row carries the client, department, month, year and count.
                    foreach (var Registro in ret)
                    {
                        ENT_Chamado_EvolucaoAtendimento_Departamentos oEntidade = (ENT_Chamado_EvolucaoAtendimento_Departamentos)Activator.CreateInstance(oChamado_Evolucao.GetType());

                        oEntidade.pPes_CodigoCliente = (int)Registro.Pes_Codigo;
                        oEntidade.pPes_FantasiaCliente = Registro.Pes_Fantasia;
                        oEntidade.pDepartamento = Registro.Departamento;
                        string NomeMes = string.Empty;

                        // The switch gives the same two-digit month names as the other two monthly
                        // reports.
                        switch (Registro.Mes)
                        {
                            case 1:
                                NomeMes = "01 Janeiro";
                                break;
                            case 2:
                                NomeMes = "02 Fevereiro";
                                break;
                            case 3:
                                NomeMes = "03 Março";
                                break;
                            case 4:
                                NomeMes = "04 Abril";
                                break;
                            case 5:
                                NomeMes = "05 Maio";
                                break;
                            case 6:
                                NomeMes = "06 Junho";
                                break;
                            case 7:
                                NomeMes = "07 Julho";
                                break;
                            case 8:
                                NomeMes = "08 Agosto";
                                break;
                            case 9:
                                NomeMes = "09 Setembro";
                                break;
                            case 10:
                                NomeMes = "10 Outubro";
                                break;
                            case 11:
                                NomeMes = "11 Novembro";
                                break;
                            case 12:
                                NomeMes = "12 Dezembro";
                                break;
                        }

                        // The label joins the month and year in the same form as the category
                        // report, and pAno keeps the numeric year.
                        oEntidade.pMes = NomeMes + "/" + Convert.ToString(Registro.Ano.Value);
                        oEntidade.pAno = Registro.Ano.Value;
                        // TotalChamados is read with .Value, so a NULL count ends the mapping with
                        // earlier rows kept.
                        oEntidade.pTotalChamados = Registro.TotalChamados.Value;


                        // Acrescenta o objeto em memória
                        TipodaLista.InvokeMember("Add",
                                                  System.Reflection.BindingFlags.InvokeMethod,
                                                  Type.DefaultBinder,
                                                  oLista,
                                                  new object[] { oEntidade });
                    }
                }
                catch (Exception Ex)
                {
                    aErro = Ex.Message;
                }

                return (System.ComponentModel.IBindingList)oLista;
            }
        }
        #endregion

        #endregion

        #endregion

        #endregion
    }
}
