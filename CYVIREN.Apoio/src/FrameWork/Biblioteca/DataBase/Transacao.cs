using System;
using System.Transactions;

namespace CYVIREN.FrameWork.Biblioteca.DataBase
{
    /// <summary>
    /// Esta classe e responsável por criar as transacoes com o banco de dados
    /// </summary>
    [Serializable()]
    public class Transacao : IDisposable
    {
        private string aErro;
        /// <summary>
        /// Objeto que contem a transação que sera realizada com o Banco de Dados
        /// </summary>
        private TransactionScope TransacaoScopo;
        private DbConnectionScope oScope;
        /// <summary>
        /// Guarda o erro que for gerado pelo processo
        /// </summary>
        public string pErro
        {
            get { return aErro; }

            set { aErro = value; }
        }

        public Transacao() {
            TransacaoScopo = new TransactionScope();
            // The connection scope is created after the TransactionScope, so connections it opens
            // are opened while the transaction is ambient.
            oScope = new DbConnectionScope();
        }

        public Transacao(TransactionScopeOption scopeOptions, TransactionOptions options)
        {
            TransacaoScopo = new TransactionScope(scopeOptions, options);
            oScope = new DbConnectionScope();
        }

        public Transacao(TransactionScopeOption scopeOptions, TimeSpan timeout)
        {
            TransacaoScopo = new TransactionScope(scopeOptions, timeout);
            oScope = new DbConnectionScope();
        }

        /// <summary>
        /// Determina que a transacao ocorreu com sucesso
        /// </summary>
        public void CompletaTransacao()
        {
            // Without this call, disposing the TransactionScope rolls the transaction back.
            TransacaoScopo.Complete();
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The transaction ends before the cached connections are disposed.
                TransacaoScopo.Dispose();
                oScope.Dispose();
            }
        }

        ~Transacao()
        {
            // The finalizer passes false, so it never touches the managed scopes, which may
            // already be finalized.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
