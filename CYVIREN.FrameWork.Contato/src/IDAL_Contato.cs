/*
 * Data access for contacts through a ContatoMapping context that is created anew on each call. It
 * uses the open connection of the current DbConnectionScope when there is one, otherwise
 * pStringConexao. Reads join each contact with its client link, hand the query to
 * PredicadoDinamico for search groups and paging, and copy the rows into a list type chosen by the
 * caller. Inserts, updates and deletes are queued and sent in one SubmitChanges at the end. No
 * method throws: each clears pErro on entry and stores any failure message there for the business
 * layer to check.
 */
using System;
using System.Linq;
using System.Data.Sql;
using System.Data.SqlClient;
using System.ComponentModel;
using CYVIREN.FrameWork.Biblioteca.DataBase;

namespace CYVIREN.FrameWork.Contato
{
    public abstract class IDAL_Contato
    {
        #region Method and Variables

        #region Paginacao
        /// <summary>
        /// Created on first read and kept for this object's lifetime, so the page set by the
        /// business layer's paging methods is the one Contato_Seleciona passes to MontaPredicado.
        /// </summary>
        private Paginacao aPaginacao;
        public virtual Paginacao pPaginacao
        {
            get { if (aPaginacao == null) aPaginacao = new Paginacao(); return aPaginacao; }
        }
        #endregion
        #region StringConexao

        /// <summary>
        /// Neither accessor throws. The setter rejects an empty value by keeping the previous
        /// string and recording a message, and the getter returns "" with a message when nothing is
        /// stored, so callers must check aErro after using it.
        /// </summary>
        internal virtual string pStringConexao
        {
            get { if (aStringConexao.Equals("")) { aErro = "Não existe string de conexão informada."; return ""; } else return aStringConexao; }
            set { if (value == "") { aErro = "Informe uma string de conexão com o banco de dados."; } else aStringConexao = value; }
        }
        #endregion
        #region Erro
        private string aErro = "";
        private string aStringConexao = "";
        internal virtual string pErro { get { return aErro; } set { aErro = value; } }
        #endregion
        #region Implementations
        /// <summary>
        /// Reassigned at the start of every operation, so no context is reused across calls.
        /// </summary>
        private ContatoMapping db = null;

        #region Contato

