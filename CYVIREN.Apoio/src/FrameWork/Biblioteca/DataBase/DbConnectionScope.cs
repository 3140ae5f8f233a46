using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace CYVIREN.FrameWork.Biblioteca.DataBase
{
    /// <summary>
    /// Provides thread-static scoping for ADO.NET connections.
    /// </summary>
    /// <remarks>
    /// This class provides a mechanism for enforcing closure of connections opened
    /// within a given scope. It also provides a caching mechanism to support nested
    /// scopes, which can reuse an existing connection opened in an earlier scope.
    /// </remarks>
    public sealed class DbConnectionScope : IDisposable
    {
        /// <summary>
        /// Backing store for the static Current property.
        /// </summary>
        /// <remarks>
        /// Since this property is marked ThreadStatic, the value will be
        /// the the current thread's copy of the variable.
        /// </remarks>
        [ThreadStatic]
        private static DbConnectionScope __currentScope = null;

        /// <summary>
        /// A reference to the prior DbConnectionScope for this thread.
        /// </summary>
        /// <remarks>
        /// When this DbConnectionScope is disposed, the (thread-static)
        /// Current property will be set to __priorScope.
        /// </remarks>
        private DbConnectionScope _priorScope;

        /// <summary>
        /// A dictionary of the connections cached within this DbConnectionScope.
        /// </summary>
        private Dictionary<object, DbConnection> _connections;

        /// <summary>
        /// Stands in for a null key, because Dictionary rejects null keys; AddConnection,
        /// GetConnection and GetOpenConnection map null to it.
        /// </summary>
        private static object __nullKey = new object();

        /// <summary>
        /// Returns the current DbConnectionScope for this thread.
        /// </summary>
        /// <remarks>
        /// This property is thread-safe, since it is backed by a ThreadStatic field.
        /// </remarks>
        public static DbConnectionScope Current
        {
            get
            {
                return __currentScope;
            }
        }

        /// <summary>
        /// Creating a scope makes it Current for this thread and keeps the previous one so Dispose
        /// can restore it.
        /// </summary>
        public DbConnectionScope()
        {
            // save the prior value so it can be restored later.
            _priorScope = __currentScope;
            // instantiate a new dictionary for cached connections
            _connections = new Dictionary<object, DbConnection>();
            // set the new value.
            __currentScope = this;
        }

        public DbConnectionScope(object key, DbConnection connection): this()
        {
            AddConnection(key, connection);
        }

        public void AddConnection(object key, DbConnection connection)
        {
            CheckDisposed();
            if (key == null)
            {
                key = __nullKey;
            }
            // Indexer assignment replaces any connection already stored under the key without
            // disposing it.
            _connections[key] = connection;
        }

        public bool ContainsKey(object key)
        {
            CheckDisposed();
            return _connections.ContainsKey(key);
        }

        /// <summary>
        /// Dispose the scope, releasing managed resources.
        /// </summary>
        public void Dispose()
        {
            if (!IsDisposed)
            {
                // if there was a prior scope,
                // then restore the reference to it.
                if (object.ReferenceEquals(this, __currentScope))
                {
                    DbConnectionScope p = _priorScope;
                    // Skips prior scopes already disposed out of order, so Current never points to
                    // a disposed scope once this one is removed.
                    while ((p != null) && p.IsDisposed)
                    {
                        p = p._priorScope;
                    }                       
                    __currentScope = p;
                }

                // dispose all managed resources
                Dictionary<object, DbConnection> conns = _connections;
                // Clearing the field first marks the scope as disposed, so a second Dispose does
                // nothing and later calls throw ObjectDisposedException.
                _connections = null;
                foreach (DbConnection conn in conns.Values)
                {
                    conn.Dispose();
                }
            }
        }

        public DbConnection GetConnection(object key)
        {
            CheckDisposed();
            if (key == null)
            {
                key = __nullKey;
            }
            // Throws KeyNotFoundException when no connection was added under the key.
            return _connections[key];
        }

        public DbConnection GetOpenConnection(DbProviderFactory factory, string connectionString)
        {
            CheckDisposed();
            object key;
            // normalize the name of the connection.
            if (connectionString == null)
            {
                key = __nullKey;
            }
            else
            {
                key = connectionString;
            }
            DbConnection connection;
            // see if a connection already exists for this connection name within this scope
            if (!_connections.TryGetValue(key, out connection))
            {
                // The connection string is the cache key, so repeated calls in one scope with the
                // same string share one connection.
                connection = factory.CreateConnection();
                connection.ConnectionString = connectionString;
                _connections[key] = connection;
            }
            // ensure connection is opened for use within a connection scope
            if (connection.State == ConnectionState.Closed)
            {
                // if a connection assigned to a scope is not open,
                // then we always reinitialize the connection string.
                if (string.IsNullOrEmpty(connection.ConnectionString))
                {
                    connection.ConnectionString = connectionString;
                }
                // A cached connection closed by its caller is reopened here rather than replaced.
                connection.Open();
            }
            return connection;
        }

        private bool IsDisposed
        {
            get { return _connections == null; }
        }

        private void CheckDisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException("DbConnectionScope");
            }
        }
    }
}
