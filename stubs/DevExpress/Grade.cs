// STAND-IN for the DevExpress WinForms grid (not served by any registry): the grid control and its
// views, on System.Windows.Forms. Only the members the project calls. The grid shows its MainView:
// the bound list's rows in the view's visible columns (see GradeTela.cs), focus and selection,
// the filter text and the footer summaries. Columns and summaries are in GradeColunas.cs, banded
// views in GradeBandas.cs, card and layout views in GradeLayout.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// The grid: shows its MainView over DataSource (a list, an IListSource such as a DataTable, a
    /// BindingSource or any enumerable). A list that raises ListChanged is shown as it changes.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        /// <summary>The focused row handle when there is no row.</summary>
        internal const int InvalidRowHandle = int.MinValue;

        private readonly TelaGrade aTela;
        private object aDataSource;
        private BaseView aMainView;
        private IBindingList aListaObservada;

        public GridControl()
        {
            aTela = new TelaGrade(this);
        }

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        /// <summary>The detail levels: a node's view shows, under an expanded row, the row's list named RelationName.</summary>
        public GridLevelTree LevelTree { get; } = new GridLevelTree();

        public bool ShowOnlyPredefinedDetails { get; set; }

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();

        /// <summary>The view the grid shows; it joins ViewCollection and gets this grid.</summary>
        public BaseView MainView
        {
            get { return aMainView; }
            set
            {
                if (aMainView == value)
                    return;
                aMainView = value;
                if (value != null)
                {
                    if (!ViewCollection.Contains(value))
                        ViewCollection.Add(value);
                    value.GridControl = this;
                    (value as ColumnView)?.FonteMudou();
                }
                Atualiza();
            }
        }

        public object DataSource
        {
            get { return aDataSource; }
            set
            {
                if (aListaObservada != null)
                    aListaObservada.ListChanged -= Lista_ListChanged;
                aDataSource = value;
                aListaObservada = ListBindingHelper.GetList(value) as IBindingList;
                if (aListaObservada != null)
                    aListaObservada.ListChanged += Lista_ListChanged;
                (aMainView as ColumnView)?.FonteMudou();
                Atualiza();
            }
        }

        public void BeginInit() { }

        public void EndInit()
        {
            Atualiza();
        }

        /// <summary>Redraws the main view: its columns, rows, focus, footer and filter.</summary>
        internal void Atualiza()
        {
            aTela.Atualiza();
        }

        internal TelaGrade Tela
        {
            get { return aTela; }
        }

        private void Lista_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new Action(() => Lista_ListChanged(sender, e)));
                return;
            }
            (aMainView as ColumnView)?.LinhasMudaram();
            Atualiza();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && aListaObservada != null)
                aListaObservada.ListChanged -= Lista_ListChanged;
            base.Dispose(disposing);
        }
    }

    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; } = "";
    }

    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes)
        {
            foreach (GridLevelNode node in nodes)
                Add(node);
        }
    }

    public class GridLevelTree
    {
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class ControlNavigator
    {
        public Padding Margin { get; set; }
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
                if (!Contains(view))
                    Add(view);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl aGridControl;

        public string Name { get; set; } = "";
        public string ViewCaption { get; set; } = "";

        /// <summary>Raised when the mouse is pressed on the grid showing this view (grid coordinates).</summary>
        public event MouseEventHandler MouseDown;

        /// <summary>Raised after the user changes the view's layout (a detail expanded or collapsed).</summary>
        public event EventHandler Layout;

        internal void AvisaLayout()
        {
            Layout?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The grid of the view; a grid with no main view yet takes this one.</summary>
        public GridControl GridControl
        {
            get { return aGridControl; }
            set
            {
                if (aGridControl == value)
                    return;
                aGridControl = value;
                if (value != null && value.MainView == null)
                    value.MainView = this;
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        internal void AvisaMouseDown(MouseEventArgs e)
        {
            MouseDown?.Invoke(this, e);
        }

        /// <summary>Redraws the grid when this view is the one it shows.</summary>
        internal void MudouLayout()
        {
            if (aGridControl != null && aGridControl.MainView == this)
                aGridControl.Atualiza();
        }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public delegate void DragObjectDropEventHandler(object sender, DragObjectDropEventArgs e);

    /// <summary>A column dropped by the user: DropInfo tells where (InGroupPanel).</summary>
    public class DragObjectDropEventArgs : EventArgs
    {
        public object DragObject { get; set; }
        public object DropInfo { get; set; }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    /// <summary>The view's filter: Changed is raised when ActiveFilterString changes.</summary>
    public class ViewFilter
    {
        private readonly ColumnView aView;

        internal ViewFilter(ColumnView view)
        {
            aView = view;
        }

        public event EventHandler Changed;

        public void Clear()
        {
            aView.ActiveFilterString = "";
        }

        internal void AvisaMudanca()
        {
            Changed?.Invoke(aView, EventArgs.Empty);
        }
    }

    public class ColumnViewOptionsBehavior
    {
        /// <summary>When false no cell changes its value (a check column is not toggled).</summary>
        public bool Editable { get; set; } = true;
        public bool AutoExpandAllGroups { get; set; }
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
    }

    /// <summary>
    /// A view over the grid's rows. A row handle is the row's index in the bound list; the focused
    /// row is the selected one.
    /// </summary>
    public class ColumnView : BaseView
    {
        private readonly GridColumnCollection aColunas;
        private string aActiveFilterString = "";
        private int aFoco = GridControl.InvalidRowHandle;
        private object aFonteCopiada;
        private IList aCopia;

        public ColumnView()
        {
            aColunas = CriaColunas();
            ActiveFilter = new ViewFilter(this);
        }

        protected virtual GridColumnCollection CriaColunas()
        {
            return new GridColumnCollection(this);
        }

        public GridColumnCollection Columns
        {
            get { return aColunas; }
        }

        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        #region Filtro

        public ViewFilter ActiveFilter { get; }

        /// <summary>The filter in DevExpress's criteria language, e.g. "[Campo] = 'x' And [Valor] > 5".</summary>
        public string ActiveFilterString
        {
            get { return aActiveFilterString; }
            set
            {
                value = value ?? "";
                if (aActiveFilterString == value)
                    return;
                aActiveFilterString = value;
                ActiveFilter.AvisaMudanca();
                MudouLayout();
            }
        }

        public bool ActiveFilterEnabled { get; set; } = true;

        /// <summary>The filter as a criteria object; it is ActiveFilterString.</summary>
        public DevExpress.Data.Filtering.CriteriaOperator ActiveFilterCriteria
        {
            get { return DevExpress.Data.Filtering.CriteriaOperator.Parse(ActiveFilterString); }
            set { ActiveFilterString = value == null ? "" : value.ToString(); }
        }

        public string FindFilterText { get; set; } = "";

        public event DragObjectDropEventHandler DragObjectDrop;

        /// <summary>Cells are not edited in place (a check cell changes at once): nothing is pending.</summary>
        public void CloseEditor()
        {
        }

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

        #endregion

        #region Linhas

        /// <summary>The grid's DataSource as it was given, when this is the view the grid shows.</summary>
        public object DataSource
        {
            get { return GridControl != null && GridControl.MainView == this ? GridControl.DataSource : null; }
        }

        public int RowCount
        {
            get { return Linhas().Count; }
        }

        public object GetRow(int rowHandle)
        {
            IList linhas = Linhas();
            return rowHandle >= 0 && rowHandle < linhas.Count ? linhas[rowHandle] : null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : LeValor(GetRow(rowHandle), column.FieldName);
        }

        /// <summary>The cell's text as the grid shows it, through the column's DisplayFormat.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return column == null ? "" : column.TextoExibido(GetRowCellValue(rowHandle, column));
        }

        /// <summary>Rows are not reordered, so a row's handle is its index in the list.</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            return dataSourceIndex >= 0 && dataSourceIndex < RowCount ? dataSourceIndex : GridControl.InvalidRowHandle;
        }

        public int GetFocusedDataSourceRowIndex()
        {
            return aFoco >= 0 ? aFoco : -1;
        }

        /// <summary>Reads the list again (an enumerable that is not a list is copied anew) and redraws.</summary>
        public void RefreshData()
        {
            aCopia = null;
            LinhasMudaram();
            MudouLayout();
        }

        internal IList Linhas()
        {
            object fonte = DataSource;
            if (fonte == null)
                return new object[0];
            object lista = ListBindingHelper.GetList(fonte);
            if (lista is IList)
                return (IList)lista;
            if (aCopia == null || aFonteCopiada != fonte)
            {
                aFonteCopiada = fonte;
                aCopia = lista is IEnumerable ? ((IEnumerable)lista).Cast<object>().ToList() : (IList)new object[0];
            }
            return aCopia;
        }

        internal static object LeValor(object linha, string campo)
        {
            if (linha == null || string.IsNullOrEmpty(campo))
                return null;
            PropertyDescriptor propriedade = TypeDescriptor.GetProperties(linha)[campo];
            return propriedade == null ? null : propriedade.GetValue(linha);
        }

        /// <summary>
        /// A check cell changes its bound value when clicked, unless the view is not editable, the
        /// editor is read-only or the property can't be written.
        /// </summary>
        internal bool AlternaMarcacao(int rowHandle, GridColumn coluna)
        {
            object linha = GetRow(rowHandle);
            if (linha == null || coluna == null || !OptionsBehavior.Editable || (coluna.ColumnEdit != null && coluna.ColumnEdit.ReadOnly))
                return false;
            PropertyDescriptor propriedade = TypeDescriptor.GetProperties(linha)[coluna.FieldName];
            if (propriedade == null || propriedade.IsReadOnly)
                return false;
            object valor = propriedade.GetValue(linha);
            if (valor != null && !(valor is bool))
                return false;
            propriedade.SetValue(linha, !(valor is bool && (bool)valor));
            return true;
        }

        #endregion

        #region Foco

        /// <summary>Handle of the focused row; with no row, GridControl's invalid handle.</summary>
        public int FocusedRowHandle
        {
            get { return aFoco; }
            set
            {
                if (value != GridControl.InvalidRowHandle && (value < 0 || value >= RowCount))
                    return;
                MudaFoco(value, false);
            }
        }

        public object GetFocusedRow()
        {
            return GetRow(aFoco);
        }

        /// <summary>The focused row: the grid selects one row at a time.</summary>
        public int[] GetSelectedRows()
        {
            return aFoco >= 0 ? new[] { aFoco } : new int[0];
        }

        public bool IsFirstRow
        {
            get { return aFoco == 0; }
        }

        public bool IsLastRow
        {
            get { return aFoco >= 0 && aFoco == RowCount - 1; }
        }

        public void MoveFirst()
        {
            if (RowCount > 0)
                FocusedRowHandle = 0;
        }

        public void MoveLast()
        {
            if (RowCount > 0)
                FocusedRowHandle = RowCount - 1;
        }

        public void MoveNext()
        {
            if (aFoco >= 0 && aFoco < RowCount - 1)
                FocusedRowHandle = aFoco + 1;
        }

        public void MovePrev()
        {
            if (aFoco > 0)
                FocusedRowHandle = aFoco - 1;
        }

        private void MudaFoco(int novo, bool mesmoIgual)
        {
            int anterior = aFoco;
            if (anterior == novo && !mesmoIgual)
                return;
            aFoco = novo;
            if (GridControl != null && GridControl.MainView == this)
                GridControl.Tela.MostraFoco();
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(anterior, novo));
        }

        /// <summary>A new list: the first row takes the focus.</summary>
        internal virtual void FonteMudou()
        {
            aCopia = null;
            int linhas = RowCount;
            MudaFoco(linhas > 0 ? 0 : GridControl.InvalidRowHandle, linhas > 0);
        }

        /// <summary>Rows came or went: the focus stays on a row that exists.</summary>
        internal void LinhasMudaram()
        {
            int linhas = RowCount;
            if (linhas == 0)
                MudaFoco(GridControl.InvalidRowHandle, false);
            else if (aFoco < 0)
                MudaFoco(0, false);
            else if (aFoco >= linhas)
                MudaFoco(linhas - 1, false);
        }

        #endregion

        #region Desenho

        /// <summary>The visible columns in the order they are shown: left-fixed, then by VisibleIndex, then right-fixed.</summary>
        internal List<GridColumn> ColunasVisiveis()
        {
            return Columns.Where(c => c.Visible)
                          .OrderBy(c => c.Fixed == FixedStyle.Left ? 0 : c.Fixed == FixedStyle.Right ? 2 : 1)
                          .ThenBy(c => c.VisibleIndex)
                          .ToList();
        }

        internal virtual bool MostraRodape
        {
            get { return false; }
        }

        internal virtual string TextoRodape(GridColumn coluna)
        {
            return "";
        }

        #endregion
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        /// <summary>Shows the footer row with the columns' summaries.</summary>
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool RowAutoHeight { get; set; }
    }

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public enum DetailExpandButtonMode { Default, AlwaysEnabled, CheckDefaultDetail, CheckAllDetails }

    public class GridOptionsCustomization
    {
        public bool AllowRowSizing { get; set; }
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool AllowExpandEmptyDetails { get; set; }
        public bool EnableDetailToolTip { get; set; }
        public bool ShowDetailTabs { get; set; } = true;
        public DetailExpandButtonMode SmartDetailExpandButtonMode { get; set; }
    }

    public class ColumnViewOptionsFind
    {
        public bool AlwaysVisible { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public class GridViewPrintAppearances
    {
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
    }

    public class GridOptionsMenu
    {
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
        public bool ShowGroupSummaryEditorItem { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class GridOptionsPrint
    {
        public bool UsePrintStyles { get; set; }
        public bool AutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool PrintDetails { get; set; }
        public bool PrintFilterInfo { get; set; }
        public bool ExpandAllDetails { get; set; }
    }

    /// <summary>
    /// The grid view: a table with a header of captions and, when ShowFooter is on or group
    /// footers are always shown, a footer row. The rows are not grouped, so the whole list is the
    /// one group: a group summary item shown in a column's footer is computed over all rows and
    /// drawn in the footer row, with its DisplayFormat (e.g. "Soma={0:c}").
    /// </summary>
    public class GridView : ColumnView
    {
        public GridView()
        {
        }

        public GridView(GridControl ownerGrid)
        {
            GridControl = ownerGrid;
        }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridViewPrintAppearances AppearancePrint { get; } = new GridViewPrintAppearances();
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        #region Detalhes

        private readonly HashSet<object> aExpandidas = new HashSet<object>();

        /// <summary>Shows, under the row, its detail list (the grid's first level).</summary>
        public void ExpandMasterRow(int rowHandle)
        {
            object linha = GetRow(rowHandle);
            if (linha != null && aExpandidas.Add(linha))
                MudouLayout();
        }

        public void CollapseMasterRow(int rowHandle)
        {
            object linha = GetRow(rowHandle);
            if (linha != null && aExpandidas.Remove(linha))
                MudouLayout();
        }

        public bool GetMasterRowExpanded(int rowHandle)
        {
            object linha = GetRow(rowHandle);
            return linha != null && aExpandidas.Contains(linha);
        }

        /// <summary>The user's click on a row's expand button: the row opens or closes and Layout is raised.</summary>
        internal void AlternaDetalhe(int rowHandle)
        {
            if (GetMasterRowExpanded(rowHandle))
                CollapseMasterRow(rowHandle);
            else
                ExpandMasterRow(rowHandle);
            AvisaLayout();
        }

        /// <summary>The expanded rows, in the order of the list.</summary>
        internal List<object> LinhasExpandidas()
        {
            return Linhas().Cast<object>().Where(l => aExpandidas.Contains(l)).ToList();
        }

        internal override void FonteMudou()
        {
            aExpandidas.Clear();
            base.FonteMudou();
        }

        #endregion

        /// <summary>Rows are shown ungrouped (GroupIndex is kept): all groups are always open.</summary>
        public void ExpandAllGroups()
        {
        }

        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();

        public GroupFooterShowMode GroupFooterShowMode { get; set; } = GroupFooterShowMode.VisibleIfExpanded;

        /// <summary>What is under a point of the grid (grid coordinates).</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            return GridControl != null && GridControl.MainView == this ? GridControl.Tela.CalculaPonto(pt) : new GridHitInfo();
        }

        internal override bool MostraRodape
        {
            get { return OptionsView.ShowFooter || (GroupFooterShowMode == GroupFooterShowMode.VisibleAlways && ResumoDoGrupo(null) != null); }
        }

        internal override string TextoRodape(GridColumn coluna)
        {
            GridSummaryItem item = GroupFooterShowMode == GroupFooterShowMode.VisibleAlways ? ResumoDoGrupo(coluna) : null;
            if (item == null && coluna.SummaryItem.SummaryType != SummaryItemType.None)
                item = coluna.SummaryItem;
            return item == null ? "" : item.Texto(this, coluna);
        }

        /// <summary>The last group summary item shown in that column's footer (any column, for null).</summary>
        private GridGroupSummaryItem ResumoDoGrupo(GridColumn coluna)
        {
            return GroupSummary.OfType<GridGroupSummaryItem>()
                               .LastOrDefault(i => i.ShowInGroupColumnFooter != null && (coluna == null || i.ShowInGroupColumnFooter == coluna));
        }
    }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>A filter in the criteria language, kept as its text.</summary>
    public class CriteriaOperator
    {
        private readonly string aTexto;

        private CriteriaOperator(string texto)
        {
            aTexto = texto;
        }

        internal static CriteriaOperator Parse(string texto)
        {
            return string.IsNullOrWhiteSpace(texto) ? null : new CriteriaOperator(texto);
        }

        public override string ToString()
        {
            return aTexto;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; } = GridHitTest.None;
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }

        public bool InRow
        {
            get { return HitTest == GridHitTest.RowCell; }
        }
    }
}
