/*
 * Maps one row of dbo.tblCliente_Auxiliar to an entity that LINQ to SQL can track and update.
 * Every property setter raises PropertyChanging before writing its field and PropertyChanged
 * after, so a listening change tracker sees the old value before it changes. Pes_Codigo is both
 * the primary key and the foreign key to tblCliente, so this record links one-to-one with a
 * client. The tblCliente property keeps both sides of that link and the key in step. Once the
 * association holds a value, the key can only change through it.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace CYVIREN.Assistente.Chamado
{
	/// <summary>
	/// Internal class, so only code in this assembly can use the entity directly.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblCliente_Auxiliar")]
	internal class tblCliente_Auxiliar : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single static instance with an empty property name is shared by every object and every
		/// setter, so PropertyChanging listeners get no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Pes_Codigo;
		
		private string _ClA_Sponsor;
		
		private string _ClA_EmailSponsor;
		
		private string _ClA_Mensagem;
		
		/// <summary>
		/// Nullable int, so a record may have no value for this column. Assigning null over null
		/// skips notification because the lifted comparison finds them equal.
		/// </summary>
		private System.Nullable<int> _Pes_CodigoUsuarioGerenteConta;
		
		private string _ClA_HorarioFuncionamento;
		
		private string _ClA_UsaSOOriginal;
		
		private string _ClA_UsaOfficeOriginal;
		
		private string _ClA_PrincipaisSoftwares;
		
		private string _ClA_ValorNegocio;
		
		private string _ClA_Resumo;
		
		private string _ClA_SolucaoAntivirus;
		
		/// <summary>
		/// Holds the associated tblCliente and tracks whether it has been loaded or assigned.
		/// Pes_Codigo's setter checks that flag.
		/// </summary>
		private EntityRef<tblCliente> _tblCliente;

		public tblCliente_Auxiliar()
		{
			// Starts with an empty reference that has no loaded or assigned value, so Pes_Codigo
			// can be set directly until tblCliente is assigned.
			this._tblCliente = default(EntityRef<tblCliente>);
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
					// Once a tblCliente is loaded or assigned, the key must come from that entity.
					// Setting a different code here throws instead of letting the key and the
					// reference disagree.
					if (this._tblCliente.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Changing comes before the write and Changed after, so a tracker can read the
					// original value first.
					this.SendPropertyChanging();
					this._Pes_Codigo = value;
					this.SendPropertyChanged("Pes_Codigo");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(50) is the column limit. The setter doesn't check length, so longer text would
		/// only fail on submission.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClA_Sponsor", DbType="NVarChar(50)")]
		public string ClA_Sponsor
		{
			get
			{
				return this._ClA_Sponsor;
			}
			set
			{
				if ((this._ClA_Sponsor != value))
				{
					this.SendPropertyChanging();
					this._ClA_Sponsor = value;
					this.SendPropertyChanged("ClA_Sponsor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClA_EmailSponsor", DbType="NVarChar(200)")]
		public string ClA_EmailSponsor
		{
			get
			{
				return this._ClA_EmailSponsor;
			}
			set
			{
				if ((this._ClA_EmailSponsor != value))
				{
					this.SendPropertyChanging();
					this._ClA_EmailSponsor = value;
					this.SendPropertyChanged("ClA_EmailSponsor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClA_Mensagem", DbType="NVarChar(500)")]
		public string ClA_Mensagem
		{
			get
			{
				return this._ClA_Mensagem;
			}
			set
			{
				if ((this._ClA_Mensagem != value))
				{
					this.SendPropertyChanging();
					this._ClA_Mensagem = value;
					this.SendPropertyChanged("ClA_Mensagem");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_CodigoUsuarioGerenteConta", DbType="Int")]
		public System.Nullable<int> Pes_CodigoUsuarioGerenteConta
		{
			get
			{
				return this._Pes_CodigoUsuarioGerenteConta;
			}
			set
			{
				if ((this._Pes_CodigoUsuarioGerenteConta != value))
				{
					this.SendPropertyChanging();
					this._Pes_CodigoUsuarioGerenteConta = value;
					this.SendPropertyChanged("Pes_CodigoUsuarioGerenteConta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClA_HorarioFuncionamento", DbType="NVarChar(50)")]
		public string ClA_HorarioFuncionamento
		{
			get
			{
				return this._ClA_HorarioFuncionamento;
			}
			set
			{
				if ((this._ClA_HorarioFuncionamento != value))
				{
					this.SendPropertyChanging();
					this._ClA_HorarioFuncionamento = value;
					this.SendPropertyChanged("ClA_HorarioFuncionamento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClA_UsaSOOriginal", DbType="NVarChar(50)")]
		public string ClA_UsaSOOriginal
		{
			get
			{
				return this._ClA_UsaSOOriginal;
			}
			set
			{
				if ((this._ClA_UsaSOOriginal != value))
				{
					this.SendPropertyChanging();
					this._ClA_UsaSOOriginal = value;
					this.SendPropertyChanged("ClA_UsaSOOriginal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClA_UsaOfficeOriginal", DbType="NVarChar(50)")]
		public string ClA_UsaOfficeOriginal
		{
			get
			{
				return this._ClA_UsaOfficeOriginal;
			}
			set
			{
				if ((this._ClA_UsaOfficeOriginal != value))
				{
					this.SendPropertyChanging();
					this._ClA_UsaOfficeOriginal = value;
					this.SendPropertyChanged("ClA_UsaOfficeOriginal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClA_PrincipaisSoftwares", DbType="NVarChar(MAX)")]
		public string ClA_PrincipaisSoftwares
		{
			get
			{
				return this._ClA_PrincipaisSoftwares;
			}
			set
			{
				if ((this._ClA_PrincipaisSoftwares != value))
				{
					this.SendPropertyChanging();
					this._ClA_PrincipaisSoftwares = value;
					this.SendPropertyChanged("ClA_PrincipaisSoftwares");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClA_ValorNegocio", DbType="NVarChar(MAX)")]
		public string ClA_ValorNegocio
		{
			get
			{
				return this._ClA_ValorNegocio;
			}
			set
			{
				if ((this._ClA_ValorNegocio != value))
				{
					this.SendPropertyChanging();
					this._ClA_ValorNegocio = value;
					this.SendPropertyChanged("ClA_ValorNegocio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClA_Resumo", DbType="NVarChar(MAX)")]
		public string ClA_Resumo
		{
			get
			{
				return this._ClA_Resumo;
			}
			set
			{
				if ((this._ClA_Resumo != value))
				{
					this.SendPropertyChanging();
					this._ClA_Resumo = value;
					this.SendPropertyChanged("ClA_Resumo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClA_SolucaoAntivirus", DbType="NVarChar(MAX)")]
		public string ClA_SolucaoAntivirus
		{
			get
			{
				return this._ClA_SolucaoAntivirus;
			}
			set
			{
				if ((this._ClA_SolucaoAntivirus != value))
				{
					this.SendPropertyChanging();
					this._ClA_SolucaoAntivirus = value;
					this.SendPropertyChanged("ClA_SolucaoAntivirus");
				}
			}
		}
		
		/// <summary>
		/// Joins this.Pes_Codigo to tblCliente.Pes_Codigo. IsForeignKey marks this side as the one
		/// holding the key, and Storage points the mapping at _tblCliente.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblCliente_tblCliente_Auxiliar", Storage="_tblCliente", ThisKey="Pes_Codigo", OtherKey="Pes_Codigo", IsForeignKey=true)]
		public tblCliente tblCliente
		{
			get
			{
				return this._tblCliente.Entity;
			}
			set
			{
				tblCliente previousValue = this._tblCliente.Entity;
				// The second condition runs the body even when the value is unchanged, if nothing
				// was assigned yet. For example, assigning null to a fresh instance still marks
				// the reference as assigned and sets the key to 0. After that, setting Pes_Codigo
				// throws.
				if (((previousValue != value) 
							|| (this._tblCliente.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clears this side before clearing the previous client's back-reference.
						// Any call that reaches this setter meanwhile then finds no previous
						// entity to detach.
						this._tblCliente.Entity = null;
						previousValue.tblCliente_Auxiliar = null;
					}
					this._tblCliente.Entity = value;
					if ((value != null))
					{
						// Sets the client's back-reference to this record and copies its key into
						// the field directly. This bypasses the Pes_Codigo setter, which would
						// throw now that the reference is assigned, and raises no separate
						// Pes_Codigo notification.
						value.tblCliente_Auxiliar = this;
						this._Pes_Codigo = value.Pes_Codigo;
					}
					else
					{
						// Removing the client resets the key to 0 rather than leaving the old code
						// behind.
						this._Pes_Codigo = default(int);
					}
					this.SendPropertyChanged("tblCliente");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can change how changes are announced. It does nothing when no
		/// handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new event arguments per call carrying the property name. This differs from the
		/// shared empty arguments used for PropertyChanging.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
