/*
 * A LINQ to SQL entity mapped to dbo.tblContabilista_Contato, with a composite key of Pes_Codigo
 * and Con_Codigo and a foreign-key link to tblContato. Each setter raises PropertyChanging before
 * writing and PropertyChanged after, so change tracking sees both states. The tblContato setter
 * keeps the parent's tblContabilista_Contatos collection and Con_Codigo in step.
 */
namespace CYVIREN.FrameWork.Contato
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblContabilista_Contato")]
	  internal class tblContabilista_Contato : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name, so no new args object is allocated on
		/// each change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Pes_Codigo;
		
		private int _Con_Codigo;
		
		private EntityRef<tblContato> _tblContato;

		public tblContabilista_Contato()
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
				// Assigning the current value raises no events and marks nothing as changed.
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
					// Once a tblContato is loaded or assigned, the key must change through the
					// tblContato property, or the key and the entity would disagree.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblContato_tblContabilista_Contato", Storage="_tblContato", ThisKey="Con_Codigo", OtherKey="Con_Codigo", IsForeignKey=true)]
		public tblContato tblContato
		{
			get
			{
				return this._tblContato.Entity;
			}
			set
			{
				tblContato previousValue = this._tblContato.Entity;
				// Also runs when nothing is loaded yet, so a first assignment of null still marks
				// the reference as assigned.
				if (((previousValue != value) 
							|| (this._tblContato.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblContato.Entity = null;
						previousValue.tblContabilista_Contatos.Remove(this);
					}
					this._tblContato.Entity = value;
					if ((value != null))
					{
						value.tblContabilista_Contatos.Add(this);
						// Writes the field directly because the Con_Codigo setter would throw now
						// that an entity is assigned.
						this._Con_Codigo = value.Con_Codigo;
					}
					else
					{
						// Clearing the parent resets the key to 0.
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
