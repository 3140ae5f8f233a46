/*
 * Keeps a per-thread stack of scopes that hold database connections by key, so code running inside
 * a scope can reuse one open connection per connection string instead of opening its own. Each new
 * scope records the thread's current scope as its prior and then becomes current. Disposing the
 * current scope makes the nearest undisposed prior current again and disposes every connection the
 * scope holds. Callers either register connections under a key or let GetOpenConnection create,
 * store and open one from a provider factory.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using System.Data;

namespace CYVIREN.FrameWork.Biblioteca.DataBase
{
    public sealed class DbConnectionScope : IDisposable
    {
        #region Constructors and Destructor

        /// <summary>
        /// Pushes this scope onto the thread's stack, keeping the previous current scope in
        /// _priorScope so Dispose can restore it.
        /// </summary>
        public DbConnectionScope()
        {
            _priorScope = __currentScope;
            _connections = new Dictionary<object, System.Data.Common.DbConnection>();
            __currentScope = this;
        }

        public DbConnectionScope(object key, System.Data.Common.DbConnection connection)
            : this()
        {
            AddConnection(key, connection);
        }

        #endregion

        #region Public Properties

        public static DbConnectionScope Current
        {
            get
            {
                return __currentScope;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// A null key is stored under the shared sentinel object so it cannot clash with a real
        /// key. Adding under an existing key replaces the earlier connection, which the scope then
        /// no longer disposes.
        /// </summary>
        public void AddConnection(object key, System.Data.Common.DbConnection connection)
        {
            CheckDisposed();

            if (null == key)
            {
                key = __nullKey;
            }

            _connections[key] = connection;
        }

        public bool ContainsKey(object key)
        {
            CheckDisposed();
            return _connections.ContainsKey(key);
        }

        public void Dispose()
        {
            if (!IsDisposed)
            {
                // Only the current scope changes Current. Disposing an older scope first leaves
                // Current alone, and the walk below skips that scope later.
                if (object.ReferenceEquals(__currentScope, this))
                {
                    DbConnectionScope scope = _priorScope;
                    while ((null != scope) && scope.IsDisposed)
                    {
                        scope = scope._priorScope;
                    }
                    __currentScope = scope;
                }

                IDictionary<object, System.Data.Common.DbConnection> connections = _connections;
                // Clearing the field first marks the scope as disposed, so a repeated Dispose does
                // nothing and other calls throw ObjectDisposedException.
                _connections = null;

                foreach (System.Data.Common.DbConnection connection in connections.Values)
                {
                    connection.Dispose();
                }
            }
        }

        public System.Data.Common.DbConnection GetConnection(object key)
        {
            CheckDisposed();
            if (null == key)
            {
                key = __nullKey;
            }
            return _connections[key];
        }

        /// <summary>
        /// Connections are keyed by connection string, with null mapped to the sentinel. The first
        /// call for a string creates and stores a connection, and later calls return the same
        /// instance, opening it again if it is closed.
        /// </summary>
        public System.Data.Common.DbConnection GetOpenConnection(System.Data.Common.DbProviderFactory factory, string connectionString)
        {
            CheckDisposed();
            object key;
            if (null == connectionString)
            {
                key = __nullKey;
            }
            else
            {
                key = connectionString;
            }
            System.Data.Common.DbConnection connection;
            if (!_connections.TryGetValue(key, out connection))
            {
                connection = factory.CreateConnection();
                connection.ConnectionString = connectionString;
                _connections[key] = connection;
            }
            if (ConnectionState.Closed == connection.State)
            {
                connection.Open();
            }
            return connection;
        }

        #endregion

        #region Private Properties

        private bool IsDisposed
        {
            get
            {
                return (null == _connections);
            }
        }

        #endregion

        #region Private Methods

        private void CheckDisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException("DbConnectionScope");
            }
        }

        #endregion

        #region Private Attributes

        [ThreadStatic]
        private static DbConnectionScope __currentScope = null;
        private static object __nullKey = new object();

        private DbConnectionScope _priorScope;
        private IDictionary<object, System.Data.Common.DbConnection> _connections;

        #endregion
    }
}
