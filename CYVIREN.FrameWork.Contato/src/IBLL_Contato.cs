/*
 * Business layer for contacts that wraps a data-access object assigned through pDALContato, which
 * must be set before any call. Each data operation clears pErro, copies pStringConexao into the
 * data-access object and calls it. A non-empty data-access pErro is then rethrown so that every
 * failure lands in one catch. Nothing is thrown to the caller: failure shows as a null, false, -1
 * or 0 result, with the message left in pErro. The paging methods only move the page held by the
 * data-access object's Paginacao, which the next SelecionaDados call then reads.
 */
using System;
using System.Collections.Generic;
using System.Data.Sql;
using System.Data.SqlClient;
using System.ComponentModel;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Dynamic;

namespace CYVIREN.FrameWork.Contato
{
    public abstract class IBLL_Contato
    {
        #region Method and Variables

        #region DAL_Contato
        /// <summary>
        /// Backing field for the data-access object; the getter below throws while it is unset, and
        /// since every method reads it inside its try, that ends up in pErro rather than reaching
        /// the caller.
        /// </summary>
        private IDAL_Contato aDALContato;
        public virtual IDAL_Contato pDALContato
        {
            get { if (aDALContato == null) throw new Exception("Objeto DAL Contato não foi setado"); return aDALContato; }
            set { aDALContato = value; }
        }
        #endregion
        #region Erro
        /// <summary>
        /// Last failure message; callers read it after a null, false or negative result.
        /// </summary>
        private string aErro = "";
        public virtual string pErro { get { return aErro; } }
        #endregion
        #region StringConexao

        /// <summary>
        /// Copied into the data-access object at the start of each data operation, so a change here
        /// takes effect on the next call.
        /// </summary>
        private string aStringConexao;
        public virtual string pStringConexao
        {
            get { return aStringConexao; }
            set { aStringConexao = value; }
        }
        #endregion


        #region Implementations

        #region SelecionaDados
        public virtual IBindingList SelecionaDados(GrupoBusca[] aGruposBusca, ENT_Contato oContato, Type TipodaLista)
        {
            try
            {
                aErro = "";

                // Pushed on every call so the data-access object uses this layer's current string;
                // an empty value is recorded in the data-access pErro rather than thrown.
                pDALContato.pStringConexao = pStringConexao;

                IBindingList lista = pDALContato.Contato_Seleciona(aGruposBusca, oContato, TipodaLista);

                // The data-access layer reports failure through pErro instead of throwing;
                // rethrowing here sends it to the catch, which returns null.
                if (!pDALContato.pErro.Equals("")) { throw new Exception(pDALContato.pErro); }


                return lista;
            }
            catch (Exception e)
            {
                aErro = e.Message;
                return null;
            }

        }
        #endregion

        #region ValidaPropriedadesObrigatorias
        public virtual Boolean ValidaPropriedadesObrigatorias(ENT_Contato oContato)
        {
            try
            {
                aErro = "";

                // Null and empty descriptions fail with the same message; a description made only
                // of spaces passes.
                if (oContato.pCon_Descricao == null) { throw new Exception("Informe uma descrição válida para o contato. Ex.: email, número de telefone, número rádio."); }
                if (oContato.pCon_Descricao == "") { throw new Exception("Informe uma descrição válida para o contato. Ex.: email, número de telefone, número rádio."); }


                return true;
            }
            catch (Exception e)
            {
                aErro = e.Message;
                return false;
            }
        }
        #endregion

