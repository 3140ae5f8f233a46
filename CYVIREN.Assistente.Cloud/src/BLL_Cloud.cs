#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Dynamic;
using AtributosdasPropriedades = CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades;

#endregion

namespace CYVIREN.Assistente.Cloud
{
    /// <summary>
    /// Business layer over DAL_Cloud. No method throws to the caller: failures come back as null,
    /// -1 or 0 and leave the message in pErro.
    /// </summary>
    public class BLL_Cloud
    {
        #region Propriedades
        private DAL_Cloud aDAL_Cloud = null;
        /// <summary>
        /// The getter throws when no DAL has been assigned. Every method below reads this property
        /// inside its try block, so a missing DAL surfaces as a pErro message instead of an
        /// exception.
        /// </summary>
        public virtual DAL_Cloud pDAL_Cloud
        {
            get
            {
                if (aDAL_Cloud == null)
                    throw new Exception("Objeto DAL_Cloud não foi setado.");
                return aDAL_Cloud;
            }
            set { aDAL_Cloud = value; }
        }

        private string aErro = "";
        public virtual string pErro
        {
            set { aErro = value; }
            get { return aErro; }
        }

        private string aStringConexao;
        public virtual string pStringConexao
        {
            get { return aStringConexao; }
            set { aStringConexao = value; }
        }
        #endregion

        #region Métodos

        /// <summary>
        ///     Método genérico de seleção de dados.
        /// </summary>
        /// <param name="aGruposBusca">Parametros para o filtro de seleção. </param>
        /// <param name="oCloud">Entidade que será utilizada para mapeamento dos campos presentes no filtro.</param>
        /// <param name="TipodaLista">
        ///     Lista que deseja receber os dados. Tipo dessa lista deve ser FastList. Exemplo: new
        ///     FastList(ENT_Cloud).GetType().
        /// </param>
        public virtual IBindingList SelecionaDados(GrupoBusca[] aGruposBusca, ENT_Cloud oCloud, Type TipodaLista)
        {
            try
            {
                // pErro is cleared at the start of each call, so it only ever describes the most
                // recent call.
                aErro = "";

                // The connection string is pushed to the DAL on every call. If it is empty, the
                // DAL setter refuses it and keeps the previous value while recording an error.
                pDAL_Cloud.pStringConexao = pStringConexao;

                var oRetorno = pDAL_Cloud.Seleciona(aGruposBusca, oCloud, TipodaLista);

                // The DAL catches its own exceptions and reports them through pErro. Its returned
                // list may be partial or empty, so pErro must be checked before the result is
                // trusted.
                if (!pDAL_Cloud.pErro.Equals(""))
                    throw new Exception(pDAL_Cloud.pErro);

                return oRetorno;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return null;
            }
        }

        /// <summary>
        ///     Retorna os atributos das entidades.
        /// </summary>
        /// <param name="oCloud">Entidade desejada.</param>
        /// <returns>Retorna <code>List</code> com os atributos das propriedades.</returns>
        public virtual List<AtributosdasPropriedades> SelecionaAtributos(ENT_Cloud oCloud)
        {
            try
            {
                aErro = "";
                // Atributos holds its error in a shared static pErro, which is why it is read
                // right after the call.
                var oRetorno = Atributos.SelecionaTodosOsAtributos(oCloud);

                if (!Atributos.pErro.Equals(""))
                    throw new Exception(Atributos.pErro);

                return oRetorno;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return null;
            }
        }


        /// <summary>
        ///     Seta o valor da <code>Paginacao</code> para página anterior.
        /// </summary>
        /// <remarks>
        ///     Caso ocorra alguma exceção, o método seta o retorno para <code>-1</code> e mensagem de erro em
        ///     <code>pErro</code>.
        /// </remarks>
        /// <returns>Retorna o valor da página que ficou setado.</returns>
        public virtual int SetaPaginaAnterior()
        {
            try
            {
                aErro = "";

                // Every navigation method refuses to act when paging is disabled, and the page
                // number is left untouched.
                if (!pDAL_Cloud.pPaginacao.UsaPaginacao)
                    throw new Exception("Paginação desabilitada.");

                // No lower bound is enforced here. Starting from page 1, this yields 0 unless
                // Paginacao clamps the value itself.
                pDAL_Cloud.pPaginacao.PaginaAtual -= 1;

                return pDAL_Cloud.pPaginacao.PaginaAtual;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return -1;
            }
        }

        /// <summary>
        ///     Seta o valor da <code>Paginacao</code> para a próxima página.
        /// </summary>
        /// <remarks>
        ///     Caso ocorra alguma exceção, o método seta o retorno para <code>-1</code> e mensagem de erro em
        ///     <code>pErro</code>.
        /// </remarks>
        /// <returns>Retorna o valor da página que ficou setado.</returns>
        public virtual int SetaPaginaProxima()
        {
            try
            {
                aErro = "";

                if (!pDAL_Cloud.pPaginacao.UsaPaginacao)
                    throw new Exception("Paginação desabilitada.");

                // No upper bound is enforced here; any limit against TotalPaginas depends on
                // Paginacao.
                pDAL_Cloud.pPaginacao.PaginaAtual += 1;

                return pDAL_Cloud.pPaginacao.PaginaAtual;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return -1;
            }
        }

        /// <summary>
        ///     Seta o valor da <code>Paginacao</code> para a primeira página (1).
        /// </summary>
        /// <remarks>
        ///     Caso ocorra alguma exceção, o método seta o retorno para <code>0</code> e mensagem de erro em
        ///     <code>pErro</code>.
        /// </remarks>
        /// <returns>Retorna o valor da página que ficou setado.</returns>
        public virtual int SetaPrimeiraPagina()
        {
            try
            {
                aErro = "";

                if (!pDAL_Cloud.pPaginacao.UsaPaginacao)
                    throw new Exception("Paginação desabilitada.");

                pDAL_Cloud.pPaginacao.PaginaAtual = 1;

                return pDAL_Cloud.pPaginacao.PaginaAtual;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                // The error value here is 0, not -1 as in the previous and next methods, so
                // callers must test each method against its own sentinel.
                return 0;
            }
        }

        /// <summary>
        ///     Seta o valor da <code>Paginacao</code> para a última página.
        /// </summary>
        /// <remarks>
        ///     Caso ocorra alguma exceção, o método seta o retorno para <code>0</code> e mensagem de erro em
        ///     <code>pErro</code>.
        /// </remarks>
        /// <returns>Retorna o valor da página que ficou setado.</returns>
        public virtual int SetaUltimaPagina()
        {
            try
            {
                aErro = "";

                if (!pDAL_Cloud.pPaginacao.UsaPaginacao)
                    throw new Exception("Paginação desabilitada.");

                // The result depends on TotalPaginas, which is only meaningful after a paged query
                // has run.
                pDAL_Cloud.pPaginacao.PaginaAtual = pDAL_Cloud.pPaginacao.TotalPaginas;

                return pDAL_Cloud.pPaginacao.PaginaAtual;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return 0;
            }
        }

        #endregion
    }
}
