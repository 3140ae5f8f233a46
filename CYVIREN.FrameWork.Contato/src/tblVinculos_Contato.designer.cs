#pragma warning disable 1591

namespace CYVIREN.FrameWork.Contato
{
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
		
		private EntityRef<tblContato> _tblContato;
		
		public tblCliente_Contato()
		{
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
					if ((previousValue != null))
					{
						this._tblContato.Entity = null;
						previousValue.tblCliente_Contatos.Remove(this);
					}
					this._tblContato.Entity = value;
					if ((value != null))
					{
						value.tblCliente_Contatos.Add(this);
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblUsuario_Contato")]
	internal class tblUsuario_Contato : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Pes_Codigo;
		
		private int _Con_Codigo;
		
		private EntityRef<tblContato> _tblContato;
		
		public tblUsuario_Contato()
		{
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblContato_tblUsuario_Contato", Storage="_tblContato", ThisKey="Con_Codigo", OtherKey="Con_Codigo", IsForeignKey=true)]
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
					if ((previousValue != null))
					{
						this._tblContato.Entity = null;
						previousValue.tblUsuario_Contatos.Remove(this);
					}
					this._tblContato.Entity = value;
					if ((value != null))
					{
						value.tblUsuario_Contatos.Add(this);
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblEmpresa_Contato")]
	internal class tblEmpresa_Contato : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Pes_Codigo;
		
		private int _Con_Codigo;
		
		private EntityRef<tblContato> _tblContato;
		
		public tblEmpresa_Contato()
		{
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblContato_tblEmpresa_Contato", Storage="_tblContato", ThisKey="Con_Codigo", OtherKey="Con_Codigo", IsForeignKey=true)]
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
					if ((previousValue != null))
					{
						this._tblContato.Entity = null;
						previousValue.tblEmpresa_Contatos.Remove(this);
					}
					this._tblContato.Entity = value;
					if ((value != null))
					{
						value.tblEmpresa_Contatos.Add(this);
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblTransportador_Contato")]
	internal class tblTransportador_Contato : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Pes_Codigo;
		
		private int _Con_Codigo;
		
		private EntityRef<tblContato> _tblContato;
		
		public tblTransportador_Contato()
		{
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblContato_tblTransportador_Contato", Storage="_tblContato", ThisKey="Con_Codigo", OtherKey="Con_Codigo", IsForeignKey=true)]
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
					if ((previousValue != null))
					{
						this._tblContato.Entity = null;
						previousValue.tblTransportador_Contatos.Remove(this);
					}
					this._tblContato.Entity = value;
					if ((value != null))
					{
						value.tblTransportador_Contatos.Add(this);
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblFornecedor_Contato")]
	internal class tblFornecedor_Contato : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Pes_Codigo;
		
		private int _Con_Codigo;
		
		private EntityRef<tblContato> _tblContato;
		
		public tblFornecedor_Contato()
		{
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblContato_tblFornecedor_Contato", Storage="_tblContato", ThisKey="Con_Codigo", OtherKey="Con_Codigo", IsForeignKey=true)]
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
					if ((previousValue != null))
					{
						this._tblContato.Entity = null;
						previousValue.tblFornecedor_Contatos.Remove(this);
					}
					this._tblContato.Entity = value;
					if ((value != null))
					{
						value.tblFornecedor_Contatos.Add(this);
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
}
#pragma warning restore 1591
