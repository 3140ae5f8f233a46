namespace CYVIREN.Assistente.Chamado {
	using CYVIREN.FrameWork.Contato;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblCliente_Contato")]
	internal class tblCliente_Contato : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Pes_Codigo;
		
		private int _Con_Codigo;
		
		private EntityRef<tblCliente> _tblCliente;
		
		private EntityRef<tblContato> _tblContato;

		public tblCliente_Contato()
		{
			this._tblCliente = default(EntityRef<tblCliente>);
			this._tblContato = default(EntityRef<tblContato>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_Codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Pes_Codigo
		{
			get
			{
				return this._Pes_Codigo;
			}
			set
			{
				if ((this._Pes_Codigo != value))
				{
					if (this._tblCliente.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Pes_Codigo = value;
					this.SendPropertyChanged("Pes_Codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Con_Codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Con_Codigo
		{
			get
			{
				return this._Con_Codigo;
			}
			set
			{
				if ((this._Con_Codigo != value))
				{
					if (this._tblContato.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Con_Codigo = value;
					this.SendPropertyChanged("Con_Codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblCliente_tblCliente_Contato", Storage="_tblCliente", ThisKey="Pes_Codigo", OtherKey="Pes_Codigo", IsForeignKey=true)]
		public tblCliente tblCliente
		{
			get
			{
				return this._tblCliente.Entity;
			}
			set
			{
				tblCliente previousValue = this._tblCliente.Entity;
				if (((previousValue != value) 
							|| (this._tblCliente.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblCliente.Entity = null;
						previousValue.tblCliente_Contatos.Remove(this);
					}
					this._tblCliente.Entity = value;
					if ((value != null))
					{
						value.tblCliente_Contatos.Add(this);
						this._Pes_Codigo = value.Pes_Codigo;
					}
					else
					{
						this._Pes_Codigo = default(int);
					}
					this.SendPropertyChanged("tblCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblContato_tblCliente_Contato", Storage="_tblContato", ThisKey="Con_Codigo", OtherKey="Con_Codigo", IsForeignKey=true)]
		public tblContato tblContato
		{
			get
			{
				return this._tblContato.Entity;
			}
			set
			{
				tblContato previousValue = this._tblContato.Entity;
				if (((previousValue != value) 
							|| (this._tblContato.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// tblContato is the contacts module's (CYVIREN.FrameWork.Contato): its tblCliente_Contatos holds that
					// module's link class, so this one is not added to or removed from it.
					if ((previousValue != null))
					{
						this._tblContato.Entity = null;
					}
					this._tblContato.Entity = value;
					if ((value != null))
					{
						this._Con_Codigo = value.Con_Codigo;
					}
					else
					{
						this._Con_Codigo = default(int);
					}
					this.SendPropertyChanged("tblContato");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
	}
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblProblema_SubGrupo")]
	internal class tblProblema_SubGrupo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PrS_Codigo;
		
		private int _PrG_Codigo;
		
		private string _PrS_Descricao;
		
		private char _PrS_Ativo;
		
		private string _PrS_Questionamentos;
		
		private System.Nullable<int> _Pes_CodigoCliente;
		
		private System.Nullable<int> _PrS_NotaGravidade;
		
		private System.Nullable<int> _PrS_NotaTendencia;
		
		private System.Nullable<int> _PrS_NotaUrgencia;
		
		private EntitySet<tblChamado_SubGrupoProblema> _tblChamado_SubGrupoProblemas;
		
		private EntityRef<tblCliente> _tblCliente;
		
		private EntityRef<tblProblema_Grupo> _tblProblema_Grupo;

		public tblProblema_SubGrupo()
		{
			this._tblChamado_SubGrupoProblemas = new EntitySet<tblChamado_SubGrupoProblema>(new Action<tblChamado_SubGrupoProblema>(this.attach_tblChamado_SubGrupoProblemas), new Action<tblChamado_SubGrupoProblema>(this.detach_tblChamado_SubGrupoProblemas));
			this._tblCliente = default(EntityRef<tblCliente>);
			this._tblProblema_Grupo = default(EntityRef<tblProblema_Grupo>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrS_Codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int PrS_Codigo
		{
			get
			{
				return this._PrS_Codigo;
			}
			set
			{
				if ((this._PrS_Codigo != value))
				{
					this.SendPropertyChanging();
					this._PrS_Codigo = value;
					this.SendPropertyChanged("PrS_Codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrG_Codigo", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrS_Descricao", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string PrS_Descricao
		{
			get
			{
				return this._PrS_Descricao;
			}
			set
			{
				if ((this._PrS_Descricao != value))
				{
					this.SendPropertyChanging();
					this._PrS_Descricao = value;
					this.SendPropertyChanged("PrS_Descricao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrS_Ativo", DbType="Char(1) NOT NULL")]
		public char PrS_Ativo
		{
			get
			{
				return this._PrS_Ativo;
			}
			set
			{
				if ((this._PrS_Ativo != value))
				{
					this.SendPropertyChanging();
					this._PrS_Ativo = value;
					this.SendPropertyChanged("PrS_Ativo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrS_Questionamentos", DbType="NVarChar(MAX)")]
		public string PrS_Questionamentos
		{
			get
			{
				return this._PrS_Questionamentos;
			}
			set
			{
				if ((this._PrS_Questionamentos != value))
				{
					this.SendPropertyChanging();
					this._PrS_Questionamentos = value;
					this.SendPropertyChanged("PrS_Questionamentos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_CodigoCliente", DbType="Int")]
		public System.Nullable<int> Pes_CodigoCliente
		{
			get
			{
				return this._Pes_CodigoCliente;
			}
			set
			{
				if ((this._Pes_CodigoCliente != value))
				{
					if (this._tblCliente.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Pes_CodigoCliente = value;
					this.SendPropertyChanged("Pes_CodigoCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrS_NotaGravidade", DbType="Int")]
		public System.Nullable<int> PrS_NotaGravidade
		{
			get
			{
				return this._PrS_NotaGravidade;
			}
			set
			{
				if ((this._PrS_NotaGravidade != value))
				{
					this.SendPropertyChanging();
					this._PrS_NotaGravidade = value;
					this.SendPropertyChanged("PrS_NotaGravidade");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrS_NotaTendencia", DbType="Int")]
		public System.Nullable<int> PrS_NotaTendencia
		{
			get
			{
				return this._PrS_NotaTendencia;
			}
			set
			{
				if ((this._PrS_NotaTendencia != value))
				{
					this.SendPropertyChanging();
					this._PrS_NotaTendencia = value;
					this.SendPropertyChanged("PrS_NotaTendencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrS_NotaUrgencia", DbType="Int")]
		public System.Nullable<int> PrS_NotaUrgencia
		{
			get
			{
				return this._PrS_NotaUrgencia;
			}
			set
			{
				if ((this._PrS_NotaUrgencia != value))
				{
					this.SendPropertyChanging();
					this._PrS_NotaUrgencia = value;
					this.SendPropertyChanged("PrS_NotaUrgencia");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblProblema_SubGrupo_tblChamado_SubGrupoProblema", Storage="_tblChamado_SubGrupoProblemas", ThisKey="PrS_Codigo", OtherKey="PrS_Codigo")]
		public EntitySet<tblChamado_SubGrupoProblema> tblChamado_SubGrupoProblemas
		{
			get
			{
				return this._tblChamado_SubGrupoProblemas;
			}
			set
			{
				this._tblChamado_SubGrupoProblemas.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblCliente_tblProblema_SubGrupo", Storage="_tblCliente", ThisKey="Pes_CodigoCliente", OtherKey="Pes_Codigo", IsForeignKey=true)]
		public tblCliente tblCliente
		{
			get
			{
				return this._tblCliente.Entity;
			}
			set
			{
				tblCliente previousValue = this._tblCliente.Entity;
				if (((previousValue != value) 
							|| (this._tblCliente.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblCliente.Entity = null;
						previousValue.tblProblema_SubGrupos.Remove(this);
					}
					this._tblCliente.Entity = value;
					if ((value != null))
					{
						value.tblProblema_SubGrupos.Add(this);
						this._Pes_CodigoCliente = value.Pes_Codigo;
					}
					else
					{
						this._Pes_CodigoCliente = default(Nullable<int>);
					}
					this.SendPropertyChanged("tblCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblProblema_Grupo_tblProblema_SubGrupo", Storage="_tblProblema_Grupo", ThisKey="PrG_Codigo", OtherKey="PrG_Codigo", IsForeignKey=true)]
		public tblProblema_Grupo tblProblema_Grupo
		{
			get
			{
				return this._tblProblema_Grupo.Entity;
			}
			set
			{
				tblProblema_Grupo previousValue = this._tblProblema_Grupo.Entity;
				if (((previousValue != value) 
							|| (this._tblProblema_Grupo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblProblema_Grupo.Entity = null;
						previousValue.tblProblema_SubGrupos.Remove(this);
					}
					this._tblProblema_Grupo.Entity = value;
					if ((value != null))
					{
						value.tblProblema_SubGrupos.Add(this);
						this._PrG_Codigo = value.PrG_Codigo;
					}
					else
					{
						this._PrG_Codigo = default(int);
					}
					this.SendPropertyChanged("tblProblema_Grupo");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
		
		private void attach_tblChamado_SubGrupoProblemas(tblChamado_SubGrupoProblema entity)
		{
			this.SendPropertyChanging();
			entity.tblProblema_SubGrupo = this;
		}
		
		private void detach_tblChamado_SubGrupoProblemas(tblChamado_SubGrupoProblema entity)
		{
			this.SendPropertyChanging();
			entity.tblProblema_SubGrupo = null;
		}
	}
	
}
#pragma warning restore 1591
