#pragma warning disable 1591

namespace CYVIREN.FrameWork.Contato
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblContato")]
	internal class tblContato : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Con_Codigo;
		
		private string _Con_Descricao;
		
		private string _Con_Tipo;
		
		private string _Con_ProcurarPor;
		
		private EntitySet<tblCliente_Contato> _tblCliente_Contatos;
		
		private EntitySet<tblUsuario_Contato> _tblUsuario_Contatos;
		
		private EntitySet<tblEmpresa_Contato> _tblEmpresa_Contatos;
		
		private EntitySet<tblTransportador_Contato> _tblTransportador_Contatos;
		
		private EntitySet<tblFornecedor_Contato> _tblFornecedor_Contatos;
		
		private EntitySet<tblContabilista_Contato> _tblContabilista_Contatos;

		public tblContato()
		{
			this._tblCliente_Contatos = new EntitySet<tblCliente_Contato>(new Action<tblCliente_Contato>(this.attach_tblCliente_Contatos), new Action<tblCliente_Contato>(this.detach_tblCliente_Contatos));
			this._tblUsuario_Contatos = new EntitySet<tblUsuario_Contato>(new Action<tblUsuario_Contato>(this.attach_tblUsuario_Contatos), new Action<tblUsuario_Contato>(this.detach_tblUsuario_Contatos));
			this._tblEmpresa_Contatos = new EntitySet<tblEmpresa_Contato>(new Action<tblEmpresa_Contato>(this.attach_tblEmpresa_Contatos), new Action<tblEmpresa_Contato>(this.detach_tblEmpresa_Contatos));
			this._tblTransportador_Contatos = new EntitySet<tblTransportador_Contato>(new Action<tblTransportador_Contato>(this.attach_tblTransportador_Contatos), new Action<tblTransportador_Contato>(this.detach_tblTransportador_Contatos));
			this._tblFornecedor_Contatos = new EntitySet<tblFornecedor_Contato>(new Action<tblFornecedor_Contato>(this.attach_tblFornecedor_Contatos), new Action<tblFornecedor_Contato>(this.detach_tblFornecedor_Contatos));
			this._tblContabilista_Contatos = new EntitySet<tblContabilista_Contato>(new Action<tblContabilista_Contato>(this.attach_tblContabilista_Contatos), new Action<tblContabilista_Contato>(this.detach_tblContabilista_Contatos));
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
					this.SendPropertyChanging();
					this._Con_Codigo = value;
					this.SendPropertyChanged("Con_Codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Con_Descricao", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string Con_Descricao
		{
			get
			{
				return this._Con_Descricao;
			}
			set
			{
				if ((this._Con_Descricao != value))
				{
					this.SendPropertyChanging();
					this._Con_Descricao = value;
					this.SendPropertyChanged("Con_Descricao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Con_Tipo", DbType="NVarChar(25) NOT NULL", CanBeNull=false)]
		public string Con_Tipo
		{
			get
			{
				return this._Con_Tipo;
			}
			set
			{
				if ((this._Con_Tipo != value))
				{
					this.SendPropertyChanging();
					this._Con_Tipo = value;
					this.SendPropertyChanged("Con_Tipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Con_ProcurarPor", DbType="NVarChar(30)")]
		public string Con_ProcurarPor
		{
			get
			{
				return this._Con_ProcurarPor;
			}
			set
			{
				if ((this._Con_ProcurarPor != value))
				{
					this.SendPropertyChanging();
					this._Con_ProcurarPor = value;
					this.SendPropertyChanged("Con_ProcurarPor");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblContato_tblCliente_Contato", Storage="_tblCliente_Contatos", ThisKey="Con_Codigo", OtherKey="Con_Codigo")]
		public EntitySet<tblCliente_Contato> tblCliente_Contatos
		{
			get
			{
				return this._tblCliente_Contatos;
			}
			set
			{
				this._tblCliente_Contatos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblContato_tblUsuario_Contato", Storage="_tblUsuario_Contatos", ThisKey="Con_Codigo", OtherKey="Con_Codigo")]
		public EntitySet<tblUsuario_Contato> tblUsuario_Contatos
		{
			get
			{
				return this._tblUsuario_Contatos;
			}
			set
			{
				this._tblUsuario_Contatos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblContato_tblEmpresa_Contato", Storage="_tblEmpresa_Contatos", ThisKey="Con_Codigo", OtherKey="Con_Codigo")]
		public EntitySet<tblEmpresa_Contato> tblEmpresa_Contatos
		{
			get
			{
				return this._tblEmpresa_Contatos;
			}
			set
			{
				this._tblEmpresa_Contatos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblContato_tblTransportador_Contato", Storage="_tblTransportador_Contatos", ThisKey="Con_Codigo", OtherKey="Con_Codigo")]
		public EntitySet<tblTransportador_Contato> tblTransportador_Contatos
		{
			get
			{
				return this._tblTransportador_Contatos;
			}
			set
			{
				this._tblTransportador_Contatos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblContato_tblFornecedor_Contato", Storage="_tblFornecedor_Contatos", ThisKey="Con_Codigo", OtherKey="Con_Codigo")]
		public EntitySet<tblFornecedor_Contato> tblFornecedor_Contatos
		{
			get
			{
				return this._tblFornecedor_Contatos;
			}
			set
			{
				this._tblFornecedor_Contatos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblContato_tblContabilista_Contato", Storage="_tblContabilista_Contatos", ThisKey="Con_Codigo", OtherKey="Con_Codigo")]
		public EntitySet<tblContabilista_Contato> tblContabilista_Contatos
		{
			get
			{
				return this._tblContabilista_Contatos;
			}
			set
			{
				this._tblContabilista_Contatos.Assign(value);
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
		
		private void attach_tblCliente_Contatos(tblCliente_Contato entity)
		{
			this.SendPropertyChanging();
			entity.tblContato = this;
		}
		
		private void detach_tblCliente_Contatos(tblCliente_Contato entity)
		{
			this.SendPropertyChanging();
			entity.tblContato = null;
		}
		
		private void attach_tblUsuario_Contatos(tblUsuario_Contato entity)
		{
			this.SendPropertyChanging();
			entity.tblContato = this;
		}
		
		private void detach_tblUsuario_Contatos(tblUsuario_Contato entity)
		{
			this.SendPropertyChanging();
			entity.tblContato = null;
		}
		
		private void attach_tblEmpresa_Contatos(tblEmpresa_Contato entity)
		{
			this.SendPropertyChanging();
			entity.tblContato = this;
		}
		
		private void detach_tblEmpresa_Contatos(tblEmpresa_Contato entity)
		{
			this.SendPropertyChanging();
			entity.tblContato = null;
		}
		
		private void attach_tblTransportador_Contatos(tblTransportador_Contato entity)
		{
			this.SendPropertyChanging();
			entity.tblContato = this;
		}
		
		private void detach_tblTransportador_Contatos(tblTransportador_Contato entity)
		{
			this.SendPropertyChanging();
			entity.tblContato = null;
		}
		
		private void attach_tblFornecedor_Contatos(tblFornecedor_Contato entity)
		{
			this.SendPropertyChanging();
			entity.tblContato = this;
		}
		
		private void detach_tblFornecedor_Contatos(tblFornecedor_Contato entity)
		{
			this.SendPropertyChanging();
			entity.tblContato = null;
		}
		
		private void attach_tblContabilista_Contatos(tblContabilista_Contato entity)
		{
			this.SendPropertyChanging();
			entity.tblContato = this;
		}
		
		private void detach_tblContabilista_Contatos(tblContabilista_Contato entity)
		{
			this.SendPropertyChanging();
			entity.tblContato = null;
		}
	}
}
