// STAND-IN for the DevExpress WinForms grid (not served by any registry): columns and summary
// items. Only the members the project calls; options and appearances are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>
    /// A column of a view, bound to the row property named FieldName. Visible and VisibleIndex go
    /// together: a hidden column has VisibleIndex -1, and a column made visible without an index
    /// goes after the others.
    /// </summary>
    public class GridColumn
    {
        private string aCaption = "";
        private string aFieldName = "";
        private int aWidth = 75;
        private int aVisibleIndex = -1;

        public string Name { get; set; } = "";
        public int GroupIndex { get; set; } = -1;
        public FixedStyle Fixed { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        /// <summary>The view whose Columns hold this column.</summary>
        internal ColumnView View { get; set; }

        public string Caption
        {
            get { return aCaption; }
            set { aCaption = value ?? ""; View?.MudouLayout(); }
        }

        public string FieldName
        {
            get { return aFieldName; }
            set { aFieldName = value ?? ""; View?.MudouLayout(); }
        }

        public int Width
        {
            get { return aWidth; }
            set { aWidth = value; View?.MudouLayout(); }
        }

        public bool Visible
        {
            get { return aVisibleIndex >= 0; }
            set
            {
                if (value == Visible)
                    return;
                VisibleIndex = value ? int.MaxValue / 2 : -1;
            }
        }

        public int VisibleIndex
        {
            get { return aVisibleIndex; }
            set { aVisibleIndex = value < 0 ? -1 : value; View?.MudouLayout(); }
        }

        /// <summary>Groups the view by this column: kept as GroupIndex (rows are shown ungrouped).</summary>
        public void Group()
        {
            GroupIndex = 0;
        }

        /// <summary>
        /// The value as the grid shows it: the column's DisplayFormat, else its editor's (a numeric
        /// mask used as display format counts as one); a password editor shows its character.
        /// </summary>
        internal string TextoExibido(object valor)
        {
            if (valor == null || valor is DBNull)
                return "";
            RepositoryItemTextEdit texto = ColumnEdit as RepositoryItemTextEdit;
            FormatInfo formato = DisplayFormat;
            if (formato.FormatType == FormatType.None || string.IsNullOrEmpty(formato.FormatString))
            {
                formato = ColumnEdit != null ? ColumnEdit.DisplayFormat : formato;
                if (texto != null && texto.Mask.UseMaskAsDisplayFormat && texto.Mask.MaskType == MaskType.Numeric && !string.IsNullOrEmpty(texto.Mask.EditMask))
                    formato = new FormatInfo { FormatType = FormatType.Numeric, FormatString = texto.Mask.EditMask };
            }
            string exibido;
            try
            {
                exibido = formato.GetDisplayText(valor);
            }
            catch (FormatException)
            {
                exibido = Convert.ToString(valor, CultureInfo.CurrentCulture);
            }
            if (texto != null && texto.PasswordChar != '\0')
                exibido = new string(texto.PasswordChar, exibido.Length);
            return exibido;
        }
    }

    /// <summary>The columns of a view; this[name] finds a column by FieldName, else by Name.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView aView;

        public GridColumnCollection(ColumnView view)
        {
            aView = view;
        }

        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName); }
        }

        public GridColumn AddField(string fieldName)
        {
            GridColumn coluna = CriaColuna();
            coluna.FieldName = fieldName;
            Add(coluna);
            return coluna;
        }

        protected virtual GridColumn CriaColuna()
        {
            return new GridColumn();
        }

        protected virtual void ColunaSaiu(GridColumn coluna) { }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = aView;
            aView?.MudouLayout();
        }

        protected override void SetItem(int index, GridColumn item)
        {
            Sai(this[index]);
            base.SetItem(index, item);
            item.View = aView;
            aView?.MudouLayout();
        }

        protected override void RemoveItem(int index)
        {
            GridColumn coluna = this[index];
            base.RemoveItem(index);
            Sai(coluna);
            aView?.MudouLayout();
        }

        protected override void ClearItems()
        {
            List<GridColumn> colunas = this.ToList();
            base.ClearItems();
            foreach (GridColumn coluna in colunas)
                Sai(coluna);
            aView?.MudouLayout();
        }

        private void Sai(GridColumn coluna)
        {
            coluna.View = null;
            ColunaSaiu(coluna);
        }
    }
}

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A summary: SummaryType over the FieldName values of all rows, shown through DisplayFormat
    /// (a composite format such as "{0:c}" or "Soma={0:n}").
    /// </summary>
    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string FieldName { get; set; } = "";
        public string DisplayFormat { get; set; } = "";

        /// <summary>The text shown for this summary over the view's rows ("" for None and Custom).</summary>
        internal string Texto(ColumnView view, GridColumn coluna)
        {
            string campo = string.IsNullOrEmpty(FieldName) && coluna != null ? coluna.FieldName : FieldName;
            IList linhas = view.Linhas();
            List<object> valores = new List<object>();
            foreach (object linha in linhas)
            {
                object valor = ColumnView.LeValor(linha, campo);
                if (valor != null && !(valor is DBNull))
                    valores.Add(valor);
            }
            object resultado;
            switch (SummaryType)
            {
                case SummaryItemType.Count:
                    resultado = linhas.Count;
                    break;
                case SummaryItemType.Sum:
                    resultado = Soma(valores);
                    break;
                case SummaryItemType.Average:
                    List<decimal> numeros = Numeros(valores);
                    resultado = numeros.Count == 0 ? (object)null : numeros.Sum() / numeros.Count;
                    break;
                case SummaryItemType.Min:
                    resultado = valores.OrderBy(v => v, Comparer<object>.Default).FirstOrDefault();
                    break;
                case SummaryItemType.Max:
                    resultado = valores.OrderByDescending(v => v, Comparer<object>.Default).FirstOrDefault();
                    break;
                default:
                    return "";
            }
            string formato = string.IsNullOrEmpty(DisplayFormat) ? "{0}" : DisplayFormat.Contains("{0") ? DisplayFormat : DisplayFormat + "{0}";
            try
            {
                return string.Format(CultureInfo.CurrentCulture, formato, resultado);
            }
            catch (FormatException)
            {
                return formato.Substring(0, formato.IndexOf("{0", StringComparison.Ordinal)) + Convert.ToString(resultado, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>The sum, kept whole (long) when every value is a whole number.</summary>
        private static object Soma(List<object> valores)
        {
            decimal soma = Numeros(valores).Sum();
            bool inteiros = valores.All(v => v is int || v is long || v is short || v is byte || v is uint || v is ulong || v is ushort || v is sbyte);
            return inteiros ? (object)(long)soma : soma;
        }

        private static List<decimal> Numeros(List<object> valores)
        {
            List<decimal> numeros = new List<decimal>();
            foreach (object valor in valores)
                if (valor is IConvertible && !(valor is string) && !(valor is DateTime) && !(valor is bool) && !(valor is char))
                    numeros.Add(Convert.ToDecimal(valor, CultureInfo.InvariantCulture));
            return numeros;
        }
    }

    /// <summary>A column's own summary, shown in the footer row under that column.</summary>
    public class GridColumnSummaryItem : GridSummaryItem
    {
    }

    /// <summary>A group summary; ShowInGroupColumnFooter names the column whose footer shows it.</summary>
    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName ?? "";
            ShowInGroupColumnFooter = showInGroupColumnFooter;
            DisplayFormat = displayFormat ?? "";
        }

        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridGroupSummaryItemCollection : Collection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items)
        {
            foreach (GridSummaryItem item in items)
                Add(item);
        }
    }
}
