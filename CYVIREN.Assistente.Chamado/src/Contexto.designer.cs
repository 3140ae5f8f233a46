#pragma warning disable 1591

namespace CYVIREN.Assistente.Chamado
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblChamado_Interacao")]
	internal class tblChamado_Interacao : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Cha_Codigo;
		
		private int _ChI_Codigo;
		
		private string _ChI_Comentario;
		
		private string _ChI_Autor;
		
		private int _ChI_Tipo;
		
		private System.DateTime _ChI_Data;
		
		private EntityRef<tblChamado> _tblChamado;

		public tblChamado_Interacao()
		{
			this._tblChamado = default(EntityRef<tblChamado>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_Codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Cha_Codigo
		{
			get
			{
				return this._Cha_Codigo;
			}
			set
			{
				if ((this._Cha_Codigo != value))
				{
					if (this._tblChamado.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Cha_Codigo = value;
					this.SendPropertyChanged("Cha_Codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChI_Codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ChI_Codigo
		{
			get
			{
				return this._ChI_Codigo;
			}
			set
			{
				if ((this._ChI_Codigo != value))
				{
					this.SendPropertyChanging();
					this._ChI_Codigo = value;
					this.SendPropertyChanged("ChI_Codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChI_Comentario", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string ChI_Comentario
		{
			get
			{
				return this._ChI_Comentario;
			}
			set
			{
				if ((this._ChI_Comentario != value))
				{
					this.SendPropertyChanging();
					this._ChI_Comentario = value;
					this.SendPropertyChanged("ChI_Comentario");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChI_Autor", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string ChI_Autor
		{
			get
			{
				return this._ChI_Autor;
			}
			set
			{
				if ((this._ChI_Autor != value))
				{
					this.SendPropertyChanging();
					this._ChI_Autor = value;
					this.SendPropertyChanged("ChI_Autor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChI_Tipo", DbType="Int NOT NULL")]
		public int ChI_Tipo
		{
			get
			{
				return this._ChI_Tipo;
			}
			set
			{
				if ((this._ChI_Tipo != value))
				{
					this.SendPropertyChanging();
					this._ChI_Tipo = value;
					this.SendPropertyChanged("ChI_Tipo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChI_Data", DbType="DateTime NOT NULL")]
		public System.DateTime ChI_Data
		{
			get
			{
				return this._ChI_Data;
			}
			set
			{
				if ((this._ChI_Data != value))
				{
					this.SendPropertyChanging();
					this._ChI_Data = value;
					this.SendPropertyChanged("ChI_Data");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblChamado_tblChamado_Interacao", Storage="_tblChamado", ThisKey="Cha_Codigo", OtherKey="Cha_Codigo", IsForeignKey=true)]
		public tblChamado tblChamado
		{
			get
			{
				return this._tblChamado.Entity;
			}
			set
			{
				tblChamado previousValue = this._tblChamado.Entity;
				if (((previousValue != value) 
							|| (this._tblChamado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblChamado.Entity = null;
						previousValue.tblChamado_Interacaos.Remove(this);
					}
					this._tblChamado.Entity = value;
					if ((value != null))
					{
						value.tblChamado_Interacaos.Add(this);
						_Cha_Codigo = value.Cha_Codigo;
					}
					else
					{
						_Cha_Codigo = default(int);
					}
					this.SendPropertyChanged("tblChamado");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblChamado_SubGrupoProblema")]
	internal class tblChamado_SubGrupoProblema : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _HelpDesk_ID;
		
		private int _PrS_Codigo;
		
		private EntityRef<tblProblema_SubGrupo> _tblProblema_SubGrupo;
		
		private EntityRef<tblChamado> _tblChamado;

		public tblChamado_SubGrupoProblema()
		{
			this._tblProblema_SubGrupo = default(EntityRef<tblProblema_SubGrupo>);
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
					if (this._tblProblema_SubGrupo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PrS_Codigo = value;
					this.SendPropertyChanged("PrS_Codigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblProblema_SubGrupo_tblChamado_SubGrupoProblema", Storage="_tblProblema_SubGrupo", ThisKey="PrS_Codigo", OtherKey="PrS_Codigo", IsForeignKey=true)]
		public tblProblema_SubGrupo tblProblema_SubGrupo
		{
			get
			{
				return this._tblProblema_SubGrupo.Entity;
			}
			set
			{
				tblProblema_SubGrupo previousValue = this._tblProblema_SubGrupo.Entity;
				if (((previousValue != value) 
							|| (this._tblProblema_SubGrupo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblProblema_SubGrupo.Entity = null;
						previousValue.tblChamado_SubGrupoProblemas.Remove(this);
					}
					this._tblProblema_SubGrupo.Entity = value;
					if ((value != null))
					{
						value.tblChamado_SubGrupoProblemas.Add(this);
						_PrS_Codigo = value.PrS_Codigo;
					}
					else
					{
						_PrS_Codigo = default(int);
					}
					this.SendPropertyChanged("tblProblema_SubGrupo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblChamado_tblChamado_SubGrupoProblema", Storage="_tblChamado", ThisKey="HelpDesk_ID", OtherKey="Cha_Codigo", IsForeignKey=true)]
		public tblChamado tblChamado
		{
			get
			{
				return this._tblChamado.Entity;
			}
			set
			{
				tblChamado previousValue = this._tblChamado.Entity;
				if (((previousValue != value) 
							|| (this._tblChamado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblChamado.Entity = null;
						previousValue.tblChamado_SubGrupoProblemas.Remove(this);
					}
					this._tblChamado.Entity = value;
					if ((value != null))
					{
						value.tblChamado_SubGrupoProblemas.Add(this);
						_HelpDesk_ID = value.Cha_Codigo;
					}
					else
					{
						_HelpDesk_ID = default(int);
					}
					this.SendPropertyChanged("tblChamado");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblCliente")]
	internal class tblCliente : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Pes_Codigo;
		
		private string _Pes_Razao;
		
		private string _Pes_Fantasia;
		
		private char _Pes_TipoPessoa;
		
		private string _Pes_RGInscricao;
		
		private string _Pes_CPFCNPJ;
		
		private System.Nullable<System.DateTime> _Pes_DataNatividade;
		
		private string _Pes_Observacao;
		
		private System.DateTime _Pes_DataCadastro;
		
		private int _Use_CodigoResponsavel;
		
		private System.DateTime _Pes_DataAtualizacao;
		
		private string _Pes_InscricaoEstadualST;
		
		private string _Pes_InscricaoMunicipal;
		
		private string _Pes_CNAE;
		
		private System.Nullable<int> _Pes_CRT;
		
		private string _Pes_InscricaoSUFRAMA;
		
		private int _Pes_TipoContribuinte;
		
		private char _Pes_Ativo;
		
		private EntitySet<tblCliente_Contato> _tblCliente_Contatos;
		
		private EntitySet<tblProblema_SubGrupo> _tblProblema_SubGrupos;
		
		private EntitySet<tblChamado> _tblChamados;
		
		private EntityRef<tblCliente_Auxiliar> _tblCliente_Auxiliar;

		public tblCliente()
		{
			this._tblCliente_Contatos = new EntitySet<tblCliente_Contato>(new Action<tblCliente_Contato>(this.attach_tblCliente_Contatos), new Action<tblCliente_Contato>(this.detach_tblCliente_Contatos));
			this._tblProblema_SubGrupos = new EntitySet<tblProblema_SubGrupo>(new Action<tblProblema_SubGrupo>(this.attach_tblProblema_SubGrupos), new Action<tblProblema_SubGrupo>(this.detach_tblProblema_SubGrupos));
			this._tblChamados = new EntitySet<tblChamado>(new Action<tblChamado>(this.attach_tblChamados), new Action<tblChamado>(this.detach_tblChamados));
			this._tblCliente_Auxiliar = default(EntityRef<tblCliente_Auxiliar>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_Razao", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Pes_Razao
		{
			get
			{
				return this._Pes_Razao;
			}
			set
			{
				if ((this._Pes_Razao != value))
				{
					this.SendPropertyChanging();
					this._Pes_Razao = value;
					this.SendPropertyChanged("Pes_Razao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_Fantasia", DbType="NVarChar(50)")]
		public string Pes_Fantasia
		{
			get
			{
				return this._Pes_Fantasia;
			}
			set
			{
				if ((this._Pes_Fantasia != value))
				{
					this.SendPropertyChanging();
					this._Pes_Fantasia = value;
					this.SendPropertyChanged("Pes_Fantasia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_TipoPessoa", DbType="Char(1) NOT NULL")]
		public char Pes_TipoPessoa
		{
			get
			{
				return this._Pes_TipoPessoa;
			}
			set
			{
				if ((this._Pes_TipoPessoa != value))
				{
					this.SendPropertyChanging();
					this._Pes_TipoPessoa = value;
					this.SendPropertyChanged("Pes_TipoPessoa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_RGInscricao", DbType="NVarChar(15)")]
		public string Pes_RGInscricao
		{
			get
			{
				return this._Pes_RGInscricao;
			}
			set
			{
				if ((this._Pes_RGInscricao != value))
				{
					this.SendPropertyChanging();
					this._Pes_RGInscricao = value;
					this.SendPropertyChanged("Pes_RGInscricao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_CPFCNPJ", DbType="NVarChar(18)")]
		public string Pes_CPFCNPJ
		{
			get
			{
				return this._Pes_CPFCNPJ;
			}
			set
			{
				if ((this._Pes_CPFCNPJ != value))
				{
					this.SendPropertyChanging();
					this._Pes_CPFCNPJ = value;
					this.SendPropertyChanged("Pes_CPFCNPJ");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_DataNatividade", DbType="DateTime")]
		public System.Nullable<System.DateTime> Pes_DataNatividade
		{
			get
			{
				return this._Pes_DataNatividade;
			}
			set
			{
				if ((this._Pes_DataNatividade != value))
				{
					this.SendPropertyChanging();
					this._Pes_DataNatividade = value;
					this.SendPropertyChanged("Pes_DataNatividade");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_Observacao", DbType="NVarChar(500)")]
		public string Pes_Observacao
		{
			get
			{
				return this._Pes_Observacao;
			}
			set
			{
				if ((this._Pes_Observacao != value))
				{
					this.SendPropertyChanging();
					this._Pes_Observacao = value;
					this.SendPropertyChanged("Pes_Observacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_DataCadastro", DbType="DateTime NOT NULL")]
		public System.DateTime Pes_DataCadastro
		{
			get
			{
				return this._Pes_DataCadastro;
			}
			set
			{
				if ((this._Pes_DataCadastro != value))
				{
					this.SendPropertyChanging();
					this._Pes_DataCadastro = value;
					this.SendPropertyChanged("Pes_DataCadastro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Use_CodigoResponsavel", DbType="Int NOT NULL")]
		public int Use_CodigoResponsavel
		{
			get
			{
				return this._Use_CodigoResponsavel;
			}
			set
			{
				if ((this._Use_CodigoResponsavel != value))
				{
					this.SendPropertyChanging();
					this._Use_CodigoResponsavel = value;
					this.SendPropertyChanged("Use_CodigoResponsavel");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_DataAtualizacao", DbType="DateTime NOT NULL")]
		public System.DateTime Pes_DataAtualizacao
		{
			get
			{
				return this._Pes_DataAtualizacao;
			}
			set
			{
				if ((this._Pes_DataAtualizacao != value))
				{
					this.SendPropertyChanging();
					this._Pes_DataAtualizacao = value;
					this.SendPropertyChanged("Pes_DataAtualizacao");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_InscricaoEstadualST", DbType="NVarChar(18)")]
		public string Pes_InscricaoEstadualST
		{
			get
			{
				return this._Pes_InscricaoEstadualST;
			}
			set
			{
				if ((this._Pes_InscricaoEstadualST != value))
				{
					this.SendPropertyChanging();
					this._Pes_InscricaoEstadualST = value;
					this.SendPropertyChanged("Pes_InscricaoEstadualST");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_InscricaoMunicipal", DbType="NVarChar(18)")]
		public string Pes_InscricaoMunicipal
		{
			get
			{
				return this._Pes_InscricaoMunicipal;
			}
			set
			{
				if ((this._Pes_InscricaoMunicipal != value))
				{
					this.SendPropertyChanging();
					this._Pes_InscricaoMunicipal = value;
					this.SendPropertyChanged("Pes_InscricaoMunicipal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_CNAE", DbType="NVarChar(10)")]
		public string Pes_CNAE
		{
			get
			{
				return this._Pes_CNAE;
			}
			set
			{
				if ((this._Pes_CNAE != value))
				{
					this.SendPropertyChanging();
					this._Pes_CNAE = value;
					this.SendPropertyChanged("Pes_CNAE");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_CRT", DbType="Int")]
		public System.Nullable<int> Pes_CRT
		{
			get
			{
				return this._Pes_CRT;
			}
			set
			{
				if ((this._Pes_CRT != value))
				{
					this.SendPropertyChanging();
					this._Pes_CRT = value;
					this.SendPropertyChanged("Pes_CRT");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_InscricaoSUFRAMA", DbType="NVarChar(12)")]
		public string Pes_InscricaoSUFRAMA
		{
			get
			{
				return this._Pes_InscricaoSUFRAMA;
			}
			set
			{
				if ((this._Pes_InscricaoSUFRAMA != value))
				{
					this.SendPropertyChanging();
					this._Pes_InscricaoSUFRAMA = value;
					this.SendPropertyChanged("Pes_InscricaoSUFRAMA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_TipoContribuinte", DbType="Int NOT NULL")]
		public int Pes_TipoContribuinte
		{
			get
			{
				return this._Pes_TipoContribuinte;
			}
			set
			{
				if ((this._Pes_TipoContribuinte != value))
				{
					this.SendPropertyChanging();
					this._Pes_TipoContribuinte = value;
					this.SendPropertyChanged("Pes_TipoContribuinte");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_Ativo", DbType="Char(1) NOT NULL")]
		public char Pes_Ativo
		{
			get
			{
				return this._Pes_Ativo;
			}
			set
			{
				if ((this._Pes_Ativo != value))
				{
					this.SendPropertyChanging();
					this._Pes_Ativo = value;
					this.SendPropertyChanged("Pes_Ativo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblCliente_tblCliente_Contato", Storage="_tblCliente_Contatos", ThisKey="Pes_Codigo", OtherKey="Pes_Codigo")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblCliente_tblProblema_SubGrupo", Storage="_tblProblema_SubGrupos", ThisKey="Pes_Codigo", OtherKey="Pes_CodigoCliente")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblCliente_tblChamado", Storage="_tblChamados", ThisKey="Pes_Codigo", OtherKey="Pes_CodigoCliente")]
		public EntitySet<tblChamado> tblChamados
		{
			get
			{
				return this._tblChamados;
			}
			set
			{
				this._tblChamados.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblCliente_tblCliente_Auxiliar", Storage="_tblCliente_Auxiliar", ThisKey="Pes_Codigo", OtherKey="Pes_Codigo", IsUnique=true, IsForeignKey=false)]
		public tblCliente_Auxiliar tblCliente_Auxiliar
		{
			get
			{
				return this._tblCliente_Auxiliar.Entity;
			}
			set
			{
				tblCliente_Auxiliar previousValue = this._tblCliente_Auxiliar.Entity;
				if (((previousValue != value) 
							|| (this._tblCliente_Auxiliar.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblCliente_Auxiliar.Entity = null;
						previousValue.tblCliente = null;
					}
					this._tblCliente_Auxiliar.Entity = value;
					if ((value != null))
					{
						value.tblCliente = this;
					}
					this.SendPropertyChanged("tblCliente_Auxiliar");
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

        private void attach_tblCliente_Contatos(tblCliente_Contato entity)
        {
            SendPropertyChanging();
            entity.tblCliente = this;
        }

        private void detach_tblCliente_Contatos(tblCliente_Contato entity)
        {
            SendPropertyChanging();
            entity.tblCliente = null;
        }

        private void attach_tblProblema_SubGrupos(tblProblema_SubGrupo entity)
        {
            SendPropertyChanging();
            entity.tblCliente = this;
        }

        private void detach_tblProblema_SubGrupos(tblProblema_SubGrupo entity)
        {
            SendPropertyChanging();
            entity.tblCliente = null;
        }

        private void attach_tblChamados(tblChamado entity)
        {
            SendPropertyChanging();
            entity.tblCliente = this;
        }

        private void detach_tblChamados(tblChamado entity)
        {
            SendPropertyChanging();
            entity.tblCliente = null;
        }
    }
}
#pragma warning restore 1591
