#pragma warning disable 1591

namespace CYVIREN.Deploy
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="NetworkSolution")]
	internal class DeployMapping : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		public DeployMapping(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public DeployMapping(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public DeployMapping(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public DeployMapping(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

        public DeployMapping()
            : base(new CYVIREN.FrameWork.Biblioteca.Criptografia.Criptografia().PegaChaveApp("ConnectionString"), mappingSource)
		{
		}

		internal System.Data.Linq.Table<tblDeploy_Instalacao> tblDeploy_Instalacaos
		{
			get
			{
				return this.GetTable<tblDeploy_Instalacao>();
			}
		}
		
		internal System.Data.Linq.Table<tblDeploy_Repositorio> tblDeploy_Repositorios
		{
			get
			{
				return this.GetTable<tblDeploy_Repositorio>();
			}
		}
		
		internal System.Data.Linq.Table<tblEndereco> tblEnderecos
		{
			get
			{
				return this.GetTable<tblEndereco>();
			}
		}
		
		internal System.Data.Linq.Table<tblDeploy_Pacote> tblDeploy_Pacotes
		{
			get
			{
				return this.GetTable<tblDeploy_Pacote>();
			}
		}
		
		internal System.Data.Linq.Table<tblDeploy_Instalacao_Pacote> tblDeploy_Instalacao_Pacotes
		{
			get
			{
				return this.GetTable<tblDeploy_Instalacao_Pacote>();
			}
		}
		
		internal System.Data.Linq.Table<tblContaCloud> tblContaClouds
		{
			get
			{
				return this.GetTable<tblContaCloud>();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblDeploy_Instalacao")]
	internal class tblDeploy_Instalacao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Ins_ID;
		
		private string _Ins_Descricao;
		
		private int _Rep_ID;
		
		private EntitySet<tblDeploy_Instalacao_Pacote> _tblDeploy_Instalacao_Pacotes;
		
		private EntityRef<tblDeploy_Repositorio> _tblDeploy_Repositorio;
		
    public event PropertyChangingEventHandler PropertyChanging;
    
    public event PropertyChangedEventHandler PropertyChanged;
    
		public tblDeploy_Instalacao()
		{
			this._tblDeploy_Instalacao_Pacotes = new EntitySet<tblDeploy_Instalacao_Pacote>(new Action<tblDeploy_Instalacao_Pacote>(this.attach_tblDeploy_Instalacao_Pacotes), new Action<tblDeploy_Instalacao_Pacote>(this.detach_tblDeploy_Instalacao_Pacotes));
			this._tblDeploy_Repositorio = default(EntityRef<tblDeploy_Repositorio>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ins_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Ins_ID
		{
			get
			{
				return this._Ins_ID;
			}
			set
			{
				if ((this._Ins_ID != value))
				{
					this.SendPropertyChanging();
					this._Ins_ID = value;
					this.SendPropertyChanged("Ins_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ins_Descricao", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Ins_Descricao
		{
			get
			{
				return this._Ins_Descricao;
			}
			set
			{
				if ((this._Ins_Descricao != value))
				{
					this.SendPropertyChanging();
					this._Ins_Descricao = value;
					this.SendPropertyChanged("Ins_Descricao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rep_ID", DbType="Int NOT NULL")]
		public int Rep_ID
		{
			get
			{
				return this._Rep_ID;
			}
			set
			{
				if ((this._Rep_ID != value))
				{
					if (this._tblDeploy_Repositorio.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Rep_ID = value;
					this.SendPropertyChanged("Rep_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblDeploy_Instalacao_tblDeploy_Instalacao_Pacote", Storage="_tblDeploy_Instalacao_Pacotes", ThisKey="Ins_ID", OtherKey="Ins_ID")]
		public EntitySet<tblDeploy_Instalacao_Pacote> tblDeploy_Instalacao_Pacotes
		{
			get
			{
				return this._tblDeploy_Instalacao_Pacotes;
			}
			set
			{
				this._tblDeploy_Instalacao_Pacotes.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblDeploy_Repositorio_tblDeploy_Instalacao", Storage="_tblDeploy_Repositorio", ThisKey="Rep_ID", OtherKey="Rep_ID", IsForeignKey=true)]
		public tblDeploy_Repositorio tblDeploy_Repositorio
		{
			get
			{
				return this._tblDeploy_Repositorio.Entity;
			}
			set
			{
				tblDeploy_Repositorio previousValue = this._tblDeploy_Repositorio.Entity;
				if (((previousValue != value) 
							|| (this._tblDeploy_Repositorio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblDeploy_Repositorio.Entity = null;
						previousValue.tblDeploy_Instalacaos.Remove(this);
					}
					this._tblDeploy_Repositorio.Entity = value;
					if ((value != null))
					{
						value.tblDeploy_Instalacaos.Add(this);
						this._Rep_ID = value.Rep_ID;
					}
					else
					{
						this._Rep_ID = default(int);
					}
					this.SendPropertyChanged("tblDeploy_Repositorio");
				}
			}
		}
		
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
		
		private void attach_tblDeploy_Instalacao_Pacotes(tblDeploy_Instalacao_Pacote entity)
		{
			this.SendPropertyChanging();
			entity.tblDeploy_Instalacao = this;
		}
		
		private void detach_tblDeploy_Instalacao_Pacotes(tblDeploy_Instalacao_Pacote entity)
		{
			this.SendPropertyChanging();
			entity.tblDeploy_Instalacao = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblDeploy_Repositorio")]
	internal class tblDeploy_Repositorio : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Rep_ID;
		
		private string _Rep_Descricao;
		
		private int _End_Codigo;
		
		private string _DiretorioPacotesMSI;
		
		private string _DiretorioLogErrosPacotesMSI;
		
		private EntitySet<tblDeploy_Instalacao> _tblDeploy_Instalacaos;
		
		private EntityRef<tblEndereco> _tblEndereco;
		
    public event PropertyChangingEventHandler PropertyChanging;
    public event PropertyChangedEventHandler PropertyChanged;
    
		public tblDeploy_Repositorio()
		{
			this._tblDeploy_Instalacaos = new EntitySet<tblDeploy_Instalacao>(new Action<tblDeploy_Instalacao>(this.attach_tblDeploy_Instalacaos), new Action<tblDeploy_Instalacao>(this.detach_tblDeploy_Instalacaos));
			this._tblEndereco = default(EntityRef<tblEndereco>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rep_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Rep_ID
		{
			get
			{
				return this._Rep_ID;
			}
			set
			{
				if ((this._Rep_ID != value))
				{
					this.SendPropertyChanging();
					this._Rep_ID = value;
					this.SendPropertyChanged("Rep_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rep_Descricao", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Rep_Descricao
		{
			get
			{
				return this._Rep_Descricao;
			}
			set
			{
				if ((this._Rep_Descricao != value))
				{
					this.SendPropertyChanging();
					this._Rep_Descricao = value;
					this.SendPropertyChanged("Rep_Descricao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_End_Codigo", DbType="Int NOT NULL")]
		public int End_Codigo
		{
			get
			{
				return this._End_Codigo;
			}
			set
			{
				if ((this._End_Codigo != value))
				{
					if (this._tblEndereco.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._End_Codigo = value;
					this.SendPropertyChanged("End_Codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiretorioPacotesMSI", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string DiretorioPacotesMSI
		{
			get
			{
				return this._DiretorioPacotesMSI;
			}
			set
			{
				if ((this._DiretorioPacotesMSI != value))
				{
					this.SendPropertyChanging();
					this._DiretorioPacotesMSI = value;
					this.SendPropertyChanged("DiretorioPacotesMSI");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiretorioLogErrosPacotesMSI", DbType="NVarChar(MAX)")]
		public string DiretorioLogErrosPacotesMSI
		{
			get
			{
				return this._DiretorioLogErrosPacotesMSI;
			}
			set
			{
				if ((this._DiretorioLogErrosPacotesMSI != value))
				{
					this.SendPropertyChanging();
					this._DiretorioLogErrosPacotesMSI = value;
					this.SendPropertyChanged("DiretorioLogErrosPacotesMSI");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblDeploy_Repositorio_tblDeploy_Instalacao", Storage="_tblDeploy_Instalacaos", ThisKey="Rep_ID", OtherKey="Rep_ID")]
		public EntitySet<tblDeploy_Instalacao> tblDeploy_Instalacaos
		{
			get
			{
				return this._tblDeploy_Instalacaos;
			}
			set
			{
				this._tblDeploy_Instalacaos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEndereco_tblDeploy_Repositorio", Storage="_tblEndereco", ThisKey="End_Codigo", OtherKey="End_Codigo", IsForeignKey=true)]
		public tblEndereco tblEndereco
		{
			get
			{
				return this._tblEndereco.Entity;
			}
			set
			{
				tblEndereco previousValue = this._tblEndereco.Entity;
				if (((previousValue != value) 
							|| (this._tblEndereco.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblEndereco.Entity = null;
						previousValue.tblDeploy_Repositorios.Remove(this);
					}
					this._tblEndereco.Entity = value;
					if ((value != null))
					{
						value.tblDeploy_Repositorios.Add(this);
						this._End_Codigo = value.End_Codigo;
					}
					else
					{
						this._End_Codigo = default(int);
					}
					this.SendPropertyChanged("tblEndereco");
				}
			}
		}
		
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
		
		private void attach_tblDeploy_Instalacaos(tblDeploy_Instalacao entity)
		{
			this.SendPropertyChanging();
			entity.tblDeploy_Repositorio = this;
		}
		private void detach_tblDeploy_Instalacaos(tblDeploy_Instalacao entity)
		{
			this.SendPropertyChanging();
			entity.tblDeploy_Repositorio = null;
		}
	}
}
#pragma warning restore 1591
