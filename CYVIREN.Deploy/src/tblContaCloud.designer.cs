#pragma warning disable 1591

namespace CYVIREN.Deploy
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblContaCloud")]
	internal class tblContaCloud : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _CCl_Codigo;
		private string _CCl_Identificacao;
		private string _CCl_Observacao;
		private Binary _CCl_ArquivoToken;
		private string _CCl_EnderecoFTP;
		private string _CCl_UsuarioFTP;
		private string _CCl_SenhaFTP;
		private string _CCl_Tipo;
		private EntitySet<tblDeploy_Pacote> _tblDeploy_Pacotes;
		#region Inicialização e Isercação de dados
		public tblContaCloud()
		{
			this._tblDeploy_Pacotes = new EntitySet<tblDeploy_Pacote>(new Action<tblDeploy_Pacote>(this.attach_tblDeploy_Pacotes), new Action<tblDeploy_Pacote>(this.detach_tblDeploy_Pacotes));
		}
		#endregion
		#region Codigo
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CCl_Codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int CCl_Codigo
		{
			get
			{
				return this._CCl_Codigo;
			}
			set
			{
				if ((this._CCl_Codigo != value))
				{
					this.SendPropertyChanging();
					this._CCl_Codigo = value;
					this.SendPropertyChanged("CCl_Codigo");
				}
			}
		}
		#endregion
		#region Identificação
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
		#endregion
		#region Observação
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
		#endregion
		#region Arquivo Token
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CCl_ArquivoToken", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public Binary CCl_ArquivoToken
		{
			get
			{
				return this._CCl_ArquivoToken;
			}
			set
			{
				if ((this._CCl_ArquivoToken != value))
				{
					this.SendPropertyChanging();
					this._CCl_ArquivoToken = value;
					this.SendPropertyChanged("CCl_ArquivoToken");
				}
			}
		}
		#endregion
		#region Endereço FTP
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
		#endregion
		#region Usuário FTP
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
		#endregion
		#region Senha FTP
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
		#endregion
		#region Tipo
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
		#endregion
		#region Association
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblContaCloud_tblDeploy_Pacote", Storage="_tblDeploy_Pacotes", ThisKey="CCl_Codigo", OtherKey="CCl_Codigo")]
		public EntitySet<tblDeploy_Pacote> tblDeploy_Pacotes
		{
			get
			{
				return this._tblDeploy_Pacotes;
			}
			set
			{
				this._tblDeploy_Pacotes.Assign(value);
			}
		}
		#endregion
		#region Eventos
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
		#endregion
		#region Entidades
		private void attach_tblDeploy_Pacotes(tblDeploy_Pacote entity)
		{
			this.SendPropertyChanging();
			entity.tblContaCloud = this;
		}
		
		private void detach_tblDeploy_Pacotes(tblDeploy_Pacote entity)
		{
			this.SendPropertyChanging();
			entity.tblContaCloud = null;
		}
		#endregion
	}
}
#pragma warning restore 1591
