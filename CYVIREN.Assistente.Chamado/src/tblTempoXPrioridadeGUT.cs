/*
 * Maps a row of dbo.tblTempoXPrioridadeGUT to an object for LINQ to SQL: four non-null integer
 * columns, with TxP_ID as primary key and no associations to other tables. Each setter compares
 * the new value with the stored one and, only when they differ, raises PropertyChanging, stores
 * it, then raises PropertyChanged with the property's name.
 */
#pragma warning disable 1591

namespace CYVIREN.Assistente.Chamado
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblTempoXPrioridadeGUT")]
	internal class tblTempoXPrioridadeGUT : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _TxP_ID;
		
		private int _TxP_PrioridadeDe;
		
		private int _TxP_PrioridadeAte;
		
		private int _TxP_PrazoAtendimentoEmMinutos;

    /// <summary>
    /// Nothing needs setting up here since the type holds no child collections; all four fields
    /// start at zero until assigned or loaded.
    /// </summary>
    public tblTempoXPrioridadeGUT()
    {
    }

    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TxP_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int TxP_ID
		{
			get
			{
				return this._TxP_ID;
			}
			set
			{
				if ((this._TxP_ID != value))
				{
					this.SendPropertyChanging();
					this._TxP_ID = value;
					this.SendPropertyChanged("TxP_ID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TxP_PrioridadeDe", DbType="Int NOT NULL")]
		public int TxP_PrioridadeDe
		{
			get
			{
				return this._TxP_PrioridadeDe;
			}
			set
			{
				if ((this._TxP_PrioridadeDe != value))
				{
					this.SendPropertyChanging();
					this._TxP_PrioridadeDe = value;
					this.SendPropertyChanged("TxP_PrioridadeDe");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TxP_PrioridadeAte", DbType="Int NOT NULL")]
		public int TxP_PrioridadeAte
		{
			get
			{
				return this._TxP_PrioridadeAte;
			}
			set
			{
				if ((this._TxP_PrioridadeAte != value))
				{
					this.SendPropertyChanging();
					this._TxP_PrioridadeAte = value;
					this.SendPropertyChanged("TxP_PrioridadeAte");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TxP_PrazoAtendimentoEmMinutos", DbType="Int NOT NULL")]
		public int TxP_PrazoAtendimentoEmMinutos
		{
			get
			{
				return this._TxP_PrazoAtendimentoEmMinutos;
			}
			set
			{
				// For example, if the stored value is 60, assigning 60 raises no event, while
				// assigning 120 raises PropertyChanging with an empty name, stores 120, then
				// raises PropertyChanged naming TxP_PrazoAtendimentoEmMinutos.
				if ((this._TxP_PrazoAtendimentoEmMinutos != value))
				{
					this.SendPropertyChanging();
					this._TxP_PrazoAtendimentoEmMinutos = value;
					this.SendPropertyChanged("TxP_PrazoAtendimentoEmMinutos");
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
		
		/// <summary>
		/// A new PropertyChangedEventArgs is built on each call because it carries the specific
		/// property name, unlike the shared changing arguments.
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
#pragma warning restore 1591
