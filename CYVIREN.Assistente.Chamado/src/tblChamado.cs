/*
 * Maps rows of the dbo.tblChamado table to objects through LINQ to SQL attributes, with each
 * column held in a private field behind a property. Every scalar setter does nothing when the
 * value is unchanged; otherwise it calls its partial Changing hook, raises PropertyChanging,
 * stores the value, raises PropertyChanged and calls its partial Changed hook, in that order. Four
 * EntitySet collections hold child rows and get attach/detach callbacks in the constructor that
 * set or clear each child's tblChamado back-reference. Two EntityRef fields hold the category and
 * client, and their setters keep the matching foreign-key fields ChC_Codigo and Pes_CodigoCliente
 * equal to the referenced object's key.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;

namespace CYVIREN.Assistente.Chamado
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblChamado")]
	internal partial class tblChamado : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// raise, so no object is allocated per change; listeners therefore cannot learn from it
		/// which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the primary key column; it is also the key the child collections match
		/// against.
		/// </summary>
		private int _Cha_Codigo;
		
		/// <summary>
		/// Foreign key to the client; the tblCliente setter writes this field directly, without
		/// going through the Pes_CodigoCliente property or its hooks.
		/// </summary>
		private int _Pes_CodigoCliente;
		
		private string _Cha_Assunto;
		
		private string _Cha_Contato;
		
		private string _Cha_Telefone;
		
		private string _Cha_Email;
		
		/// <summary>
		/// Foreign key to the category; the tblChamado_Categoria setter writes it directly in the
		/// same way.
		/// </summary>
		private int _ChC_Codigo;
		
		private int _Cha_Status;		
		
		private System.DateTime _Cha_Data;
		
		/// <summary>
		/// Nullable fields map nullable Int or DateTime columns, where null stands for database
		/// NULL.
		/// </summary>
		private System.Nullable<int> _Cha_Flag;
		
		private System.Nullable<int> _Cha_Canal;
		
		private System.DateTime _Cha_DataAbertura;
		
		private System.Nullable<int> _Cha_TipoUltimaInteracao;
		
		private System.Nullable<int> _Cha_TempoAtendimento;
		
		private System.Nullable<System.DateTime> _Cha_DataReabertura;
		
		private System.Nullable<System.DateTime> _Cha_DataInicioAtendimento;
		
		private System.Nullable<int> _Cha_QtdeReaberturas;
		
		private System.Nullable<System.DateTime> _ChA_DataAgendamento;
		
		private string _ChA_ObservacaoAgendamento;
		
		private string _Pes_CodigoTecnicoDirecionado;
		
		private string _Pes_NomeTecnicoDirecionado;
		
		/// <summary>
		/// A nullable char matches the nullable Char(1) column, one character or NULL.
		/// </summary>
		private System.Nullable<char> _ChA_VisitaPresencial;
		
		private System.Nullable<int> _Cha_NotaGravidade;
		
		private System.Nullable<int> _Cha_NotaUrgencia;
		
		private System.Nullable<int> _Cha_NotaTendencia;

		/// <summary>
		/// Child rows in the equipamento table; the constructor supplies callbacks that run when
		/// items are added or removed.
		/// </summary>
		private EntitySet<tblChamado_Equipamento> _tblChamado_Equipamentos;

		private EntitySet<tblChamado_GrupoProblema> _tblChamado_GrupoProblemas;

		private EntitySet<tblChamado_Interacao> _tblChamado_Interacaos;

		private EntitySet<tblChamado_SubGrupoProblema> _tblChamado_SubGrupoProblemas;

		/// <summary>
		/// Holds the loaded or assigned category; its HasLoadedOrAssignedValue flag is what the
		/// ChC_Codigo setter checks before allowing a raw key change.
		/// </summary>
		private EntityRef<tblChamado_Categoria> _tblChamado_Categoria;

		private EntityRef<tblCliente> _tblCliente;

		#region Definições de Extensibilidade
		/// <summary>
		/// Partial method declarations; when no other part of the class implements one, the
		/// compiler drops its calls, so every hook below costs nothing unless implemented.
		/// </summary>
		partial void OnLoaded();
		/// <summary>
		/// Receives the kind of change (insert, update or delete) being validated for this row.
		/// </summary>
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		partial void OnCreated();
		/// <summary>
		/// Each Changing hook gets the proposed value while the field still holds the old one; the
		/// matching Changed hook runs after the field is updated and PropertyChanged is raised.
		/// </summary>
		partial void OnCha_CodigoChanging(int value);
		partial void OnCha_CodigoChanged();
		partial void OnPes_CodigoClienteChanging(int value);
		partial void OnPes_CodigoClienteChanged();
		partial void OnCha_AssuntoChanging(string value);
		partial void OnCha_AssuntoChanged();
		partial void OnCha_ContatoChanging(string value);
		partial void OnCha_ContatoChanged();
		partial void OnCha_TelefoneChanging(string value);
		partial void OnCha_TelefoneChanged();
		partial void OnCha_EmailChanging(string value);
		partial void OnCha_EmailChanged();
		partial void OnChC_CodigoChanging(int value);
		partial void OnChC_CodigoChanged();
		partial void OnCha_StatusChanging(int value);
		partial void OnCha_StatusChanged();
		partial void OnCha_DataChanging(System.DateTime value);
		partial void OnCha_DataChanged();
		partial void OnCha_FlagChanging(System.Nullable<int> value);
		partial void OnCha_FlagChanged();
		partial void OnCha_CanalChanging(System.Nullable<int> value);
		partial void OnCha_CanalChanged();
		partial void OnCha_DataAberturaChanging(System.DateTime value);
		partial void OnCha_DataAberturaChanged();
		partial void OnCha_TipoUltimaInteracaoChanging(System.Nullable<int> value);
		partial void OnCha_TipoUltimaInteracaoChanged();
		partial void OnCha_TempoAtendimentoChanging(System.Nullable<int> value);
		partial void OnCha_TempoAtendimentoChanged();
		partial void OnCha_DataReaberturaChanging(System.Nullable<System.DateTime> value);
		partial void OnCha_DataReaberturaChanged();
		partial void OnCha_DataInicioAtendimentoChanging(System.Nullable<System.DateTime> value);
		partial void OnCha_DataInicioAtendimentoChanged();
		partial void OnCha_QtdeReaberturasChanging(System.Nullable<int> value);
		partial void OnCha_QtdeReaberturasChanged();
		partial void OnChA_DataAgendamentoChanging(System.Nullable<System.DateTime> value);
		partial void OnChA_DataAgendamentoChanged();
		partial void OnChA_ObservacaoAgendamentoChanging(string value);
		partial void OnChA_ObservacaoAgendamentoChanged();
		partial void OnPes_CodigoTecnicoDirecionadoChanging(string value);
		partial void OnPes_CodigoTecnicoDirecionadoChanged();
		partial void OnPes_NomeTecnicoDirecionadoChanging(string value);
		partial void OnPes_NomeTecnicoDirecionadoChanged();
		partial void OnChA_VisitaPresencialChanging(System.Nullable<char> value);
		partial void OnChA_VisitaPresencialChanged();
		partial void OnCha_NotaGravidadeChanging(System.Nullable<int> value);
		partial void OnCha_NotaGravidadeChanged();
		partial void OnCha_NotaUrgenciaChanging(System.Nullable<int> value);
		partial void OnCha_NotaUrgenciaChanged();
		partial void OnCha_NotaTendenciaChanging(System.Nullable<int> value);
		partial void OnCha_NotaTendenciaChanged();
		#endregion
		
		/// <summary>
		/// Builds every collection before OnCreated runs, so a hook implementation can already add
		/// children; both EntityRefs start at their default, meaning nothing loaded or assigned
		/// yet.
		/// </summary>
		public tblChamado()
		{
			// Adding to this set calls attach_tblChamado_Equipamentos and removing calls
			// detach_tblChamado_Equipamentos, which keeps each child's back-reference matching the
			// collection it sits in.
			this._tblChamado_Equipamentos = new EntitySet<tblChamado_Equipamento>(new Action<tblChamado_Equipamento>(this.attach_tblChamado_Equipamentos), new Action<tblChamado_Equipamento>(this.detach_tblChamado_Equipamentos));
			this._tblChamado_GrupoProblemas = new EntitySet<tblChamado_GrupoProblema>(new Action<tblChamado_GrupoProblema>(this.attach_tblChamado_GrupoProblemas), new Action<tblChamado_GrupoProblema>(this.detach_tblChamado_GrupoProblemas));
			this._tblChamado_Interacaos = new EntitySet<tblChamado_Interacao>(new Action<tblChamado_Interacao>(this.attach_tblChamado_Interacaos), new Action<tblChamado_Interacao>(this.detach_tblChamado_Interacaos));
			this._tblChamado_SubGrupoProblemas = new EntitySet<tblChamado_SubGrupoProblema>(new Action<tblChamado_SubGrupoProblema>(this.attach_tblChamado_SubGrupoProblemas), new Action<tblChamado_SubGrupoProblema>(this.detach_tblChamado_SubGrupoProblemas));
			this._tblChamado_Categoria = default(EntityRef<tblChamado_Categoria>);
			this._tblCliente = default(EntityRef<tblCliente>);
			OnCreated();
		}
		
		/// <summary>
		/// Primary key; the setter has no guard and will change the key even if child rows are
		/// already attached.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_Codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Cha_Codigo
		{
			get
			{
				return this._Cha_Codigo;
			}
			set
			{
				// Assigning the current value raises no events and calls no hooks, so an unchanged
				// assignment does not signal a modification.
				if ((this._Cha_Codigo != value))
				{
					this.OnCha_CodigoChanging(value);
					// PropertyChanging is raised before the field is overwritten so a listener can
					// still read the old value, which a change tracker needs to keep the original.
					this.SendPropertyChanging();
					this._Cha_Codigo = value;
					this.SendPropertyChanged("Cha_Codigo");
					this.OnCha_CodigoChanged();					
				}
			}
		}
		
		/// <summary>
		/// Key column behind the tblCliente association below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_CodigoCliente", DbType="Int NOT NULL")]
		public int Pes_CodigoCliente
		{
			get
			{
				return this._Pes_CodigoCliente;
			}
			set
			{
				if ((this._Pes_CodigoCliente != value))
				{
					// Once a client object has been loaded or assigned, the raw key cannot be
					// changed here; for example, after tblCliente is set to a client with
					// Pes_Codigo 7, setting this property to 9 throws, and the change must go
					// through tblCliente so the key and the object stay consistent.
					if (this._tblCliente.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPes_CodigoClienteChanging(value);
					this.SendPropertyChanging();
					this._Pes_CodigoCliente = value;
					this.SendPropertyChanged("Pes_CodigoCliente");
					this.OnPes_CodigoClienteChanged();
				}
			}
		}
		
		/// <summary>
		/// The mapping marks the column as not nullable, but the setter itself accepts null and
		/// stores it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_Assunto", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Cha_Assunto
		{
			get
			{
				return this._Cha_Assunto;
			}
			set
			{
				// String inequality compares text, so assigning an equal string held in a
				// different instance is treated as no change.
				if ((this._Cha_Assunto != value))
				{
					this.OnCha_AssuntoChanging(value);
					this.SendPropertyChanging();
					this._Cha_Assunto = value;
					this.SendPropertyChanged("Cha_Assunto");
					this.OnCha_AssuntoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_Contato", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Cha_Contato
		{
			get
			{
				return this._Cha_Contato;
			}
			set
			{
				if ((this._Cha_Contato != value))
				{
					this.OnCha_ContatoChanging(value);
					this.SendPropertyChanging();
					this._Cha_Contato = value;
					this.SendPropertyChanged("Cha_Contato");
					this.OnCha_ContatoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_Telefone", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Cha_Telefone
		{
			get
			{
				return this._Cha_Telefone;
			}
			set
			{
				if ((this._Cha_Telefone != value))
				{
					this.OnCha_TelefoneChanging(value);
					this.SendPropertyChanging();
					this._Cha_Telefone = value;
					this.SendPropertyChanged("Cha_Telefone");
					this.OnCha_TelefoneChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_Email", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Cha_Email
		{
			get
			{
				return this._Cha_Email;
			}
			set
			{
				if ((this._Cha_Email != value))
				{
					this.OnCha_EmailChanging(value);
					this.SendPropertyChanging();
					this._Cha_Email = value;
					this.SendPropertyChanged("Cha_Email");
					this.OnCha_EmailChanged();
				}
			}
		}
		
		/// <summary>
		/// Key column behind the tblChamado_Categoria association.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChC_Codigo", DbType="Int NOT NULL")]
		public int ChC_Codigo
		{
			get
			{
				return this._ChC_Codigo;
			}
			set
			{
				if ((this._ChC_Codigo != value))
				{
					// Same guard as for the client key: after a category object is loaded or
					// assigned, this key can only be changed by assigning a different category.
					if (this._tblChamado_Categoria.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnChC_CodigoChanging(value);
					this.SendPropertyChanging();
					this._ChC_Codigo = value;
					this.SendPropertyChanged("ChC_Codigo");
					this.OnChC_CodigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_Status", DbType="Int NOT NULL")]
		public int Cha_Status
		{
			get
			{
				return this._Cha_Status;
			}
			set
			{
				if ((this._Cha_Status != value))
				{
					this.OnCha_StatusChanging(value);
					this.SendPropertyChanging();
					this._Cha_Status = value;
					this.SendPropertyChanged("Cha_Status");
					this.OnCha_StatusChanged();
				}
			}
		}		 
		
		/// <summary>
		/// A non-nullable DateTime that is never set keeps default(DateTime), and that value is
		/// what would be written to the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_Data", DbType="DateTime NOT NULL")]
		public System.DateTime Cha_Data
		{
			get
			{
				return this._Cha_Data;
			}
			set
			{
				if ((this._Cha_Data != value))
				{
					this.OnCha_DataChanging(value);
					this.SendPropertyChanging();
					this._Cha_Data = value;
					this.SendPropertyChanged("Cha_Data");
					this.OnCha_DataChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_Flag", DbType="Int")]
		public System.Nullable<int> Cha_Flag
		{
			get
			{
				return this._Cha_Flag;
			}
			set
			{
				// Lifted nullable comparison: null to 0 counts as a change, null to null does not.
				if ((this._Cha_Flag != value))
				{
					this.OnCha_FlagChanging(value);
					this.SendPropertyChanging();
					this._Cha_Flag = value;
					this.SendPropertyChanged("Cha_Flag");
					this.OnCha_FlagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_Canal", DbType="Int")]
		public System.Nullable<int> Cha_Canal
		{
			get
			{
				return this._Cha_Canal;
			}
			set
			{
				if ((this._Cha_Canal != value))
				{
					this.OnCha_CanalChanging(value);
					this.SendPropertyChanging();
					this._Cha_Canal = value;
					this.SendPropertyChanged("Cha_Canal");
					this.OnCha_CanalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_DataAbertura", DbType="DateTime NOT NULL")]
		public System.DateTime Cha_DataAbertura
		{
			get
			{
				return this._Cha_DataAbertura;
			}
			set
			{
				if ((this._Cha_DataAbertura != value))
				{
					this.OnCha_DataAberturaChanging(value);
					this.SendPropertyChanging();
					this._Cha_DataAbertura = value;
					this.SendPropertyChanged("Cha_DataAbertura");
					this.OnCha_DataAberturaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_TipoUltimaInteracao", DbType="Int")]
		public System.Nullable<int> Cha_TipoUltimaInteracao
		{
			get
			{
				return this._Cha_TipoUltimaInteracao;
			}
			set
			{
				if ((this._Cha_TipoUltimaInteracao != value))
				{
					this.OnCha_TipoUltimaInteracaoChanging(value);
					this.SendPropertyChanging();
					this._Cha_TipoUltimaInteracao = value;
					this.SendPropertyChanged("Cha_TipoUltimaInteracao");
					this.OnCha_TipoUltimaInteracaoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_TempoAtendimento", DbType="Int")]
		public System.Nullable<int> Cha_TempoAtendimento
		{
			get
			{
				return this._Cha_TempoAtendimento;
			}
			set
			{
				if ((this._Cha_TempoAtendimento != value))
				{
					this.OnCha_TempoAtendimentoChanging(value);
					this.SendPropertyChanging();
					this._Cha_TempoAtendimento = value;
					this.SendPropertyChanged("Cha_TempoAtendimento");
					this.OnCha_TempoAtendimentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_DataReabertura", DbType="DateTime")]
		public System.Nullable<System.DateTime> Cha_DataReabertura
		{
			get
			{
				return this._Cha_DataReabertura;
			}
			set
			{
				if ((this._Cha_DataReabertura != value))
				{
					this.OnCha_DataReaberturaChanging(value);
					this.SendPropertyChanging();
					this._Cha_DataReabertura = value;
					this.SendPropertyChanged("Cha_DataReabertura");
					this.OnCha_DataReaberturaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_DataInicioAtendimento", DbType="DateTime")]
		public System.Nullable<System.DateTime> Cha_DataInicioAtendimento
		{
			get
			{
				return this._Cha_DataInicioAtendimento;
			}
			set
			{
				if ((this._Cha_DataInicioAtendimento != value))
				{
					this.OnCha_DataInicioAtendimentoChanging(value);
					this.SendPropertyChanging();
					this._Cha_DataInicioAtendimento = value;
					this.SendPropertyChanged("Cha_DataInicioAtendimento");
					this.OnCha_DataInicioAtendimentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_QtdeReaberturas", DbType="Int")]
		public System.Nullable<int> Cha_QtdeReaberturas
		{
			get
			{
				return this._Cha_QtdeReaberturas;
			}
			set
			{
				if ((this._Cha_QtdeReaberturas != value))
				{
					this.OnCha_QtdeReaberturasChanging(value);
					this.SendPropertyChanging();
					this._Cha_QtdeReaberturas = value;
					this.SendPropertyChanged("Cha_QtdeReaberturas");
					this.OnCha_QtdeReaberturasChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChA_DataAgendamento", DbType="DateTime")]
		public System.Nullable<System.DateTime> ChA_DataAgendamento
		{
			get
			{
				return this._ChA_DataAgendamento;
			}
			set
			{
				if ((this._ChA_DataAgendamento != value))
				{
					this.OnChA_DataAgendamentoChanging(value);
					this.SendPropertyChanging();
					this._ChA_DataAgendamento = value;
					this.SendPropertyChanged("ChA_DataAgendamento");
					this.OnChA_DataAgendamentoChanged();
				}
			}
		}
		
		/// <summary>
		/// The column is limited to 500 characters, but the setter does not check the length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChA_ObservacaoAgendamento", DbType="NVarChar(500)")]
		public string ChA_ObservacaoAgendamento
		{
			get
			{
				return this._ChA_ObservacaoAgendamento;
			}
			set
			{
				if ((this._ChA_ObservacaoAgendamento != value))
				{
					this.OnChA_ObservacaoAgendamentoChanging(value);
					this.SendPropertyChanging();
					this._ChA_ObservacaoAgendamento = value;
					this.SendPropertyChanged("ChA_ObservacaoAgendamento");
					this.OnChA_ObservacaoAgendamentoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_CodigoTecnicoDirecionado", DbType="NVarChar(500)")]
		public string Pes_CodigoTecnicoDirecionado
		{
			get
			{
				return this._Pes_CodigoTecnicoDirecionado;
			}
			set
			{
				if ((this._Pes_CodigoTecnicoDirecionado != value))
				{
					this.OnPes_CodigoTecnicoDirecionadoChanging(value);
					this.SendPropertyChanging();
					this._Pes_CodigoTecnicoDirecionado = value;
					this.SendPropertyChanged("Pes_CodigoTecnicoDirecionado");
					this.OnPes_CodigoTecnicoDirecionadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_NomeTecnicoDirecionado", DbType="NVarChar(MAX)")]
		public string Pes_NomeTecnicoDirecionado
		{
			get
			{
				return this._Pes_NomeTecnicoDirecionado;
			}
			set
			{
				if ((this._Pes_NomeTecnicoDirecionado != value))
				{
					this.OnPes_NomeTecnicoDirecionadoChanging(value);
					this.SendPropertyChanging();
					this._Pes_NomeTecnicoDirecionado = value;
					this.SendPropertyChanged("Pes_NomeTecnicoDirecionado");
					this.OnPes_NomeTecnicoDirecionadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChA_VisitaPresencial", DbType="Char(1)")]
		public System.Nullable<char> ChA_VisitaPresencial
		{
			get
			{
				return this._ChA_VisitaPresencial;
			}
			set
			{
				// Nullable char comparison follows the same lifted rules as the nullable ints.
				if ((this._ChA_VisitaPresencial != value))
				{
					this.OnChA_VisitaPresencialChanging(value);
					this.SendPropertyChanging();
					this._ChA_VisitaPresencial = value;
					this.SendPropertyChanged("ChA_VisitaPresencial");
					this.OnChA_VisitaPresencialChanged();
				}
			}
		}		
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_NotaGravidade", DbType="Int")]
		public System.Nullable<int> Cha_NotaGravidade
		{
			get
			{
				return this._Cha_NotaGravidade;
			}
			set
			{
				if ((this._Cha_NotaGravidade != value))
				{
					this.OnCha_NotaGravidadeChanging(value);
					this.SendPropertyChanging();
					this._Cha_NotaGravidade = value;
					this.SendPropertyChanged("Cha_NotaGravidade");
					this.OnCha_NotaGravidadeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_NotaUrgencia", DbType="Int")]
		public System.Nullable<int> Cha_NotaUrgencia
		{
			get
			{
				return this._Cha_NotaUrgencia;
			}
			set
			{
				if ((this._Cha_NotaUrgencia != value))
				{
					this.OnCha_NotaUrgenciaChanging(value);
					this.SendPropertyChanging();
					this._Cha_NotaUrgencia = value;
					this.SendPropertyChanged("Cha_NotaUrgencia");
					this.OnCha_NotaUrgenciaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cha_NotaTendencia", DbType="Int")]
		public System.Nullable<int> Cha_NotaTendencia
		{
			get
			{
				return this._Cha_NotaTendencia;
			}
			set
			{
				if ((this._Cha_NotaTendencia != value))
				{
					this.OnCha_NotaTendenciaChanging(value);
					this.SendPropertyChanging();
					this._Cha_NotaTendencia = value;
					this.SendPropertyChanged("Cha_NotaTendencia");
					this.OnCha_NotaTendenciaChanged();
				}
			}
		}
		
		/// <summary>
		/// Equipamento rows whose HelpDesk_ID equals this row's Cha_Codigo.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblChamado_tblChamado_Equipamento", Storage="_tblChamado_Equipamentos", ThisKey="Cha_Codigo", OtherKey="HelpDesk_ID")]
		public EntitySet<tblChamado_Equipamento> tblChamado_Equipamentos
		{
			get
			{
				return this._tblChamado_Equipamentos;
			}
			set
			{
				// Assign replaces the set's contents with the items of value instead of swapping
				// in the other instance, so the attach and detach callbacks run for the items that
				// enter and leave.
				this._tblChamado_Equipamentos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblChamado_tblChamado_GrupoProblema", Storage="_tblChamado_GrupoProblemas", ThisKey="Cha_Codigo", OtherKey="HelpDesk_ID")]
		public EntitySet<tblChamado_GrupoProblema> tblChamado_GrupoProblemas
		{
			get
			{
				return this._tblChamado_GrupoProblemas;
			}
			set
			{
				this._tblChamado_GrupoProblemas.Assign(value);
			}
		}
		
		/// <summary>
		/// Unlike the other child sets, interaction rows link through their own Cha_Codigo column
		/// rather than HelpDesk_ID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblChamado_tblChamado_Interacao", Storage="_tblChamado_Interacaos", ThisKey="Cha_Codigo", OtherKey="Cha_Codigo")]
		public EntitySet<tblChamado_Interacao> tblChamado_Interacaos
		{
			get
			{
				return this._tblChamado_Interacaos;
			}
			set
			{
				this._tblChamado_Interacaos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblChamado_tblChamado_SubGrupoProblema", Storage="_tblChamado_SubGrupoProblemas", ThisKey="Cha_Codigo", OtherKey="HelpDesk_ID")]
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
		
		/// <summary>
		/// Foreign-key side of the category association, joined on ChC_Codigo on both tables.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblChamado_Categoria_tblChamado", Storage="_tblChamado_Categoria", ThisKey="ChC_Codigo", OtherKey="ChC_Codigo", IsForeignKey=true)]
		public tblChamado_Categoria tblChamado_Categoria
		{
			get
			{
				return this._tblChamado_Categoria.Entity;
			}
			set
			{
				tblChamado_Categoria previousValue = this._tblChamado_Categoria.Entity;
				// Proceeds when the object differs or when nothing was ever loaded or assigned, so
				// even assigning null to an untouched reference records an assignment and sets
				// HasLoadedOrAssignedValue.
				if (((previousValue != value) 
							|| (this._tblChamado_Categoria.HasLoadedOrAssignedValue == false)))
				{
					// A single PropertyChanging is raised for the whole swap, before any state
					// changes.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before removing this row from the old category's
						// collection, so if that removal leads back into this setter,
						// previousValue is already null and the call stops without removing again.
						this._tblChamado_Categoria.Entity = null;
						previousValue.tblChamados.Remove(this);
					}
					this._tblChamado_Categoria.Entity = value;
					if ((value != null))
					{
						// The row joins the new category's collection, and the key is copied
						// straight into the field; going through the ChC_Codigo property would
						// throw here because the reference now has an assigned value. For example,
						// assigning a category whose ChC_Codigo is 3 leaves _ChC_Codigo at 3.
						value.tblChamados.Add(this);
						this._ChC_Codigo = value.ChC_Codigo;
					}
					else
					{
						// Clearing the category resets the key to 0, not to a null value, because
						// the column is non-nullable int.
						this._ChC_Codigo = default(int);
					}
					// Only "tblChamado_Categoria" is reported as changed; no PropertyChanged is
					// raised for ChC_Codigo even though its value moved.
					this.SendPropertyChanged("tblChamado_Categoria");
				}
			}
		}
		
		/// <summary>
		/// Foreign-key side of the client association, joining Pes_CodigoCliente here to Pes_Codigo
		/// on the client.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblCliente_tblChamado", Storage="_tblCliente", ThisKey="Pes_CodigoCliente", OtherKey="Pes_Codigo", IsForeignKey=true)]
		public tblCliente tblCliente
		{
			get
			{
				return this._tblCliente.Entity;
			}
			set
			{
				tblCliente previousValue = this._tblCliente.Entity;
				// Same entry rule as the category setter: a differing object or a never-assigned
				// reference.
				if (((previousValue != value) 
							|| (this._tblCliente.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before removal from the old client's collection for the same
						// re-entry reason as with the category.
						this._tblCliente.Entity = null;
						previousValue.tblChamados.Remove(this);
					}
					this._tblCliente.Entity = value;
					if ((value != null))
					{
						value.tblChamados.Add(this);
						// Copies the client's Pes_Codigo into the field directly, bypassing the
						// guarded Pes_CodigoCliente setter and its hooks.
						this._Pes_CodigoCliente = value.Pes_Codigo;
					}
					else
					{
						// A null client leaves the key at 0.
						this._Pes_CodigoCliente = default(int);
					}
					this.SendPropertyChanged("tblCliente");
				}
			}
		}

		/// <summary>
		/// Raised with the shared empty-name arguments before any mapped field or association
		/// changes.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		/// <summary>
		/// Raised after a change, naming the property that changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived class can change how the notice is raised; does nothing when no
		/// handler is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates fresh arguments per call because each carries its own property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// Runs when an equipamento is added to this row's set: it raises PropertyChanging on this
        /// row, then points the child's tblChamado at this row so both sides of the link agree.
        /// </summary>
        private void attach_tblChamado_Equipamentos(tblChamado_Equipamento entity)
        {
            this.SendPropertyChanging();
            entity.tblChamado = this;
        }

        /// <summary>
        /// Runs when an equipamento leaves the set: it raises PropertyChanging on this row, then
        /// clears the child's back-reference.
        /// </summary>
        private void detach_tblChamado_Equipamentos(tblChamado_Equipamento entity)
        {
            this.SendPropertyChanging();
            entity.tblChamado = null;
        }

        /// <summary>
        /// Same attach pattern for grupo-problema children.
        /// </summary>
        private void attach_tblChamado_GrupoProblemas(tblChamado_GrupoProblema entity)
        {
            this.SendPropertyChanging();
            entity.tblChamado = this;
        }

        /// <summary>
        /// Same detach pattern for grupo-problema children.
        /// </summary>
        private void detach_tblChamado_GrupoProblemas(tblChamado_GrupoProblema entity)
        {
            this.SendPropertyChanging();
            entity.tblChamado = null;
        }

        /// <summary>
        /// Same attach pattern for interaction children, whose link uses Cha_Codigo.
        /// </summary>
        private void attach_tblChamado_Interacaos(tblChamado_Interacao entity)
        {
            this.SendPropertyChanging();
            entity.tblChamado = this;
        }

        /// <summary>
        /// Same detach pattern for interaction children.
        /// </summary>
        private void detach_tblChamado_Interacaos(tblChamado_Interacao entity)
        {
            this.SendPropertyChanging();
            entity.tblChamado = null;
        }

        /// <summary>
        /// Same attach pattern for subgrupo-problema children.
        /// </summary>
        private void attach_tblChamado_SubGrupoProblemas(tblChamado_SubGrupoProblema entity)
        {
            this.SendPropertyChanging();
            entity.tblChamado = this;
        }

        /// <summary>
        /// Same detach pattern for subgrupo-problema children.
        /// </summary>
        private void detach_tblChamado_SubGrupoProblemas(tblChamado_SubGrupoProblema entity)
        {
            this.SendPropertyChanging();
            entity.tblChamado = null;
        }
	}

}
#pragma warning restore 1591
