// STAND-IN for the DevExpress WinForms grid (not served by any registry): the grid control, its
// views and columns, on System.Windows.Forms. Only the members the project calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize
    {
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridSummaryItem
    {
        public string DisplayFormat { get; set; } = "";
    }

    public class GridColumn
    {
        public string Caption { get; set; } = "";
        public string Name { get; set; } = "";
        public string FieldName { get; set; } = "";
        public int Width { get; set; } = 75;
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public FixedStyle Fixed { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public GridSummaryItem SummaryItem { get; } = new GridSummaryItem();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
    }

    public class GridColumnCollection : List<GridColumn>
    {
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class ColumnView : BaseView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();

        /// <summary>The filter in DevExpress's criteria language, e.g. "[Campo] = 'x' And [Valor] > 5".</summary>
        public string ActiveFilterString { get; set; } = "";

        public string FilterPanelText
        {
            get { return ActiveFilterString; }
        }

        /// <summary>
        /// Opens the filter editor modally: the filter is edited as text over the view's columns
        /// and applied with OK.
        /// </summary>
        public void ShowFilterEditor(GridColumn coluna)
        {
            using (Form editor = new Form { Text = "Editor de filtros", ClientSize = new Size(520, 220), StartPosition = FormStartPosition.CenterScreen })
            {
                Label campos = new Label { Dock = DockStyle.Top, Height = 60 };
                foreach (GridColumn c in Columns)
                    campos.Text += "[" + c.FieldName + "] ";
                TextBox filtro = new TextBox { Name = "txtFiltro", Dock = DockStyle.Fill, Multiline = true, Text = ActiveFilterString };
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                editor.Controls.Add(filtro);
                editor.Controls.Add(campos);
                editor.Controls.Add(ok);
                editor.AcceptButton = ok;
                if (editor.ShowDialog() == DialogResult.OK)
                    ActiveFilterString = filtro.Text.Trim();
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : Base.ColumnView
    {
    }
}
