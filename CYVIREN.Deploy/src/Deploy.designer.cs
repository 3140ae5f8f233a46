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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblEnderecos")]
	internal partial class tblEndereco : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _End_Codigo;
		
		private string _End_Logradouro;
		
		private string _End_Numero;
		
		private string _End_Complemento;
		
		private string _End_Referencia;
		
		private string _End_CEP;
		
		private int _Bai_Codigo;
		
		private string _End_PaginaGuia;
		
		private System.DateTime _End_DataAtualizacao;
		
		private char _End_Ativo;
		
		private int _End_TipoResidencia;
		
		private EntitySet<tblDeploy_Repositorio> _tblDeploy_Repositorios;
		
    #region Criação dos métodos de extensibilidade
    partial void OnOnLoaded();
    partial void OnEnd_CodigoChanging(int value);
    partial void OnEnd_CodigoChanged();
    partial void OnEnd_LogradouroChanging(string value);
    partial void OnEnd_LogradouroChanged();
    partial void OnEnd_NumeroChanging(string value);
    partial void OnEnd_NumeroChanged();
    partial void OnEnd_ComplementoChanging(string value);
    partial void OnEnd_ComplementoChanged();
    partial void OnEnd_ReferenciaChanging(string value);
    partial void OnEnd_ReferenciaChanged();
    partial void OnEnd_CEPChanging(string value);
    partial void OnEnd_CEPChanged();
    partial void OnBai_CodigoChanging(int value);
    partial void OnBai_CodigoChanged();
    partial void OnEnd_PaginaGuiaChanging(string value);
    partial void OnEnd_PaginaGuiaChanged();
    partial void OnEnd_DataAtualizacaoChanging(System.DateTime value);
    partial void OnEnd_DataAtualizacaoChanged();
    partial void OnEnd_AtivoChanging(char value);
    partial void OnEnd_AtivoChanged();
    partial void OnEnd_TipoResidenciaChanging(int value);
    partial void OnEnd_TipoResidenciaChanged();
    #endregion

		
		public tblEndereco()
		{
			this._tblDeploy_Repositorios = new EntitySet<tblDeploy_Repositorio>(new Action<tblDeploy_Repositorio>(this.attach_tblDeploy_Repositorios), new Action<tblDeploy_Repositorio>(this.detach_tblDeploy_Repositorios));
			OnOnLoaded();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_End_Codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					this.OnEnd_CodigoChanging(value);
					this.SendPropertyChanging();
					this._End_Codigo = value;
					this.SendPropertyChanged("End_Codigo");
					this.OnEnd_CodigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_End_Logradouro", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string End_Logradouro
		{
			get
			{
				return this._End_Logradouro;
			}
			set
			{
				if ((this._End_Logradouro != value))
				{
					this.OnEnd_LogradouroChanging(value);
					this.SendPropertyChanging();
					this._End_Logradouro = value;
					this.SendPropertyChanged("End_Logradouro");
					this.OnEnd_LogradouroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_End_Numero", DbType="NVarChar(5) NOT NULL", CanBeNull=false)]
		public string End_Numero
		{
			get
			{
				return this._End_Numero;
			}
			set
			{
				if ((this._End_Numero != value))
				{
					this.OnEnd_NumeroChanging(value);
					this.SendPropertyChanging();
					this._End_Numero = value;
					this.SendPropertyChanged("End_Numero");
					this.OnEnd_NumeroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_End_Complemento", DbType="NVarChar(25)")]
		public string End_Complemento
		{
			get
			{
				return this._End_Complemento;
			}
			set
			{
				if ((this._End_Complemento != value))
				{
					this.OnEnd_ComplementoChanging(value);
					this.SendPropertyChanging();
					this._End_Complemento = value;
					this.SendPropertyChanged("End_Complemento");
					this.OnEnd_ComplementoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_End_Referencia", DbType="NVarChar(50)")]
		public string End_Referencia
		{
			get
			{
				return this._End_Referencia;
			}
			set
			{
				if ((this._End_Referencia != value))
				{
					this.OnEnd_ReferenciaChanging(value);
					this.SendPropertyChanging();
					this._End_Referencia = value;
					this.SendPropertyChanged("End_Referencia");
					this.OnEnd_ReferenciaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_End_CEP", DbType="NVarChar(9)")]
		public string End_CEP
		{
			get
			{
				return this._End_CEP;
			}
			set
			{
				if ((this._End_CEP != value))
				{
					this.OnEnd_CEPChanging(value);
					this.SendPropertyChanging();
					this._End_CEP = value;
					this.SendPropertyChanged("End_CEP");
					this.OnEnd_CEPChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Bai_Codigo", DbType="Int NOT NULL")]
		public int Bai_Codigo
		{
			get
			{
				return this._Bai_Codigo;
			}
			set
			{
				if ((this._Bai_Codigo != value))
				{
					this.OnBai_CodigoChanging(value);
					this.SendPropertyChanging();
					this._Bai_Codigo = value;
					this.SendPropertyChanged("Bai_Codigo");
					this.OnBai_CodigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_End_PaginaGuia", DbType="NVarChar(20)")]
		public string End_PaginaGuia
		{
			get
			{
				return this._End_PaginaGuia;
			}
			set
			{
				if ((this._End_PaginaGuia != value))
				{
					this.OnEnd_PaginaGuiaChanging(value);
					this.SendPropertyChanging();
					this._End_PaginaGuia = value;
					this.SendPropertyChanged("End_PaginaGuia");
					this.OnEnd_PaginaGuiaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_End_DataAtualizacao", DbType="DateTime NOT NULL")]
		public System.DateTime End_DataAtualizacao
		{
			get
			{
				return this._End_DataAtualizacao;
			}
			set
			{
				if ((this._End_DataAtualizacao != value))
				{
					this.OnEnd_DataAtualizacaoChanging(value);
					this.SendPropertyChanging();
					this._End_DataAtualizacao = value;
					this.SendPropertyChanged("End_DataAtualizacao");
					this.OnEnd_DataAtualizacaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_End_Ativo", DbType="Char(1) NOT NULL")]
		public char End_Ativo
		{
			get
			{
				return this._End_Ativo;
			}
			set
			{
				if ((this._End_Ativo != value))
				{
					this.OnEnd_AtivoChanging(value);
					this.SendPropertyChanging();
					this._End_Ativo = value;
					this.SendPropertyChanged("End_Ativo");
					this.OnEnd_AtivoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_End_TipoResidencia", DbType="Int NOT NULL")]
		public int End_TipoResidencia
		{
			get
			{
				return this._End_TipoResidencia;
			}
			set
			{
				if ((this._End_TipoResidencia != value))
				{
					this.OnEnd_TipoResidenciaChanging(value);
					this.SendPropertyChanging();
					this._End_TipoResidencia = value;
					this.SendPropertyChanged("End_TipoResidencia");
					this.OnEnd_TipoResidenciaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEndereco_tblDeploy_Repositorio", Storage="_tblDeploy_Repositorios", ThisKey="End_Codigo", OtherKey="End_Codigo")]
		public EntitySet<tblDeploy_Repositorio> tblDeploy_Repositorios
		{
			get
			{
				return this._tblDeploy_Repositorios;
			}
			set
			{
				this._tblDeploy_Repositorios.Assign(value);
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
		
		private void attach_tblDeploy_Repositorios(tblDeploy_Repositorio entity)
		{
			this.SendPropertyChanging();
			entity.tblEndereco = this;
		}
		
		private void detach_tblDeploy_Repositorios(tblDeploy_Repositorio entity)
		{
			this.SendPropertyChanging();
			entity.tblEndereco = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblDeploy_Pacote")]
	internal partial class tblDeploy_Pacote : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Pac_ID;
		
		private string _Pac_Nome;
		
		private string _Pac_Versao;
		
		private string _Pac_NomeMsi;
		
		private string _Pac_ParametrosMsi;
		
		private char _Pac_PrecisaInteracaoUsuario;
		
		private char _Pac_GeraNomeArquivoLogComHostName;
		
		private char _Pac_GeraLogSomenteErros;
		
		private string _Pac_NomeArquivoLogInstalacao;
		
		private char _Pac_Quiet;
		
		private int _Pac_TipoInterface;
		
		private int _Pac_TipoReinicializacao;
		
		private System.Nullable<int> _CCl_Codigo;
		
		private string _Pac_ArquivoSuplementarPatchCompleta;
		
		private EntitySet<tblDeploy_Instalacao_Pacote> _tblDeploy_Instalacao_Pacotes;

    private EntityRef<tblContaCloud> _tblContaCloud;
    #region Criação dos métodos de extensibilidade
    partial void OnOnLoaded();
    partial void OnPac_IDChanging(int value);
    partial void OnPac_IDChanged();
    partial void OnPac_NomeChanging(string value);
    partial void OnPac_NomeChanged();
    partial void OnPac_VersaoChanging(string value);
    partial void OnPac_VersaoChanged();
    partial void OnPac_NomeMsiChanging(string value);
    partial void OnPac_NomeMsiChanged();
    partial void OnPac_ParametrosMsiChanging(string value);
    partial void OnPac_ParametrosMsiChanged();
    partial void OnPac_PrecisaInteracaoUsuarioChanging(char value);
    partial void OnPac_PrecisaInteracaoUsuarioChanged();
    partial void OnPac_GeraNomeArquivoLogComHostNameChanging(char value);
    partial void OnPac_GeraNomeArquivoLogComHostNameChanged();
    partial void OnPac_GeraLogSomenteErrosChanging(char value);
    partial void OnPac_GeraLogSomenteErrosChanged();
    partial void OnPac_NomeArquivoLogInstalacaoChanging(string value);
    partial void OnPac_NomeArquivoLogInstalacaoChanged();
    partial void OnPac_QuietChanging(char value);
    partial void OnPac_QuietChanged();
    partial void OnPac_TipoInterfaceChanging(int value);
    partial void OnPac_TipoInterfaceChanged();
    partial void OnPac_TipoReinicializacaoChanging(int value);
    partial void OnPac_TipoReinicializacaoChanged();
    partial void OnCCl_CodigoChanging(System.Nullable<int> value);
    partial void OnCCl_CodigoChanged();
    partial void OnPac_ArquivoSuplementarPatchCompletaChanging(string value);
    partial void OnPac_ArquivoSuplementarPatchCompletaChanged();
    #endregion

		
		public tblDeploy_Pacote()
		{
			this._tblDeploy_Instalacao_Pacotes = new EntitySet<tblDeploy_Instalacao_Pacote>(new Action<tblDeploy_Instalacao_Pacote>(this.attach_tblDeploy_Instalacao_Pacotes), new Action<tblDeploy_Instalacao_Pacote>(this.detach_tblDeploy_Instalacao_Pacotes));
			this._tblContaCloud = default(EntityRef<tblContaCloud>);
			OnOnLoaded();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pac_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Pac_ID
		{
			get
			{
				return this._Pac_ID;
			}
			set
			{
				if ((this._Pac_ID != value))
				{
					this.OnPac_IDChanging(value);
					this.SendPropertyChanging();
					this._Pac_ID = value;
					this.SendPropertyChanged("Pac_ID");
					this.OnPac_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pac_Nome", DbType="NVarChar(150) NOT NULL", CanBeNull=false)]
		public string Pac_Nome
		{
			get
			{
				return this._Pac_Nome;
			}
			set
			{
				if ((this._Pac_Nome != value))
				{
					this.OnPac_NomeChanging(value);
					this.SendPropertyChanging();
					this._Pac_Nome = value;
					this.SendPropertyChanged("Pac_Nome");
					this.OnPac_NomeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pac_Versao", DbType="NVarChar(50)")]
		public string Pac_Versao
		{
			get
			{
				return this._Pac_Versao;
			}
			set
			{
				if ((this._Pac_Versao != value))
				{
					this.OnPac_VersaoChanging(value);
					this.SendPropertyChanging();
					this._Pac_Versao = value;
					this.SendPropertyChanged("Pac_Versao");
					this.OnPac_VersaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pac_NomeMsi", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Pac_NomeMsi
		{
			get
			{
				return this._Pac_NomeMsi;
			}
			set
			{
				if ((this._Pac_NomeMsi != value))
				{
					this.OnPac_NomeMsiChanging(value);
					this.SendPropertyChanging();
					this._Pac_NomeMsi = value;
					this.SendPropertyChanged("Pac_NomeMsi");
					this.OnPac_NomeMsiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pac_ParametrosMsi", DbType="NVarChar(500)")]
		public string Pac_ParametrosMsi
		{
			get
			{
				return this._Pac_ParametrosMsi;
			}
			set
			{
				if ((this._Pac_ParametrosMsi != value))
				{
					this.OnPac_ParametrosMsiChanging(value);
					this.SendPropertyChanging();
					this._Pac_ParametrosMsi = value;
					this.SendPropertyChanged("Pac_ParametrosMsi");
					this.OnPac_ParametrosMsiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pac_PrecisaInteracaoUsuario", DbType="Char(1) NOT NULL")]
		public char Pac_PrecisaInteracaoUsuario
		{
			get
			{
				return this._Pac_PrecisaInteracaoUsuario;
			}
			set
			{
				if ((this._Pac_PrecisaInteracaoUsuario != value))
				{
					this.OnPac_PrecisaInteracaoUsuarioChanging(value);
					this.SendPropertyChanging();
					this._Pac_PrecisaInteracaoUsuario = value;
					this.SendPropertyChanged("Pac_PrecisaInteracaoUsuario");
					this.OnPac_PrecisaInteracaoUsuarioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pac_GeraNomeArquivoLogComHostName", DbType="Char(1) NOT NULL")]
		public char Pac_GeraNomeArquivoLogComHostName
		{
			get
			{
				return this._Pac_GeraNomeArquivoLogComHostName;
			}
			set
			{
				if ((this._Pac_GeraNomeArquivoLogComHostName != value))
				{
					this.OnPac_GeraNomeArquivoLogComHostNameChanging(value);
					this.SendPropertyChanging();
					this._Pac_GeraNomeArquivoLogComHostName = value;
					this.SendPropertyChanged("Pac_GeraNomeArquivoLogComHostName");
					this.OnPac_GeraNomeArquivoLogComHostNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pac_GeraLogSomenteErros", DbType="Char(1) NOT NULL")]
		public char Pac_GeraLogSomenteErros
		{
			get
			{
				return this._Pac_GeraLogSomenteErros;
			}
			set
			{
				if ((this._Pac_GeraLogSomenteErros != value))
				{
					this.OnPac_GeraLogSomenteErrosChanging(value);
					this.SendPropertyChanging();
					this._Pac_GeraLogSomenteErros = value;
					this.SendPropertyChanged("Pac_GeraLogSomenteErros");
					this.OnPac_GeraLogSomenteErrosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pac_NomeArquivoLogInstalacao", DbType="NVarChar(100)")]
		public string Pac_NomeArquivoLogInstalacao
		{
			get
			{
				return this._Pac_NomeArquivoLogInstalacao;
			}
			set
			{
				if ((this._Pac_NomeArquivoLogInstalacao != value))
				{
					this.OnPac_NomeArquivoLogInstalacaoChanging(value);
					this.SendPropertyChanging();
					this._Pac_NomeArquivoLogInstalacao = value;
					this.SendPropertyChanged("Pac_NomeArquivoLogInstalacao");
					this.OnPac_NomeArquivoLogInstalacaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pac_Quiet", DbType="Char(1) NOT NULL")]
		public char Pac_Quiet
		{
			get
			{
				return this._Pac_Quiet;
			}
			set
			{
				if ((this._Pac_Quiet != value))
				{
					this.OnPac_QuietChanging(value);
					this.SendPropertyChanging();
					this._Pac_Quiet = value;
					this.SendPropertyChanged("Pac_Quiet");
					this.OnPac_QuietChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pac_TipoInterface", DbType="Int NOT NULL")]
		public int Pac_TipoInterface
		{
			get
			{
				return this._Pac_TipoInterface;
			}
			set
			{
				if ((this._Pac_TipoInterface != value))
				{
					this.OnPac_TipoInterfaceChanging(value);
					this.SendPropertyChanging();
					this._Pac_TipoInterface = value;
					this.SendPropertyChanged("Pac_TipoInterface");
					this.OnPac_TipoInterfaceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pac_TipoReinicializacao", DbType="Int NOT NULL")]
		public int Pac_TipoReinicializacao
		{
			get
			{
				return this._Pac_TipoReinicializacao;
			}
			set
			{
				if ((this._Pac_TipoReinicializacao != value))
				{
					this.OnPac_TipoReinicializacaoChanging(value);
					this.SendPropertyChanging();
					this._Pac_TipoReinicializacao = value;
					this.SendPropertyChanged("Pac_TipoReinicializacao");
					this.OnPac_TipoReinicializacaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CCl_Codigo", DbType="Int")]
		public System.Nullable<int> CCl_Codigo
		{
			get
			{
				return this._CCl_Codigo;
			}
			set
			{
				if ((this._CCl_Codigo != value))
				{
					if (this._tblContaCloud.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnCCl_CodigoChanging(value);
					this.SendPropertyChanging();
					this._CCl_Codigo = value;
					this.SendPropertyChanged("CCl_Codigo");
					this.OnCCl_CodigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pac_ArquivoSuplementarPatchCompleta", DbType="NVarChar(MAX)")]
		public string Pac_ArquivoSuplementarPatchCompleta
		{
			get
			{
				return this._Pac_ArquivoSuplementarPatchCompleta;
			}
			set
			{
				if ((this._Pac_ArquivoSuplementarPatchCompleta != value))
				{
					this.OnPac_ArquivoSuplementarPatchCompletaChanging(value);
					this.SendPropertyChanging();
					this._Pac_ArquivoSuplementarPatchCompleta = value;
					this.SendPropertyChanged("Pac_ArquivoSuplementarPatchCompleta");
					this.OnPac_ArquivoSuplementarPatchCompletaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblDeploy_Pacote_tblDeploy_Instalacao_Pacote", Storage="_tblDeploy_Instalacao_Pacotes", ThisKey="Pac_ID", OtherKey="Pac_ID")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblContaCloud_tblDeploy_Pacote", Storage="_tblContaCloud", ThisKey="CCl_Codigo", OtherKey="CCl_Codigo", IsForeignKey=true)]
		public tblContaCloud tblContaCloud
		{
			get
			{
				return this._tblContaCloud.Entity;
			}
			set
			{
				tblContaCloud previousValue = this._tblContaCloud.Entity;
				if (((previousValue != value) 
							|| (this._tblContaCloud.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblContaCloud.Entity = null;
						previousValue.tblDeploy_Pacotes.Remove(this);
					}
					this._tblContaCloud.Entity = value;
					if ((value != null))
					{
						value.tblDeploy_Pacotes.Add(this);
						this._CCl_Codigo = value.CCl_Codigo;
					}
					else
					{
						this._CCl_Codigo = default(Nullable<int>);
					}
					this.SendPropertyChanged("tblContaCloud");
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
		
		private void attach_tblDeploy_Instalacao_Pacotes(tblDeploy_Instalacao_Pacote entity)
		{
			this.SendPropertyChanging();
			entity.tblDeploy_Pacote = this;
		}
		
		private void detach_tblDeploy_Instalacao_Pacotes(tblDeploy_Instalacao_Pacote entity)
		{
			this.SendPropertyChanging();
			entity.tblDeploy_Pacote = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblDeploy_Instalacao_Pacote")]
	internal partial class tblDeploy_Instalacao_Pacote : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Ins_ID;
		
		private int _Pac_ID;
		
		private System.Nullable<int> _Ordem;
		
		private EntityRef<tblDeploy_Instalacao> _tblDeploy_Instalacao;

    private EntityRef<tblDeploy_Pacote> _tblDeploy_Pacote;
    #region Criação dos métodos de extensibilidade
    partial void OnOnLoaded();
    partial void OnIns_IDChanging(int value);
    partial void OnIns_IDChanged();
    partial void OnPac_IDChanging(int value);
    partial void OnPac_IDChanged();
    partial void OnOrdemChanging(System.Nullable<int> value);
    partial void OnOrdemChanged();
    #endregion

		
		public tblDeploy_Instalacao_Pacote()
		{
			this._tblDeploy_Instalacao = default(EntityRef<tblDeploy_Instalacao>);
			this._tblDeploy_Pacote = default(EntityRef<tblDeploy_Pacote>);
			OnOnLoaded();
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
					if (this._tblDeploy_Instalacao.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIns_IDChanging(value);
					this.SendPropertyChanging();
					this._Ins_ID = value;
					this.SendPropertyChanged("Ins_ID");
					this.OnIns_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pac_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Pac_ID
		{
			get
			{
				return this._Pac_ID;
			}
			set
			{
				if ((this._Pac_ID != value))
				{
					if (this._tblDeploy_Pacote.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPac_IDChanging(value);
					this.SendPropertyChanging();
					this._Pac_ID = value;
					this.SendPropertyChanged("Pac_ID");
					this.OnPac_IDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ordem", DbType="Int")]
		public System.Nullable<int> Ordem
		{
			get
			{
				return this._Ordem;
			}
			set
			{
				if ((this._Ordem != value))
				{
					this.OnOrdemChanging(value);
					this.SendPropertyChanging();
					this._Ordem = value;
					this.SendPropertyChanged("Ordem");
					this.OnOrdemChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblDeploy_Instalacao_tblDeploy_Instalacao_Pacote", Storage="_tblDeploy_Instalacao", ThisKey="Ins_ID", OtherKey="Ins_ID", IsForeignKey=true)]
		public tblDeploy_Instalacao tblDeploy_Instalacao
		{
			get
			{
				return this._tblDeploy_Instalacao.Entity;
			}
			set
			{
				tblDeploy_Instalacao previousValue = this._tblDeploy_Instalacao.Entity;
				if (((previousValue != value) 
							|| (this._tblDeploy_Instalacao.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblDeploy_Instalacao.Entity = null;
						previousValue.tblDeploy_Instalacao_Pacotes.Remove(this);
					}
					this._tblDeploy_Instalacao.Entity = value;
					if ((value != null))
					{
						value.tblDeploy_Instalacao_Pacotes.Add(this);
						this._Ins_ID = value.Ins_ID;
					}
					else
					{
						this._Ins_ID = default(int);
					}
					this.SendPropertyChanged("tblDeploy_Instalacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblDeploy_Pacote_tblDeploy_Instalacao_Pacote", Storage="_tblDeploy_Pacote", ThisKey="Pac_ID", OtherKey="Pac_ID", IsForeignKey=true)]
		public tblDeploy_Pacote tblDeploy_Pacote
		{
			get
			{
				return this._tblDeploy_Pacote.Entity;
			}
			set
			{
				tblDeploy_Pacote previousValue = this._tblDeploy_Pacote.Entity;
				if (((previousValue != value) 
							|| (this._tblDeploy_Pacote.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblDeploy_Pacote.Entity = null;
						previousValue.tblDeploy_Instalacao_Pacotes.Remove(this);
					}
					this._tblDeploy_Pacote.Entity = value;
					if ((value != null))
					{
						value.tblDeploy_Instalacao_Pacotes.Add(this);
						this._Pac_ID = value.Pac_ID;
					}
					else
					{
						this._Pac_ID = default(int);
					}
					this.SendPropertyChanged("tblDeploy_Pacote");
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
