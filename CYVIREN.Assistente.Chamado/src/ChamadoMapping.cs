/*
 * Maps help-desk tables and report procedures of a SQL Server database onto LINQ to SQL types.
 * ChamadoMapping is the DataContext: it hands out a Table<T> per entity class and runs the stored
 * procedures by passing its own MethodInfo to ExecuteMethodCall, which reads the attributes to
 * find the procedure and its parameters. The entity classes raise PropertyChanging before and
 * PropertyChanged after each real change, which lets the context track edits for SubmitChanges.
 * Parent and child objects are kept consistent in both directions by EntitySet attach/detach
 * callbacks on the parent side and by the reference setters on the child side. A foreign-key
 * column cannot be set directly once its reference has been loaded or assigned.
 */
#pragma warning disable 1591

namespace CYVIREN.Assistente.Chamado
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using CYVIREN.FrameWork.Contato;

	/// <summary>
	/// The attribute mapping source reads this Name together with the Table, Column, Association
	/// and Function attributes below to build the model the context uses.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="NetworkSolution")]
	internal class ChamadoMapping : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// A single static instance is shared by every context built through the first three
		/// constructors, so the attribute model is reflected once and reused instead of rebuilt per
		/// context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// IsComposable lets this server function be used inside LINQ queries, where it becomes
		/// part of the SQL; calling it directly runs it as its own round trip and returns the
		/// server's clock.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="GetDate", IsComposable=true)]
		public System.DateTime GetSystemDate()
		{
			// GetCurrentMethod returns a MethodBase, so the cast is needed; the attributes on this
			// method are what tell ExecuteMethodCall which function to invoke.
			MethodInfo mi = ((MethodInfo)(MethodInfo.GetCurrentMethod()));
			// The result comes back boxed in ReturnValue and is unboxed to DateTime here.
			return ((System.DateTime)(this.ExecuteMethodCall(this, mi).ReturnValue));
		}
		
		/// <summary>
		/// Takes the connection string from the application settings, so the target server can be
		/// changed in configuration without touching this code.
		/// </summary>
		public ChamadoMapping() : 
				base(global::CYVIREN.Assistente.Chamado.Properties.Settings.Default.NetworkSolutionConnectionString2, mappingSource)
		{
		}
		
		public ChamadoMapping(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Lets the caller supply an already created connection instead of a connection string.
		/// </summary>
		public ChamadoMapping(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// The mappingSource parameter hides the static field, so the caller's source is the one
		/// passed on (for example an XML mapping in place of the attributes).
		/// </summary>
		public ChamadoMapping(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public ChamadoMapping(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Each table property returns the context's Table&lt;T&gt; for that entity; queries built
		/// on it run only when enumerated, and inserts or deletes made through it are sent on
		/// SubmitChanges.
		/// </summary>
		internal System.Data.Linq.Table<tblChamado_Categoria> tblChamado_Categorias
		{
			get
			{
				return this.GetTable<tblChamado_Categoria>();
			}
		}
		
		internal System.Data.Linq.Table<tblChamado_Equipamento> tblChamado_Equipamentos
		{
			get
			{
				return this.GetTable<tblChamado_Equipamento>();
			}
		}
		
		internal System.Data.Linq.Table<tblChamado_GrupoProblema> tblChamado_GrupoProblemas
		{
			get
			{
				return this.GetTable<tblChamado_GrupoProblema>();
			}
		}
		
		internal System.Data.Linq.Table<tblChamado_Interacao> tblChamado_Interacaos
		{
			get
			{
				return this.GetTable<tblChamado_Interacao>();
			}
		}
		
		internal System.Data.Linq.Table<tblChamado_SubGrupoProblema> tblChamado_SubGrupoProblemas
		{
			get
			{
				return this.GetTable<tblChamado_SubGrupoProblema>();
			}
		}
		
		internal System.Data.Linq.Table<tblCliente> tblClientes
		{
			get
			{
				return this.GetTable<tblCliente>();
			}
		}
		
		internal System.Data.Linq.Table<tblCliente_Contato> tblCliente_Contatos
		{
			get
			{
				return this.GetTable<tblCliente_Contato>();
			}
		}
		
		internal System.Data.Linq.Table<tblContato> tblContatos
		{
			get
			{
				return this.GetTable<tblContato>();
			}
		}
		
		internal System.Data.Linq.Table<tblProblema_SubGrupo> tblProblema_SubGrupos
		{
			get
			{
				return this.GetTable<tblProblema_SubGrupo>();
			}
		}
		
		internal System.Data.Linq.Table<tblProblema_Grupo> tblProblema_Grupos
		{
			get
			{
				return this.GetTable<tblProblema_Grupo>();
			}
		}
		
		internal System.Data.Linq.Table<tblTempoXPrioridadeGUT> tblTempoXPrioridadeGUTs
		{
			get
			{
				return this.GetTable<tblTempoXPrioridadeGUT>();
			}
		}
		
		internal System.Data.Linq.Table<tblChamado> tblChamados
		{
			get
			{
				return this.GetTable<tblChamado>();
			}
		}
		
		internal System.Data.Linq.Table<tblCliente_Auxiliar> tblCliente_Auxiliars
		{
			get
			{
				return this.GetTable<tblCliente_Auxiliar>();
			}
		}
		
		/// <summary>
		/// Runs the procedure with the three arguments matched by the ParameterAttribute names; a
		/// null argument is sent as a database null, and the ISingleResult can be enumerated only
		/// once, so callers must copy the rows if they need them twice.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.SP_Chamados_ResumoAtendimento")]
		public ISingleResult<SP_Chamados_ResumoAtendimentoResult> SP_Chamados_ResumoAtendimento([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DataInicial", DbType="DateTime")] System.Nullable<System.DateTime> dataInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DataFinal", DbType="DateTime")] System.Nullable<System.DateTime> dataFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Pes_CodigoCliente", DbType="Int")] System.Nullable<int> pes_CodigoCliente)
		{
			// The order of the arguments must match the order of the parameters of this method,
			// because ExecuteMethodCall pairs them by position with the MethodInfo's parameter
			// list.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dataInicial, dataFinal, pes_CodigoCliente);
			return ((ISingleResult<SP_Chamados_ResumoAtendimentoResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Same calling pattern as the summary procedure above: a date range and a client code,
		/// each optional, produce one typed row set.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.SP_Equipamento_Relatorio_Backups")]
		public ISingleResult<SP_Equipamento_Relatorio_BackupsResult> SP_Equipamento_Relatorio_Backups([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DataInicial", DbType="DateTime")] System.Nullable<System.DateTime> dataInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DataFinal", DbType="DateTime")] System.Nullable<System.DateTime> dataFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Pes_CodigoCliente", DbType="Int")] System.Nullable<int> pes_CodigoCliente)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dataInicial, dataFinal, pes_CodigoCliente);
			return ((ISingleResult<SP_Equipamento_Relatorio_BackupsResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Same date range and client filter, with the rows mapped onto the per-channel result
		/// type.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.SP_Chamados_Relatorio_EvolucaoAtendimentoPorCanal")]
		public ISingleResult<SP_Chamados_Relatorio_EvolucaoAtendimentoPorCanalResult> SP_Chamados_Relatorio_EvolucaoAtendimentoPorCanal([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DataInicial", DbType="DateTime")] System.Nullable<System.DateTime> dataInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DataFinal", DbType="DateTime")] System.Nullable<System.DateTime> dataFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Pes_CodigoCliente", DbType="Int")] System.Nullable<int> pes_CodigoCliente)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dataInicial, dataFinal, pes_CodigoCliente);
			return ((ISingleResult<SP_Chamados_Relatorio_EvolucaoAtendimentoPorCanalResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Same date range and client filter, with the rows mapped onto the per-category result
		/// type.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.SP_Chamados_Relatorio_EvolucaoAtendimentoPorCategoria")]
		public ISingleResult<SP_Chamados_Relatorio_EvolucaoAtendimentoPorCategoriaResult> SP_Chamados_Relatorio_EvolucaoAtendimentoPorCategoria([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DataInicial", DbType="DateTime")] System.Nullable<System.DateTime> dataInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DataFinal", DbType="DateTime")] System.Nullable<System.DateTime> dataFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Pes_CodigoCliente", DbType="Int")] System.Nullable<int> pes_CodigoCliente)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dataInicial, dataFinal, pes_CodigoCliente);
			return ((ISingleResult<SP_Chamados_Relatorio_EvolucaoAtendimentoPorCategoriaResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// Same date range and client filter, with the rows mapped onto the per-department result
		/// type.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.SP_Chamados_Relatorio_EvolucaoAtendimentoPorDepartamento")]
		public ISingleResult<SP_Chamados_Relatorio_EvolucaoAtendimentoPorDepartamentoResult> SP_Chamados_Relatorio_EvolucaoAtendimentoPorDepartamento([global::System.Data.Linq.Mapping.ParameterAttribute(Name="DataInicial", DbType="DateTime")] System.Nullable<System.DateTime> dataInicial, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DataFinal", DbType="DateTime")] System.Nullable<System.DateTime> dataFinal, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Pes_CodigoCliente", DbType="Int")] System.Nullable<int> pes_CodigoCliente)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dataInicial, dataFinal, pes_CodigoCliente);
			return ((ISingleResult<SP_Chamados_Relatorio_EvolucaoAtendimentoPorDepartamentoResult>)(result.ReturnValue));
		}
	}
	
	/// <summary>
	/// Category row that owns a set of tblChamado records linked through ChC_Codigo; change
	/// notifications let the context keep originals only for objects that actually change.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblChamado_Categoria")]
	internal class tblChamado_Categoria : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Changing events carry no property name here, so one shared args object is reused for
		/// every notification instead of allocating one per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ChC_Codigo;
		
		private string _ChC_Descricao;
		
		/// <summary>
		/// Holds the child records; the context fills it lazily through the association below.
		/// </summary>
		private EntitySet<tblChamado> _tblChamados;

        /// <summary>
        /// Backing delegates for the custom event accessors; SendPropertyChanging and
        /// SendPropertyChanged invoke them directly.
        /// </summary>
        private PropertyChangingEventHandler _propertyChanging;

        private PropertyChangedEventHandler _propertyChanged;

		public tblChamado_Categoria()
		{
			// The two callbacks run whenever a tblChamado is added to or removed from the set, so
			// the child's back reference follows the collection.
			this._tblChamados = new EntitySet<tblChamado>(new Action<tblChamado>(this.attach_tblChamados), new Action<tblChamado>(this.detach_tblChamados));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChC_Codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ChC_Codigo
		{
			get
			{
				return this._ChC_Codigo;
			}
			set
			{
				// Setting the same key again does nothing, so the context does not see a change
				// and no update is sent.
				if ((this._ChC_Codigo != value))
				{
					// Changing is raised before the field is written so that a tracker listening
					// to it still sees the old value.
					this.SendPropertyChanging();
					this._ChC_Codigo = value;
					this.SendPropertyChanged("ChC_Codigo");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false and NOT NULL mean a null description is refused when changes are
		/// submitted; the 200-character limit is not checked by this setter and is left to the
		/// database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChC_Descricao", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string ChC_Descricao
		{
			get
			{
				return this._ChC_Descricao;
			}
			set
			{
				// String comparison is by value, so assigning an equal but different string
				// instance raises no events.
				if ((this._ChC_Descricao != value))
				{
					this.SendPropertyChanging();
					this._ChC_Descricao = value;
					this.SendPropertyChanged("ChC_Descricao");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link: a child belongs to this category when its ChC_Codigo equals this
		/// ChC_Codigo.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblChamado_Categoria_tblChamado", Storage="_tblChamados", ThisKey="ChC_Codigo", OtherKey="ChC_Codigo")]
		public EntitySet<tblChamado> tblChamados
		{
			get
			{
				return this._tblChamados;
			}
			set
			{
				// Assign replaces the set's contents with the given items; each item removed or
				// added fires the detach or attach callback.
				this._tblChamados.Assign(value);
			}
		}
		
		/// <summary>
		/// Subscribing is done without a lock so that handlers can be added from several threads.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// Reads the current list, builds a combined list, and swaps it in only if the
				// field still holds what was read; otherwise CompareExchange returns the newer
				// list and the loop retries with it.
				PropertyChangingEventHandler h = this._propertyChanging;
				PropertyChangingEventHandler h2;
				do
				{
					h2 = h;
					PropertyChangingEventHandler h3 = (PropertyChangingEventHandler)System.Delegate.Combine(h2, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._propertyChanging, h3, h2);
				}
				while ((h != h2));
			}
			// Removal uses the same retry loop; removing a handler that was never added leaves the
			// list unchanged.
			remove
			{
				PropertyChangingEventHandler h = this._propertyChanging;
				PropertyChangingEventHandler h2;
				do
				{
					h2 = h;
					PropertyChangingEventHandler h3 = (PropertyChangingEventHandler)System.Delegate.Remove(h2, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._propertyChanging, h3, h2);
				}
				while ((h != h2));
			}
		}

        /// <summary>
        /// Same lock-free add and remove pattern as PropertyChanging, applied to the after-change
        /// event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler h = this._propertyChanged;
				PropertyChangedEventHandler h2;
				do
				{
					h2 = h;
					PropertyChangedEventHandler h3 = (PropertyChangedEventHandler)System.Delegate.Combine(h2, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, h3, h2);
				}
				while ((h != h2));
			}
			remove
			{
				PropertyChangedEventHandler h = this._propertyChanged;
				PropertyChangedEventHandler h2;
				do
				{
					h2 = h;
					PropertyChangedEventHandler h3 = (PropertyChangedEventHandler)System.Delegate.Remove(h2, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, h3, h2);
				}
				while ((h != h2));
			}
		}
		
		/// <summary>
		/// Raises nothing when there are no subscribers, so entities used outside a context pay no
		/// cost.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this._propertyChanging != null))
			{
				this._propertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this one gets a new args object carrying the name of the
		/// property that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this._propertyChanged != null))
			{
				this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises changing on the category because its collection is about to change, then points
		/// the child's back reference at this category.
		/// </summary>
		private void attach_tblChamados(tblChamado entity)
		{
			this.SendPropertyChanging();
			entity.tblChamado_Categoria = this;
		}
		
		/// <summary>
		/// Clears the child's back reference when it leaves the collection, after first announcing
		/// the change on the category.
		/// </summary>
		private void detach_tblChamados(tblChamado entity)
		{
			this.SendPropertyChanging();
			entity.tblChamado_Categoria = null;
		}
	}
	
	/// <summary>
	/// Row of the link table between a ticket and an equipment item, keyed by the pair HelpDesk_ID
	/// and Equ_Codigo.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblChamado_Equipamento")]
	internal class tblChamado_Equipamento : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _HelpDesk_ID;
		
		private int _Equ_Codigo;
		
		private EntityRef<tblChamado> _tblChamado;

        private PropertyChangingEventHandler _propertyChanging;

        private PropertyChangedEventHandler _propertyChanged;

		public tblChamado_Equipamento()
		{
			// An empty EntityRef has neither loaded nor assigned a value, which the key setter
			// below relies on.
			this._tblChamado = default(EntityRef<tblChamado>);
		}
		
		/// <summary>
		/// Part of the composite key and also the foreign key to tblChamado.Cha_Codigo.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HelpDesk_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int HelpDesk_ID
		{
			get
			{
				return this._HelpDesk_ID;
			}
			set
			{
				if ((this._HelpDesk_ID != value))
				{
					// Once the tblChamado reference is loaded or assigned, the key may only change
					// through that reference, so the number and the object can never disagree.
					if (this._tblChamado.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._HelpDesk_ID = value;
					this.SendPropertyChanged("HelpDesk_ID");
				}
			}
		}
		
		/// <summary>
		/// The other half of the key; no association uses it in this class, so it has no guard.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Equ_Codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Equ_Codigo
		{
			get
			{
				return this._Equ_Codigo;
			}
			set
			{
				if ((this._Equ_Codigo != value))
				{
					this.SendPropertyChanging();
					this._Equ_Codigo = value;
					this.SendPropertyChanged("Equ_Codigo");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one link to the ticket whose Cha_Codigo equals this HelpDesk_ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblChamado_tblChamado_Equipamento", Storage="_tblChamado", ThisKey="HelpDesk_ID", OtherKey="Cha_Codigo", IsForeignKey=true)]
		public tblChamado tblChamado
		{
			get
			{
				return this._tblChamado.Entity;
			}
			set
			{
				// The setter runs when the ticket differs, or when the reference was never loaded,
				// so even assigning the same value (such as null) marks it as assigned.
				tblChamado previousValue = this._tblChamado.Entity;
				if (((previousValue != value) 
							|| (this._tblChamado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before removal from the old ticket's collection, so
					// if that removal calls back into this setter with null, old and new values
					// already match and the callback does nothing.
					if ((previousValue != null))
					{
						this._tblChamado.Entity = null;
						previousValue.tblChamado_Equipamentos.Remove(this);
					}
					// After the new ticket takes this row into its collection, its key is copied
					// straight into the field, bypassing the HelpDesk_ID setter, which would throw
					// now that the reference is assigned; a ticket with Cha_Codigo 42 gives
					// HelpDesk_ID 42.
					this._tblChamado.Entity = value;
					if ((value != null))
					{
						value.tblChamado_Equipamentos.Add(this);
						this._HelpDesk_ID = value.Cha_Codigo;
					}
					else
					{
						// Clearing the ticket resets the key to 0.
						this._HelpDesk_ID = default(int);
					}
					this.SendPropertyChanged("tblChamado");
				}
			}
		}
		
		/// <summary>
		/// Same lock-free subscription pattern as in tblChamado_Categoria.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				PropertyChangingEventHandler h = this._propertyChanging;
				PropertyChangingEventHandler h2;
				do
				{
					h2 = h;
					PropertyChangingEventHandler h3 = (PropertyChangingEventHandler)System.Delegate.Combine(h2, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._propertyChanging, h3, h2);
				}
				while ((h != h2));
			}
			remove
			{
				PropertyChangingEventHandler h = this._propertyChanging;
				PropertyChangingEventHandler h2;
				do
				{
					h2 = h;
					PropertyChangingEventHandler h3 = (PropertyChangingEventHandler)System.Delegate.Remove(h2, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._propertyChanging, h3, h2);
				}
				while ((h != h2));
			}
		}

        /// <summary>
        /// Same lock-free subscription pattern for the after-change event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler h = this._propertyChanged;
				PropertyChangedEventHandler h2;
				do
				{
					h2 = h;
					PropertyChangedEventHandler h3 = (PropertyChangedEventHandler)System.Delegate.Combine(h2, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, h3, h2);
				}
				while ((h != h2));
			}
			remove
			{
				PropertyChangedEventHandler h = this._propertyChanged;
				PropertyChangedEventHandler h2;
				do
				{
					h2 = h;
					PropertyChangedEventHandler h3 = (PropertyChangedEventHandler)System.Delegate.Remove(h2, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, h3, h2);
				}
				while ((h != h2));
			}
		}
		
		/// <summary>
		/// Raises with the shared nameless args when anyone is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this._propertyChanging != null))
			{
				this._propertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raises with a fresh args object naming the changed property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this._propertyChanged != null))
			{
				this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Row of the link table between a ticket and a problem group, keyed by HelpDesk_ID and
	/// PrG_Codigo, each of which is also a foreign key.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblChamado_GrupoProblema")]
	internal class tblChamado_GrupoProblema : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _HelpDesk_ID;
		
		private int _PrG_Codigo;
		
		private EntityRef<tblProblema_Grupo> _tblProblema_Grupo;
		
		private EntityRef<tblChamado> _tblChamado;

        private PropertyChangingEventHandler _propertyChanging;

        private PropertyChangedEventHandler _propertyChanged;

		public tblChamado_GrupoProblema()
		{
			// Both references start empty, so neither key is locked until a reference is loaded or
			// assigned.
			this._tblProblema_Grupo = default(EntityRef<tblProblema_Grupo>);
			this._tblChamado = default(EntityRef<tblChamado>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HelpDesk_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int HelpDesk_ID
		{
			get
			{
				return this._HelpDesk_ID;
			}
			set
			{
				if ((this._HelpDesk_ID != value))
				{
					// The ticket key is locked once the tblChamado reference holds a loaded or
					// assigned value.
					if (this._tblChamado.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._HelpDesk_ID = value;
					this.SendPropertyChanged("HelpDesk_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrG_Codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int PrG_Codigo
		{
			get
			{
				return this._PrG_Codigo;
			}
			set
			{
				if ((this._PrG_Codigo != value))
				{
					// The group key is locked in the same way once tblProblema_Grupo is loaded or
					// assigned.
					if (this._tblProblema_Grupo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PrG_Codigo = value;
					this.SendPropertyChanged("PrG_Codigo");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one link to the problem group whose PrG_Codigo equals this row's PrG_Codigo.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblProblema_Grupo_tblChamado_GrupoProblema", Storage="_tblProblema_Grupo", ThisKey="PrG_Codigo", OtherKey="PrG_Codigo", IsForeignKey=true)]
		public tblProblema_Grupo tblProblema_Grupo
		{
			get
			{
				return this._tblProblema_Grupo.Entity;
			}
			set
			{
				// Runs on a different group or on an unloaded reference, as in the ticket
				// reference of tblChamado_Equipamento.
				tblProblema_Grupo previousValue = this._tblProblema_Grupo.Entity;
				if (((previousValue != value) 
							|| (this._tblProblema_Grupo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Clears the reference before leaving the old group's collection so that a
					// callback from that collection finds nothing left to do.
					if ((previousValue != null))
					{
						this._tblProblema_Grupo.Entity = null;
						previousValue.tblChamado_GrupoProblemas.Remove(this);
					}
					this._tblProblema_Grupo.Entity = value;
					if ((value != null))
					{
						value.tblChamado_GrupoProblemas.Add(this);
						// The group's code is written to the field directly; a group with
						// PrG_Codigo 7 makes this row's PrG_Codigo 7.
						this._PrG_Codigo = value.PrG_Codigo;
					}
					else
					{
						// Clearing the group resets its key to 0.
						this._PrG_Codigo = default(int);
					}
					this.SendPropertyChanged("tblProblema_Grupo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblChamado_tblChamado_GrupoProblema", Storage="_tblChamado", ThisKey="HelpDesk_ID", OtherKey="Cha_Codigo", IsForeignKey=true)]
		public tblChamado tblChamado
		{
			get
			{
				return this._tblChamado.Entity;
			}
			set
			{
				// Same steps as the group reference, applied to the ticket and HelpDesk_ID.
				tblChamado previousValue = this._tblChamado.Entity;
				if (((previousValue != value) 
							|| (this._tblChamado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblChamado.Entity = null;
						previousValue.tblChamado_GrupoProblemas.Remove(this);
					}
					this._tblChamado.Entity = value;
					if ((value != null))
					{
						value.tblChamado_GrupoProblemas.Add(this);
						// The ticket's Cha_Codigo becomes this row's HelpDesk_ID, again bypassing
						// the guarded setter.
						this._HelpDesk_ID = value.Cha_Codigo;
					}
					else
					{
						this._HelpDesk_ID = default(int);
					}
					this.SendPropertyChanged("tblChamado");
				}
			}
		}
		
		/// <summary>
		/// Lock-free subscription, retrying until no other thread has changed the list in between.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				PropertyChangingEventHandler h = this._propertyChanging;
				PropertyChangingEventHandler h2;
				do
				{
					h2 = h;
					PropertyChangingEventHandler h3 = (PropertyChangingEventHandler)System.Delegate.Combine(h2, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._propertyChanging, h3, h2);
				}
				while ((h != h2));
			}
			remove
			{
				PropertyChangingEventHandler h = this._propertyChanging;
				PropertyChangingEventHandler h2;
				do
				{
					h2 = h;
					PropertyChangingEventHandler h3 = (PropertyChangingEventHandler)System.Delegate.Remove(h2, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._propertyChanging, h3, h2);
				}
				while ((h != h2));
			}
		}

        /// <summary>
        /// Same retry loop for the after-change event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler h = this._propertyChanged;
				PropertyChangedEventHandler h2;
				do
				{
					h2 = h;
					PropertyChangedEventHandler h3 = (PropertyChangedEventHandler)System.Delegate.Combine(h2, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, h3, h2);
				}
				while ((h != h2));
			}
			remove
			{
				PropertyChangedEventHandler h = this._propertyChanged;
				PropertyChangedEventHandler h2;
				do
				{
					h2 = h;
					PropertyChangedEventHandler h3 = (PropertyChangedEventHandler)System.Delegate.Remove(h2, value);
					h = System.Threading.Interlocked.CompareExchange(ref this._propertyChanged, h3, h2);
				}
				while ((h != h2));
			}
		}
		
		/// <summary>
		/// Raises with the shared nameless args only when handlers exist.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this._propertyChanging != null))
			{
				this._propertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raises with a new args object carrying the changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this._propertyChanged != null))
			{
				this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
