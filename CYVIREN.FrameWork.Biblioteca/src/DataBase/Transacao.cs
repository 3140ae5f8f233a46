using System;
using System.Transactions;

namespace CYVIREN.FrameWork.Biblioteca.DataBase
{
    [Serializable]
    public class Transacao : IDisposable
    {
        private string aErro;
        public string pErro
        {
            get { return aErro; }
            set { aErro = value; }
        }

        private TransactionScope TransacaoScopo;

        private DbConnectionScope oScope;
        
        /// <summary>
        /// Instancia o escopo de transação do tipo TransactionScopeOption.Required usada para controle de transações
        /// </summary>
        public Transacao()
        {
            // The transaction scope is created first, so the ambient transaction is already
            // current when the connection scope is created on the next line.
            TransacaoScopo = new TransactionScope();
            oScope = new DbConnectionScope();
        }

        /// <summary>
        /// Instancia o escopo de transação com configurações passadas respectivamente pelos parametros
        /// </summary>
        /// <param name="scopeOptions">Opções de transaction scope System.Transactions.TransactionScopeOption </param>
        /// <param name="options">Configurações da transação System.Transactions.TransactionOptions </param>
        public Transacao(TransactionScopeOption scopeOptions, TransactionOptions options)
        {
            TransacaoScopo = new TransactionScope(scopeOptions, options);
            oScope = new DbConnectionScope();
        }

        /// <summary>
        /// Instancia o escopo de transação com configurações passadas respectivamente pelos parametros
        /// </summary>
        /// <param name="scopeOptions">Opções de transaction scope System.Transactions.TransactionScopeOption </param>
        /// <param name="timeout">Tempo limite da transação</param>
        public Transacao(TransactionScopeOption scopeOptions, TimeSpan timeout)
        {
            TransacaoScopo = new TransactionScope(scopeOptions, timeout);
            oScope = new DbConnectionScope();
        }

        /// <summary>
        /// Encerra transação e inicia processo de commit , caso nenhuma exceção aconteça durant o período que antecede
        /// este método.
        /// </summary>
        public void CompletaTransacao()
        {
            // Only marks the scope as complete; the commit happens when Dispose runs. Calling
            // Complete a second time throws InvalidOperationException.
            TransacaoScopo.Complete();
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // If CompletaTransacao was not called before this point, disposing the transaction
                // scope rolls the transaction back.
                TransacaoScopo.Dispose();
                oScope.Dispose();
            }
        }

        ~Transacao()
        {
            // The finalizer path releases nothing, so both scopes are disposed only through
            // Dispose().
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