        /// <summary>
        /// Contacts with the client each is linked to (cliente_contatoPes_Codigo, null when none),
        /// filtered by the search groups and paged by pPaginacao.
        /// </summary>
        internal virtual IBindingList Contato_Seleciona(CYVIREN.FrameWork.Biblioteca.Dynamic.GrupoBusca[] aGruposBusca, ENT_Contato oContato, Type TipodaLista)
        {
            IBindingList oLista;
            // Suppress runs the read outside any ambient transaction, so it is not enlisted in a
            // caller's transaction scope.
            var aOpcoes = new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted };
            using (var aTransacao = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Suppress, aOpcoes))
            {
                // The result list is created before the parameter checks, so on a failure inside
                // the try the caller still gets a list holding whatever rows were added before the
                // error.
                oLista = (IBindingList)Activator.CreateInstance(TipodaLista);

                try
                {
                    aErro = "";

                    if (oContato == null) { throw new Exception("Parâmetro <Contato> não pode ser vazio."); }
                    if (TipodaLista == null) { throw new Exception("Parâmetro <TipodaLista> não pode ser vazio."); }
                    if (aGruposBusca == null) { throw new Exception("Parâmetro <aGrupoBusca> não pode ser vazio."); }

                    // Reading pStringConexao here may set aErro instead of throwing; aErro was
                    // cleared just above, so the check that follows sees only this call's
                    // problems.
                    if (DbConnectionScope.Current != null) db = new ContatoMapping(DbConnectionScope.Current.GetOpenConnection((SqlClientFactory.Instance), pStringConexao)); else db = new ContatoMapping(pStringConexao);

                    if (!aErro.Equals("")) throw new Exception(aErro);

                    // Left join: DefaultIfEmpty keeps contacts with no client link, and the int?
                    // cast gives null for them. A contact linked to several clients yields one row
                    // per link.
                    var ListaContato = from contato in db.tblContatos
                                       from cliente_contato in db.tblCliente_Contatos.Where(x => x.Con_Codigo == contato.Con_Codigo).DefaultIfEmpty()
                                       select new
                                       {
                                           Con_Codigo = contato.Con_Codigo,
                                           Con_Descricao = contato.Con_Descricao,
                                           Con_Tipo = contato.Con_Tipo,
                                           Con_ProcurarPor = contato.Con_ProcurarPor,
                                           cliente_contatoPes_Codigo = (int?)cliente_contato.Pes_Codigo
                                       };

                    // The query is ordered by Con_Codigo before it is handed, with oContato, the
                    // search groups and the current page, to MontaPredicado, which reports
                    // problems through its static pErro.
                    var ret = CYVIREN.FrameWork.Biblioteca.Dynamic.PredicadoDinamico.MontaPredicado(oContato, ListaContato.OrderBy(x => x.Con_Codigo), aGruposBusca, pPaginacao);

                    if (!CYVIREN.FrameWork.Biblioteca.Dynamic.PredicadoDinamico.pErro.Equals(""))
                        throw new Exception(CYVIREN.FrameWork.Biblioteca.Dynamic.PredicadoDinamico.pErro);

                    foreach (var Registro in ret)
                    {
                        // Each row becomes a new instance of oContato's runtime type, so passing a
                        // subclass yields subclass entities; fields are read by reflection because
                        // ret is not statically typed.
                        ENT_Contato oEntidade = (ENT_Contato)Activator.CreateInstance(oContato.GetType());

                        oEntidade.pCon_Codigo = (int)Registro.GetType().GetProperty("Con_Codigo").GetValue(Registro, null);
                        oEntidade.pCon_Descricao = (string)Registro.GetType().GetProperty("Con_Descricao").GetValue(Registro, null);
                        // The type is stored as the enum name with spaces for underscores.
                        oEntidade.pCon_Tipo = (ENT_Contato.TipoContato)Enum.Parse(typeof(ENT_Contato.TipoContato), ((string)Registro.GetType().GetProperty("Con_Tipo").GetValue(Registro, null)).Replace(" ", "_"));
                        oEntidade.pCon_ProcurarPor = (string)Registro.GetType().GetProperty("Con_ProcurarPor").GetValue(Registro, null);

                        // Acrescenta o objeto em memória
                        TipodaLista.InvokeMember("Add", System.Reflection.BindingFlags.InvokeMethod, Type.DefaultBinder, oLista, new object[] { oEntidade });
                    }
                }
                catch (Exception e)
                {
                    aErro = e.Message;
                }

                // Returned even when aErro was set, so callers must check pErro rather than test
                // for an empty list.
                return oLista;
            }
        }

        internal virtual void Contato_Manutencao(IBindingList lContato)
        {
            try
            {
                aErro = "";
                if (lContato == null) { throw new Exception("Parâmetro <lContato> não pode ser vazio."); }


                if (DbConnectionScope.Current != null) db = new ContatoMapping(DbConnectionScope.Current.GetOpenConnection((SqlClientFactory.Instance), pStringConexao)); else db = new ContatoMapping(pStringConexao);

                if (!aErro.Equals("")) throw new Exception(aErro);


                // New codes start at the current maximum plus one; for example, with a maximum of
                // 41, two new contacts get 42 and 43. The Count check avoids calling Max on an
                // empty table, where the first code stays 1.
                int aCod_Contato = 1;

                if (db.tblContatos.Count() > 0)
                    aCod_Contato = db.tblContatos.Max(contato => contato.Con_Codigo) + 1;

                tblContato pContato = null;
                foreach (object item in lContato)
                {
                    // A row whose code matches the entity is updated in place; any other code,
                    // including an unsaved one, leads to an insert under a new code.
                    pContato = (db.tblContatos.SingleOrDefault(c => c.Con_Codigo == ((ENT_Contato)item).pCon_Codigo));
                    if (pContato != null)
                    {
                        pContato.Con_Descricao = ((ENT_Contato)item).pCon_Descricao;
                        pContato.Con_ProcurarPor = ((ENT_Contato)item).pCon_ProcurarPor;
                        // The type is stored as the enum name with underscores turned into spaces,
                        // the reverse of the parse in Contato_Seleciona.
                        pContato.Con_Tipo = ((ENT_Contato.TipoContato)((ENT_Contato)item).pCon_Tipo).ToString().Replace("_", " ");
                    }
                    else
                    {
                        pContato = new tblContato();
                        pContato.Con_Codigo = aCod_Contato;
                        pContato.Con_Descricao = ((ENT_Contato)item).pCon_Descricao;
                        pContato.Con_ProcurarPor = ((ENT_Contato)item).pCon_ProcurarPor;
                        pContato.Con_Tipo = ((ENT_Contato.TipoContato)((ENT_Contato)item).pCon_Tipo).ToString().Replace("_", " ");

                        // The assigned code is also written back to the entity in the caller's
                        // list, so the caller sees it after the save.
                        db.tblContatos.InsertOnSubmit(pContato);

                        ((ENT_Contato)item).pCon_Codigo = aCod_Contato;



                        aCod_Contato++;
                    }
                }
                // Inserts and updates reach the database in a single SubmitChanges; any earlier
                // exception skips it, so nothing from the batch is sent.
                db.SubmitChanges();
            }
            catch (Exception e)
            {
                aErro = e.Message;
            }
        }


        internal virtual void Contato_Excluir(IBindingList lContato)
        {
            try
            {
                aErro = "";
                if (lContato == null) { throw new Exception("Parâmetro <lContato> não pode ser vazio."); }


                if (DbConnectionScope.Current != null) db = new ContatoMapping(DbConnectionScope.Current.GetOpenConnection((SqlClientFactory.Instance), pStringConexao)); else db = new ContatoMapping(pStringConexao);

                if (!aErro.Equals("")) throw new Exception(aErro);


                tblContato pContato = null;
                tblCliente_Contato pCliente_Contato = null;
                tblUsuario_Contato pUsuario_Contato = null;
                tblEmpresa_Contato pEmpresa_Contato = null;
                tblTransportador_Contato pTransportador_Contato = null;
                tblContabilista_Contato pContabilista_Contato = null;
                foreach (object item in lContato)
                {
                    // Single throws when the code is missing, which aborts the batch before
                    // SubmitChanges and deletes nothing.
                    pContato = (db.tblContatos.Single(c => c.Con_Codigo == ((ENT_Contato)item).pCon_Codigo));

                    // Each link table may hold at most one row for the contact; SingleOrDefault
                    // throws on more, which also aborts the batch.
                    pCliente_Contato = (db.tblCliente_Contatos.SingleOrDefault(c => c.Con_Codigo == ((ENT_Contato)item).pCon_Codigo));
                    pUsuario_Contato = (db.tblUsuario_Contatos.SingleOrDefault(c => c.Con_Codigo == ((ENT_Contato)item).pCon_Codigo));
                    pEmpresa_Contato = (db.tblEmpresa_Contatos.SingleOrDefault(c => c.Con_Codigo == ((ENT_Contato)item).pCon_Codigo));
                    pTransportador_Contato = (db.tblTransportador_Contatos.SingleOrDefault(c => c.Con_Codigo == ((ENT_Contato)item).pCon_Codigo));
                    pContabilista_Contato = (db.tblContabilista_Contatos.SingleOrDefault(c => c.Con_Codigo == ((ENT_Contato)item).pCon_Codigo));

                    db.tblContatos.DeleteOnSubmit(pContato);
                    if (pCliente_Contato != null) { db.tblCliente_Contatos.DeleteOnSubmit(pCliente_Contato); }
                    if (pUsuario_Contato != null) { db.tblUsuario_Contatos.DeleteOnSubmit(pUsuario_Contato); }
                    if (pEmpresa_Contato != null) { db.tblEmpresa_Contatos.DeleteOnSubmit(pEmpresa_Contato); }
                    if (pTransportador_Contato != null) { db.tblTransportador_Contatos.DeleteOnSubmit(pTransportador_Contato); }
                    if (pContabilista_Contato != null) { db.tblContabilista_Contatos.DeleteOnSubmit(pContabilista_Contato); }

                }
                // The contact and all its link rows are removed together in one SubmitChanges.
                db.SubmitChanges();
            }
            catch (Exception e)
            {
                aErro = e.Message;
            }
        }
        #endregion


        #endregion
        #endregion
    }
}
