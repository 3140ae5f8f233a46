// STAND-IN for the DevExpress WinForms grid (not served by any registry): what the grid draws.
// The main view is shown in a System.Windows.Forms DataGridView in virtual mode: a header with the
// visible columns' captions, one line per row of the bound list with each cell's display text (a
// check column shows a check box, and a click on it toggles the bound value), the focused row
// selected; under it the footer row with the summaries and the filter panel with the filter text.
// A grid with detail levels gets a first "+" column that opens a row: under the rows, the open
// rows' detail lists are shown in the level's view, with its caption.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    internal class TelaGrade
    {
        private readonly GridControl aGrade;
        private readonly DataGridView aLinhas;
        private readonly DataGridView aRodape;
        private readonly Label aFiltro;
        private readonly Label aTituloDetalhe;
        private readonly DataGridView aDetalhe;
        private List<GridColumn> aColunas = new List<GridColumn>();
        private bool aTemDetalhe;
        private string aAssinatura;
        private bool aSincronizando;

        public TelaGrade(GridControl grade)
        {
            aGrade = grade;
            // Cells are never edited in place here, apart from the check box toggled on click; a
            // DevExpress grid view opens an in-place editor in a cell by default.
            aLinhas = new DataGridView
            {
                Name = "linhas",
                Dock = DockStyle.Fill,
                VirtualMode = true,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = SystemColors.Window,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing
            };
            aRodape = new DataGridView
            {
                Name = "rodape",
                Dock = DockStyle.Bottom,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                AllowUserToResizeColumns = false,
                ColumnHeadersVisible = false,
                RowHeadersVisible = false,
                ScrollBars = ScrollBars.None,
                BackgroundColor = SystemColors.Control,
                Height = aLinhas.RowTemplate.Height + 3,
                Visible = false,
                TabStop = false
            };
            aRodape.DefaultCellStyle.BackColor = SystemColors.Control;
            aRodape.DefaultCellStyle.SelectionBackColor = SystemColors.Control;
            aRodape.DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            aFiltro = new Label
            {
                Name = "filtro",
                Dock = DockStyle.Bottom,
                Height = 22,
                TextAlign = ContentAlignment.MiddleLeft,
                BackColor = SystemColors.Info,
                Visible = false
            };
            aTituloDetalhe = new Label { Name = "tituloDetalhe", Dock = DockStyle.Bottom, Height = 22, TextAlign = ContentAlignment.MiddleLeft, Visible = false };
            aDetalhe = new DataGridView
            {
                Name = "detalhe",
                Dock = DockStyle.Bottom,
                Height = 160,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                BackgroundColor = SystemColors.Window,
                Visible = false
            };
            // The last control added is docked first: the filter panel at the bottom, the footer
            // above it, the open rows' details above that, the rows in the rest.
            grade.Controls.Add(aLinhas);
            grade.Controls.Add(aTituloDetalhe);
            grade.Controls.Add(aDetalhe);
            grade.Controls.Add(aRodape);
            grade.Controls.Add(aFiltro);

            aLinhas.CellValueNeeded += Linhas_CellValueNeeded;
            aLinhas.CellMouseDown += Linhas_CellMouseDown;
            aLinhas.CellMouseClick += Linhas_CellMouseClick;
            aLinhas.KeyUp += Linhas_KeyUp;
            aLinhas.Scroll += (s, e) => aRodape.HorizontalScrollingOffset = aLinhas.HorizontalScrollingOffset;
            aLinhas.ColumnWidthChanged += (s, e) =>
            {
                if (e.Column.Index < aRodape.ColumnCount)
                    aRodape.Columns[e.Column.Index].Width = e.Column.Width;
            };
            foreach (Control controle in new Control[] { aLinhas, aRodape, aFiltro })
                controle.MouseDown += (s, e) => View?.AvisaMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X + ((Control)s).Left, e.Y + ((Control)s).Top, e.Delta));
            // The DataGridView picks a current cell of its own when it is first shown: the view's
            // focus is put back then.
            aLinhas.HandleCreated += (s, e) => aLinhas.BeginInvoke(new Action(MostraFoco));
            aLinhas.VisibleChanged += (s, e) => { if (aLinhas.IsHandleCreated) aLinhas.BeginInvoke(new Action(MostraFoco)); };
        }

        private ColumnView View
        {
            get { return aGrade.MainView as ColumnView; }
        }

        /// <summary>Columns (rebuilt when the visible ones change), row count, focus, footer and filter panel.</summary>
        public void Atualiza()
        {
            ColumnView view = View;
            List<GridColumn> colunas = view == null ? new List<GridColumn>() : view.ColunasVisiveis();
            bool temDetalhe = view is Views.Grid.GridView && aGrade.LevelTree.Nodes.Count > 0;
            string assinatura = temDetalhe + "\n" + string.Join("\n", colunas.Select(c => string.Join("|", c.GetHashCode(), c.Caption, c.FieldName, c.Width, c.Fixed, EhMarcacao(c), c.AppearanceCell.TextOptions.HAlignment)));
            int linhas = view == null || colunas.Count == 0 ? 0 : view.RowCount;
            aSincronizando = true;
            try
            {
                if (assinatura != aAssinatura)
                {
                    aAssinatura = assinatura;
                    aColunas = colunas;
                    aTemDetalhe = temDetalhe;
                    aLinhas.RowCount = 0;
                    aLinhas.Columns.Clear();
                    aRodape.Rows.Clear();
                    aRodape.Columns.Clear();
                    if (temDetalhe && colunas.Count > 0)
                    {
                        aLinhas.Columns.Add(new DataGridViewTextBoxColumn { Name = "expande", HeaderText = "", Width = 22, SortMode = DataGridViewColumnSortMode.NotSortable, Frozen = true });
                        aRodape.Columns.Add(new DataGridViewTextBoxColumn { Width = 22 });
                    }
                    foreach (GridColumn coluna in colunas)
                    {
                        DataGridViewColumn mostrada = EhMarcacao(coluna) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                        mostrada.HeaderText = string.IsNullOrEmpty(coluna.Caption) ? coluna.FieldName : coluna.Caption;
                        mostrada.Width = Math.Max(coluna.Width, 20);
                        // Header clicks never sort here, while a DevExpress grid view sorts by a
                        // column when its header is clicked, unless sorting is turned off.
                        mostrada.SortMode = DataGridViewColumnSortMode.NotSortable;
                        mostrada.DefaultCellStyle.Alignment = Alinhamento(coluna.AppearanceCell.TextOptions.HAlignment);
                        aLinhas.Columns.Add(mostrada);
                        if (coluna.Fixed == FixedStyle.Left)
                            mostrada.Frozen = true;
                        DataGridViewColumn resumo = new DataGridViewTextBoxColumn { Width = mostrada.Width, SortMode = DataGridViewColumnSortMode.NotSortable };
                        resumo.DefaultCellStyle.Alignment = mostrada.DefaultCellStyle.Alignment;
                        aRodape.Columns.Add(resumo);
                    }
                    if (colunas.Count > 0)
                        aRodape.Rows.Add();
                }
                if (aLinhas.RowCount != linhas)
                    aLinhas.RowCount = linhas;
                bool rodape = view != null && view.MostraRodape && colunas.Count > 0;
                aRodape.Visible = rodape;
                if (rodape)
                    for (int i = 0; i < colunas.Count; i++)
                        aRodape.Rows[0].Cells[i + Deslocamento].Value = view.TextoRodape(colunas[i]);
                aFiltro.Text = view == null ? "" : view.FilterPanelText;
                aFiltro.Visible = aFiltro.Text.Length > 0;
                MostraDetalhe();
            }
            finally
            {
                aSincronizando = false;
            }
            MostraFoco();
            aLinhas.Invalidate();
        }

        /// <summary>Selects the view's focused row.</summary>
        public void MostraFoco()
        {
            ColumnView view = View;
            if (view == null || aSincronizando)
                return;
            int foco = view.FocusedRowHandle;
            aSincronizando = true;
            try
            {
                if (foco >= 0 && foco < aLinhas.RowCount && aLinhas.ColumnCount > 0)
                {
                    if (aLinhas.CurrentCell == null || aLinhas.CurrentCell.RowIndex != foco)
                        aLinhas.CurrentCell = aLinhas[0, foco];
                    aLinhas.Rows[foco].Selected = true;
                }
                else
                    aLinhas.ClearSelection();
            }
            finally
            {
                aSincronizando = false;
            }
        }

        /// <summary>Where the view's columns start: after the "+" column when the grid has details.</summary>
        private int Deslocamento
        {
            get { return aTemDetalhe ? 1 : 0; }
        }

        /// <summary>The open rows' detail lists, in the first level's view (its visible columns and caption).</summary>
        private void MostraDetalhe()
        {
            Views.Grid.GridView view = View as Views.Grid.GridView;
            // Only the first level is shown, and the details of all open rows go into one flat
            // list under the rows; DevExpress shows each detail view right under its own master
            // row, and nested levels as well.
            GridLevelNode nivel = aTemDetalhe ? aGrade.LevelTree.Nodes[0] : null;
            ColumnView detalhe = nivel == null ? null : nivel.LevelTemplate as ColumnView;
            List<object> abertas = detalhe == null || view == null ? new List<object>() : view.LinhasExpandidas();
            aDetalhe.Visible = aTituloDetalhe.Visible = abertas.Count > 0;
            aDetalhe.Rows.Clear();
            aDetalhe.Columns.Clear();
            if (abertas.Count == 0)
                return;
            aTituloDetalhe.Text = detalhe.ViewCaption;
            List<GridColumn> colunas = detalhe.ColunasVisiveis();
            foreach (GridColumn coluna in colunas)
                aDetalhe.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = string.IsNullOrEmpty(coluna.Caption) ? coluna.FieldName : coluna.Caption, Width = Math.Max(coluna.Width, 20), SortMode = DataGridViewColumnSortMode.NotSortable });
            if (colunas.Count == 0)
                return;
            foreach (object linha in abertas)
                if (ColumnView.LeValor(linha, nivel.RelationName) is System.Collections.IEnumerable itens)
                    foreach (object item in itens)
                        aDetalhe.Rows.Add(colunas.Select(c => (object)c.TextoExibido(ColumnView.LeValor(item, c.FieldName))).ToArray());
        }

        public GridHitInfo CalculaPonto(Point ponto)
        {
            GridHitInfo info = new GridHitInfo();
            if (aRodape.Visible && aRodape.Bounds.Contains(ponto))
            {
                info.HitTest = GridHitTest.Footer;
                DataGridView.HitTestInfo noRodape = aRodape.HitTest(ponto.X - aRodape.Left, ponto.Y - aRodape.Top);
                info.Column = Coluna(noRodape.ColumnIndex);
            }
            else if (aFiltro.Visible && aFiltro.Bounds.Contains(ponto))
                info.HitTest = GridHitTest.FilterPanel;
            else if (aLinhas.Bounds.Contains(ponto))
            {
                DataGridView.HitTestInfo nasLinhas = aLinhas.HitTest(ponto.X - aLinhas.Left, ponto.Y - aLinhas.Top);
                info.Column = Coluna(nasLinhas.ColumnIndex);
                if (nasLinhas.Type == DataGridViewHitTestType.Cell)
                {
                    info.HitTest = GridHitTest.RowCell;
                    info.RowHandle = nasLinhas.RowIndex;
                }
                else if (nasLinhas.Type == DataGridViewHitTestType.ColumnHeader)
                    info.HitTest = GridHitTest.Column;
            }
            return info;
        }

        private GridColumn Coluna(int indice)
        {
            indice -= Deslocamento;
            return indice >= 0 && indice < aColunas.Count ? aColunas[indice] : null;
        }

        private static bool EhMarcacao(GridColumn coluna)
        {
            return coluna.ColumnEdit is RepositoryItemCheckEdit;
        }

        private static DataGridViewContentAlignment Alinhamento(HorzAlignment alinhamento)
        {
            switch (alinhamento)
            {
                case HorzAlignment.Center:
                    return DataGridViewContentAlignment.MiddleCenter;
                case HorzAlignment.Far:
                    return DataGridViewContentAlignment.MiddleRight;
                default:
                    return DataGridViewContentAlignment.MiddleLeft;
            }
        }

        private void Linhas_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            ColumnView view = View;
            GridColumn coluna = Coluna(e.ColumnIndex);
            if (aTemDetalhe && e.ColumnIndex == 0 && view is Views.Grid.GridView)
                e.Value = ((Views.Grid.GridView)view).GetMasterRowExpanded(e.RowIndex) ? "-" : "+";
            if (view == null || coluna == null)
                return;
            if (EhMarcacao(coluna))
                e.Value = view.GetRowCellValue(e.RowIndex, coluna) as bool? ?? false;
            else
                e.Value = view.GetRowCellDisplayText(e.RowIndex, coluna);
        }

        private void Linhas_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && View != null)
                View.FocusedRowHandle = e.RowIndex;
        }

        private void Linhas_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (aTemDetalhe && e.ColumnIndex == 0 && e.RowIndex >= 0 && e.Button == MouseButtons.Left && View is Views.Grid.GridView)
            {
                ((Views.Grid.GridView)View).AlternaDetalhe(e.RowIndex);
                aLinhas.InvalidateRow(e.RowIndex);
                return;
            }
            GridColumn coluna = Coluna(e.ColumnIndex);
            if (e.RowIndex < 0 || e.Button != MouseButtons.Left || coluna == null || !EhMarcacao(coluna) || View == null)
                return;
            if (View.AlternaMarcacao(e.RowIndex, coluna))
            {
                aLinhas.InvalidateRow(e.RowIndex);
                Atualiza();
            }
        }

        private void Linhas_KeyUp(object sender, KeyEventArgs e)
        {
            if (aLinhas.CurrentCell != null && View != null && View.FocusedRowHandle != aLinhas.CurrentCell.RowIndex)
                View.FocusedRowHandle = aLinhas.CurrentCell.RowIndex;
        }
    }
}
