/*
 * Maps a row of the dbo.tblProblema_Grupo table to an object for LINQ to SQL, with three scalar
 * columns keyed by PrG_Codigo and two child collections joined on that same key. Each scalar
 * setter raises PropertyChanging before storing a new value and PropertyChanged after, and does
 * nothing when the value is equal, so listeners hear only real changes. The child collections are
 * EntitySet instances whose add and remove callbacks set or clear the child's back-reference,
 * keeping both sides of each association in step.
 */
#pragma warning disable 1591

namespace CYVIREN.Assistente.Chamado
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblProblema_Grupo")]
	internal class tblProblema_Grupo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared argument object with an empty property name is reused for every
		/// PropertyChanging event, so nothing is allocated per change, but a listener cannot tell
		/// from it which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PrG_Codigo;
		
		private string _PrG_Descricao;
		
		private char _PrG_Ativo;
		
		private EntitySet<tblChamado_GrupoProblema> _tblChamado_GrupoProblemas;
		
		private EntitySet<tblProblema_SubGrupo> _tblProblema_SubGrupos;

    /// <summary>
    /// The attach and detach callbacks can only be given to an EntitySet when it is created, so
    /// they are wired here before any child can be added.
    /// </summary>
    public tblProblema_Grupo()
    {
      this._tblChamado_GrupoProblemas = new EntitySet<tblChamado_GrupoProblema>(new Action<tblChamado_GrupoProblema>(this.attach_tblChamado_GrupoProblemas), new Action<tblChamado_GrupoProblema>(this.detach_tblChamado_GrupoProblemas));
      this._tblProblema_SubGrupos = new EntitySet<tblProblema_SubGrupo>(new Action<tblProblema_SubGrupo>(this.attach_tblProblema_SubGrupos), new Action<tblProblema_SubGrupo>(this.detach_tblProblema_SubGrupos));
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
				// Equal values skip both events, so assigning the same key again raises nothing.
				if ((this._PrG_Codigo != value))
				{
					this.SendPropertyChanging();
					this._PrG_Codigo = value;
					this.SendPropertyChanged("PrG_Codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrG_Descricao", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string PrG_Descricao
		{
			get
			{
				return this._PrG_Descricao;
			}
			set
			{
				if ((this._PrG_Descricao != value))
				{
					this.SendPropertyChanging();
					this._PrG_Descricao = value;
					this.SendPropertyChanged("PrG_Descricao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrG_Ativo", DbType="Char(1) NOT NULL")]
		public char PrG_Ativo
		{
			get
			{
				return this._PrG_Ativo;
			}
			set
			{
				if ((this._PrG_Ativo != value))
				{
					this.SendPropertyChanging();
					this._PrG_Ativo = value;
					this.SendPropertyChanged("PrG_Ativo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblProblema_Grupo_tblChamado_GrupoProblema", Storage="_tblChamado_GrupoProblemas", ThisKey="PrG_Codigo", OtherKey="PrG_Codigo")]
		public EntitySet<tblChamado_GrupoProblema> tblChamado_GrupoProblemas
		{
			get
			{
				return this._tblChamado_GrupoProblemas;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than swapping in the
				// given collection, so the attach and detach callbacks run for the entities moving
				// in and out.
				this._tblChamado_GrupoProblemas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblProblema_Grupo_tblProblema_SubGrupo", Storage="_tblProblema_SubGrupos", ThisKey="PrG_Codigo", OtherKey="PrG_Codigo")]
		public EntitySet<tblProblema_SubGrupo> tblProblema_SubGrupos
		{
			get
			{
				return this._tblProblema_SubGrupos;
			}
			set
			{
				this._tblProblema_SubGrupos.Assign(value);
			}
		}

    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called in every setter before the field is written, so a subscriber still sees the old
		/// value when it runs.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a child is added to tblChamado_GrupoProblemas; it announces a change on this
		/// group and then points the child's tblProblema_Grupo at it, so the link is visible from
		/// both ends.
		/// </summary>
		private void attach_tblChamado_GrupoProblemas(tblChamado_GrupoProblema entity)
		{
			this.SendPropertyChanging();
			entity.tblProblema_Grupo = this;
		}
		
		/// <summary>
		/// On removal it only clears the child's tblProblema_Grupo; the child object itself is left
		/// as it is.
		/// </summary>
		private void detach_tblChamado_GrupoProblemas(tblChamado_GrupoProblema entity)
		{
			this.SendPropertyChanging();
			entity.tblProblema_Grupo = null;
		}
		
		private void attach_tblProblema_SubGrupos(tblProblema_SubGrupo entity)
		{
			this.SendPropertyChanging();
			entity.tblProblema_Grupo = this;
		}
		
		private void detach_tblProblema_SubGrupos(tblProblema_SubGrupo entity)
		{
			this.SendPropertyChanging();
			entity.tblProblema_Grupo = null;
		}
	}
}
#pragma warning restore 1591