        #region Manutenção
        public virtual Boolean Manutencao(IBindingList lContato)
        {
            try
            {
                aErro = "";
                // Every item is validated before the data-access call, so one invalid contact
                // aborts the whole batch with nothing written and pErro holding that item's
                // message. Items must be ENT_Contato, or the cast throws and is caught the same
                // way.
                foreach (object item in lContato)
                {
                    if (!ValidaPropriedadesObrigatorias((ENT_Contato)item)) { throw new Exception(aErro); }
                }
                pDALContato.pStringConexao = pStringConexao;

                pDALContato.Contato_Manutencao(lContato);

                if (!pDALContato.pErro.Equals("")) { throw new Exception(pDALContato.pErro); }

                return true;

            }
            catch (Exception e)
            {
                aErro = e.Message;
                return false;
            }
        }
        #endregion
        #region Excluir
        public virtual Boolean Excluir(IBindingList lContato)
        {
            try
            {
                aErro = "";

                pDALContato.pStringConexao = pStringConexao;


                // No checks happen here; Contato_Excluir looks up each contact by code and fails
                // the whole batch if one is missing.
                pDALContato.Contato_Excluir(lContato);

                if (!pDALContato.pErro.Equals("")) { throw new Exception(pDALContato.pErro); }

                return true;

            }
            catch (Exception e)
            {
                aErro = e.Message;
                return false;
            }
        }
        #endregion

        #region Selecionaatributos
        public virtual List<Atributos.AtributosdasPropriedades> SelecionaAtributos(ENT_Contato oContato)
        {
            try
            {
                aErro = "";

                // Attribute reading is delegated to the static Atributos helper, which, like the
                // data-access layer, signals failure through its own pErro.
                List<Atributos.AtributosdasPropriedades> lretorno = Atributos.SelecionaTodosOsAtributos((Object)oContato);

                if (!Atributos.pErro.Equals("")) { throw new Exception(Atributos.pErro); }

                return lretorno;

            }
            catch (Exception e)
            {
                aErro = e.Message;
                return null;
            }
        }
        #endregion

        #region Paginacao

        /// <summary>
        /// Unlike the data methods, the paging methods do not clear pErro first, so after a success
        /// it can still hold an earlier message. They only change the page number, which
        /// SelecionaDados passes on through Contato_Seleciona to MontaPredicado.
        /// </summary>
        public virtual int SetaPaginaAnterior()
        {
            try
            {
                if (!pDALContato.pPaginacao.UsaPaginacao) throw new Exception("Paginação desabilitada.");


                pDALContato.pPaginacao.PaginaAtual -= 1;


                return pDALContato.pPaginacao.PaginaAtual;

            }
            catch (Exception e)
            {
                aErro = e.Message;
                // Failure returns -1 here and in SetaPaginaProxima, but 0 in SetaPrimeiraPagina
                // and SetaUltimaPagina.
                return -1;
            }
        }
        public virtual int SetaPaginaProxima()
        {
            try
            {
                if (!pDALContato.pPaginacao.UsaPaginacao) throw new Exception("Paginação desabilitada.");


                pDALContato.pPaginacao.PaginaAtual += 1;


                return pDALContato.pPaginacao.PaginaAtual;

            }
            catch (Exception e)
            {
                aErro = e.Message;
                return -1;
            }
        }
        public virtual int SetaPrimeiraPagina()
        {
            try
            {
                if (!pDALContato.pPaginacao.UsaPaginacao) throw new Exception("Paginação desabilitada.");


                pDALContato.pPaginacao.PaginaAtual = 1;


                return pDALContato.pPaginacao.PaginaAtual;

            }
            catch (Exception e)
            {
                aErro = e.Message;
                return 0;
            }
        }
        public virtual int SetaUltimaPagina()
        {
            try
            {
                if (!pDALContato.pPaginacao.UsaPaginacao) throw new Exception("Paginação desabilitada.");


                // Jumps to whatever TotalPaginas the shared Paginacao currently holds.
                pDALContato.pPaginacao.PaginaAtual = pDALContato.pPaginacao.TotalPaginas;


                return pDALContato.pPaginacao.PaginaAtual;

            }
            catch (Exception e)
            {
                aErro = e.Message;
                return 0;
            }
        }
        #endregion

        #endregion
        #endregion
    }

}
