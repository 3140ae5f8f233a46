// STAND-IN for the DevExpress WinForms grid (not served by any registry): the banded views, their
// bands and banded columns. Only the members the project calls. The grid draws a banded view like
// a grid view (its visible columns, no band headers).
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : GridColumn
    {
        /// <summary>The band whose Columns hold this column.</summary>
        public GridBand OwnerBand { get; internal set; }

        /// <summary>The line of the band the column is on (0 is the first).</summary>
        public int RowIndex { get; set; }

        public bool AutoFillDown { get; set; }
    }

    /// <summary>A view's banded columns: a column removed from the view leaves its band too.</summary>
    public class BandedGridColumnCollection : GridColumnCollection
    {
        public BandedGridColumnCollection(ColumnView view) : base(view)
        {
        }

        public new BandedGridColumn this[string fieldName]
        {
            get { return base[fieldName] as BandedGridColumn; }
        }

        public BandedGridColumn Add()
        {
            BandedGridColumn coluna = new BandedGridColumn();
            Add(coluna);
            return coluna;
        }

        protected override GridColumn CriaColuna()
        {
            return new BandedGridColumn();
        }

        protected override void ColunaSaiu(GridColumn coluna)
        {
            BandedGridColumn bandada = coluna as BandedGridColumn;
            if (bandada != null && bandada.OwnerBand != null)
                bandada.OwnerBand.Columns.Remove(bandada);
        }
    }

    /// <summary>A band's columns, in their order in the band; a column is in one band at a time.</summary>
    public class GridBandColumnCollection : Collection<BandedGridColumn>
    {
        private readonly GridBand aBanda;

        internal GridBandColumnCollection(GridBand banda)
        {
            aBanda = banda;
        }

        public BandedGridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName); }
        }

        protected override void InsertItem(int index, BandedGridColumn item)
        {
            if (item.OwnerBand != null && item.OwnerBand != aBanda)
                item.OwnerBand.Columns.Remove(item);
            else if (Contains(item))
                base.RemoveItem(IndexOf(item));
            base.InsertItem(System.Math.Min(index, Count), item);
            item.OwnerBand = aBanda;
        }

        protected override void RemoveItem(int index)
        {
            this[index].OwnerBand = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (BandedGridColumn coluna in this)
                coluna.OwnerBand = null;
            base.ClearItems();
        }
    }

    public class GridBand
    {
        public GridBand()
        {
            Columns = new GridBandColumnCollection(this);
            Children = new GridBandCollection();
        }

        public string Caption { get; set; } = "";
        public string Name { get; set; } = "";
        public int Width { get; set; } = 75;
        public bool AutoFillDown { get; set; }
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public GridBandColumnCollection Columns { get; }
        public GridBandCollection Children { get; }

        /// <summary>The collection holding this band.</summary>
        internal GridBandCollection Dono { get; set; }
    }

    /// <summary>Bands of a view or of a parent band; a band moved into another collection leaves its old one.</summary>
    public class GridBandCollection : Collection<GridBand>
    {
        /// <summary>The band of this level with that Name, or null.</summary>
        public GridBand this[string name]
        {
            get { return this.FirstOrDefault(b => b.Name == name); }
        }

        public GridBand Add()
        {
            GridBand banda = new GridBand();
            Add(banda);
            return banda;
        }

        public GridBand AddBand(string caption)
        {
            GridBand banda = new GridBand { Caption = caption };
            Add(banda);
            return banda;
        }

        /// <summary>Puts a band of this collection at another position.</summary>
        public void MoveTo(int newIndex, GridBand band)
        {
            if (band == null || !Contains(band))
                return;
            base.RemoveItem(IndexOf(band));
            base.InsertItem(System.Math.Max(0, System.Math.Min(newIndex, Count)), band);
        }

        protected override void InsertItem(int index, GridBand item)
        {
            if (item.Dono != null && item.Dono != this)
                item.Dono.Remove(item);
            else if (Contains(item))
                return;
            base.InsertItem(index, item);
            item.Dono = this;
        }

        protected override void RemoveItem(int index)
        {
            this[index].Dono = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (GridBand banda in this)
                banda.Dono = null;
            base.ClearItems();
        }
    }

    public class BandedGridView : Grid.GridView
    {
        public BandedGridView()
        {
        }

        public BandedGridView(GridControl ownerGrid) : base(ownerGrid)
        {
        }

        public GridBandCollection Bands { get; } = new GridBandCollection();

        public new BandedGridColumnCollection Columns
        {
            get { return (BandedGridColumnCollection)base.Columns; }
        }

        protected override GridColumnCollection CriaColunas()
        {
            return new BandedGridColumnCollection(this);
        }
    }

    public class AdvBandedGridView : BandedGridView
    {
        public AdvBandedGridView()
        {
        }

        public AdvBandedGridView(GridControl ownerGrid) : base(ownerGrid)
        {
        }

        /// <summary>Puts the column on a line of its band and at a position among that band's columns.</summary>
        public void SetColumnPosition(BandedGridColumn column, int rowIndex, int colIndex)
        {
            if (column == null)
                return;
            column.RowIndex = rowIndex;
            GridBand banda = column.OwnerBand;
            if (banda != null)
                banda.Columns.Insert(System.Math.Max(0, System.Math.Min(colIndex, banda.Columns.Count)), column);
        }
    }
}
