/*
 * Maps a LINQ to SQL data context onto one table, dbo.tblContaCloud, through attributes read by a
 * single shared AttributeMappingSource. CloudMapping is built from a connection and exposes the
 * table as a queryable Table<tblContaCloud>, and each row becomes a tblContaCloud entity. The
 * entity's setters raise PropertyChanging before and PropertyChanged after storing a new value.
 * The data context's change tracking uses these events to learn which loaded rows to write back on
 * SubmitChanges.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;

namespace CYVIREN.Assistente.Cloud
{
    /// <summary>
    /// Names the database for the mapping; the connection passed to a constructor supplies the
    /// server and credentials.
    /// </summary>
    [global::System.Data.Linq.Mapping.DatabaseAttribute(Name="NetworkSolution")]
    internal class CloudMapping : global::System.Data.Linq.DataContext
    {
        /// <summary>
        /// Static so every context of this type shares it, and the attribute metadata it builds is
        /// reused rather than rebuilt for each connection.
        /// </summary>
        private static global::System.Data.Linq.Mapping.MappingSource mappingSource = new global::System.Data.Linq.Mapping.AttributeMappingSource();
        /// <summary>
        /// Accepts a connection string and uses the shared attribute mapping source.
        /// </summary>
        public CloudMapping(string connection) : 
                base(connection, mappingSource)
        {
        }
        /// <summary>
        /// Reuses a connection object the caller already holds, with the shared attribute mapping
        /// source.
        /// </summary>
        public CloudMapping(global::System.Data.IDbConnection connection) : 
                base(connection, mappingSource)
        {
        }
        /// <summary>
        /// The parameter hides the static field, so the caller's mapping source, such as an XML
        /// mapping, replaces the attribute one.
        /// </summary>
        public CloudMapping(string connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) : 
                base(connection, mappingSource)
        {
        }
        public CloudMapping(global::System.Data.IDbConnection connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) : 
                base(connection, mappingSource)
        {
        }

        /// <summary>
        /// Each read calls GetTable for this context. Queries built on it run only when enumerated,
        /// and inserts or deletes queued on it are written by SubmitChanges.
        /// </summary>
        internal global::System.Data.Linq.Table<tblContaCloud> tblContaClouds
        {
            get
            {
                return this.GetTable<tblContaCloud>();
            }
        }
    }

    /// <summary>
    /// When loading, LINQ to SQL writes each private field named in a column's Storage directly, so
    /// loading a row raises no change events.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblContaCloud")]
    internal class tblContaCloud : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// One instance with an empty property name is reused for every PropertyChanging call, so
        /// listeners learn only that something will change, not which property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _CCl_Codigo;
        
        private string _CCl_Identificacao;
        
        private string _CCl_Observacao;
        
        private System.Data.Linq.Binary _CCl_ArquivoToken;
        
        private string _CCl_EnderecoFTP;
        
        private string _CCl_UsuarioFTP;
        
        private string _CCl_SenhaFTP;
        
        private string _CCl_Tipo;

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        public tblContaCloud()
        {
        }
        
        /// <summary>
        /// Primary key: the context uses it to find the row in updates and deletes and to keep one
        /// entity per key. Changing it on a tracked entity makes SubmitChanges fail.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CCl_Codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
        public int CCl_Codigo
        {
            get
            {
                return this._CCl_Codigo;
            }
            set
            {
                // Assigning an equal value skips both events, so the entity is not marked as
                // modified.
                if ((this._CCl_Codigo != value))
                {
                    this.SendPropertyChanging();
                    this._CCl_Codigo = value;
                    this.SendPropertyChanged("CCl_Codigo");
                }
            }
        }
        
        /// <summary>
        /// The column is NOT NULL and holds up to 50 characters, so a null or longer value fails
        /// when written.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CCl_Identificacao", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string CCl_Identificacao
        {
            get
            {
                return this._CCl_Identificacao;
            }
            set
            {
                if ((this._CCl_Identificacao != value))
                {
                    this.SendPropertyChanging();
                    this._CCl_Identificacao = value;
                    this.SendPropertyChanged("CCl_Identificacao");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CCl_Observacao", DbType="NVarChar(MAX)")]
        public string CCl_Observacao
        {
            get
            {
                return this._CCl_Observacao;
            }
            set
            {
                if ((this._CCl_Observacao != value))
                {
                    this.SendPropertyChanging();
                    this._CCl_Observacao = value;
                    this.SendPropertyChanged("CCl_Observacao");
                }
            }
        }
        
        /// <summary>
        /// UpdateCheck.Never leaves this column out of the optimistic concurrency check, so updates
        /// compare only the other columns against their original values.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CCl_ArquivoToken", DbType="VarBinary(MAX)", UpdateCheck = global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public System.Data.Linq.Binary CCl_ArquivoToken
        {
            get
            {
                return this._CCl_ArquivoToken;
            }
            set
            {
                // Binary's inequality operator compares contents, so assigning a different Binary
                // holding the same bytes raises no events.
                if ((this._CCl_ArquivoToken != value))
                {
                    this.SendPropertyChanging();
                    this._CCl_ArquivoToken = value;
                    this.SendPropertyChanged("CCl_ArquivoToken");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CCl_EnderecoFTP", DbType="NVarChar(MAX)")]
        public string CCl_EnderecoFTP
        {
            get
            {
                return this._CCl_EnderecoFTP;
            }
            set
            {
                if ((this._CCl_EnderecoFTP != value))
                {
                    this.SendPropertyChanging();
                    this._CCl_EnderecoFTP = value;
                    this.SendPropertyChanged("CCl_EnderecoFTP");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CCl_UsuarioFTP", DbType="NVarChar(50)")]
        public string CCl_UsuarioFTP
        {
            get
            {
                return this._CCl_UsuarioFTP;
            }
            set
            {
                if ((this._CCl_UsuarioFTP != value))
                {
                    this.SendPropertyChanging();
                    this._CCl_UsuarioFTP = value;
                    this.SendPropertyChanged("CCl_UsuarioFTP");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CCl_SenhaFTP", DbType="NVarChar(50)")]
        public string CCl_SenhaFTP
        {
            get
            {
                return this._CCl_SenhaFTP;
            }
            set
            {
                if ((this._CCl_SenhaFTP != value))
                {
                    this.SendPropertyChanging();
                    this._CCl_SenhaFTP = value;
                    this.SendPropertyChanged("CCl_SenhaFTP");
                }
            }
        }
        
        /// <summary>
        /// NChar(10) is fixed width, so a value such as "FTP" reads back padded with trailing
        /// spaces to ten characters. Comparisons against this property must allow for that.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CCl_Tipo", DbType="NChar(10)")]
        public string CCl_Tipo
        {
            get
            {
                return this._CCl_Tipo;
            }
            set
            {
                if ((this._CCl_Tipo != value))
                {
                    this.SendPropertyChanging();
                    this._CCl_Tipo = value;
                    this.SendPropertyChanged("CCl_Tipo");
                }
            }
        }
        
        /// <summary>
        /// Runs before the field changes, so the context can capture the entity's original values
        /// before its first edit.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Builds new args carrying the property name on each call, so a listener can refresh just
        /// that property.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
