// STAND-IN for the DevExpress WinForms bars (not served by any registry), on System.Windows.Forms.
// The bar manager puts each bar of its form in the dock control of the bar's side as a ToolStrip:
// a button item is a button that raises ItemClick, a static item a label with its caption, an edit
// item the editor of its repository item (text, combo, date or check box) that keeps EditValue.
// Categories, ids and the options of a bar are plain properties.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    [Flags]
    public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    public enum BarItemLinkAlignment { Default, Left, Right }

    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    [Flags]
    public enum BarLinkUserDefines { None = 0, Caption = 1, Width = 32 }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class BarManagerCategory
    {
        public BarManagerCategory(string name, Guid guid)
        {
            Name = name;
            Guid = guid;
        }

        public string Name { get; }
        public Guid Guid { get; }
    }

    public class BarItemAppearance
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
    }

    /// <summary>An item of the bars: shown as one ToolStrip item; Enabled and Caption follow it.</summary>
    public class BarItem : Component
    {
        private string aCaption = "";
        private bool aEnabled = true;

        public string Name { get; set; } = "";
        public int Id { get; set; }
        public Guid CategoryGuid { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BorderStyles Border { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BarItemVisibility Visibility { get; set; }
        public int Width { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemAppearance ItemAppearance { get; } = new BarItemAppearance();

        public event ItemClickEventHandler ItemClick;

        /// <summary>The item on the bar, once the manager has built it.</summary>
        internal ToolStripItem Mostrado { get; private set; }

        public string Caption
        {
            get { return aCaption; }
            set
            {
                aCaption = value ?? "";
                if (Mostrado != null && !(Mostrado is ToolStripControlHost))
                    Mostrado.Text = aCaption;
            }
        }

        public bool Enabled
        {
            get { return aEnabled; }
            set
            {
                aEnabled = value;
                if (Mostrado != null)
                    Mostrado.Enabled = value;
            }
        }

        public void PerformClick()
        {
            if (aEnabled)
                ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        internal ToolStripItem Mostra()
        {
            Mostrado = CriaItem();
            Mostrado.Name = Name;
            Mostrado.Enabled = aEnabled;
            Mostrado.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            if (ItemAppearance.Normal.Options.UseFont && ItemAppearance.Normal.Font != null)
                Mostrado.Font = ItemAppearance.Normal.Font;
            return Mostrado;
        }

        protected virtual ToolStripItem CriaItem()
        {
            return new ToolStripLabel(aCaption);
        }
    }

    public class BarButtonItem : BarItem
    {
        protected override ToolStripItem CriaItem()
        {
            ToolStripButton botao = new ToolStripButton(Caption);
            botao.Click += (s, e) => PerformClick();
            return botao;
        }
    }

    public class BarStaticItem : BarItem
    {
    }

    /// <summary>An editor on a bar: Edit says which (text, combo, date or check box); EditValue is its value.</summary>
    public class BarEditItem : BarItem
    {
        private object aEditValue;
        private Control aEditor;
        private bool aMostrando;

        public RepositoryItem Edit { get; set; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return aEditValue; }
            set
            {
                if (Equals(aEditValue, value))
                    return;
                aEditValue = value;
                MostraValor();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override ToolStripItem CriaItem()
        {
            if (Edit is RepositoryItemCheckEdit)
            {
                CheckBox marca = new CheckBox { Text = Caption, AutoSize = true, BackColor = Color.Transparent };
                marca.CheckedChanged += (s, e) =>
                {
                    if (aMostrando)
                        return;
                    ChangingEventArgs mudanca = new ChangingEventArgs(aEditValue, marca.Checked);
                    ((RepositoryItemCheckEdit)Edit).AvisaEditValueChanging(this, mudanca);
                    if (mudanca.Cancel)
                        MostraValor();
                    else
                        EditValue = marca.Checked;
                };
                aEditor = marca;
            }
            else if (Edit is RepositoryItemComboBox)
            {
                RepositoryItemComboBox propriedades = (RepositoryItemComboBox)Edit;
                ComboBox combo = new ComboBox { DropDownStyle = propriedades.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList };
                combo.Items.AddRange(propriedades.Items.ToArray());
                combo.SelectedIndexChanged += (s, e) => { if (!aMostrando) EditValue = combo.SelectedItem; };
                aEditor = combo;
            }
            else if (Edit is RepositoryItemDateEdit)
            {
                DateTimePicker data = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false };
                data.ValueChanged += (s, e) => { if (!aMostrando) EditValue = data.Checked ? (object)data.Value.Date : null; };
                aEditor = data;
            }
            else
            {
                RepositoryItemTextEdit propriedades = Edit as RepositoryItemTextEdit;
                TextBox texto = new TextBox { CharacterCasing = propriedades == null ? CharacterCasing.Normal : propriedades.CharacterCasing };
                if (propriedades != null && propriedades.MaxLength > 0)
                    texto.MaxLength = propriedades.MaxLength;
                texto.TextChanged += (s, e) =>
                {
                    if (aMostrando)
                        return;
                    int numero;
                    // A numeric mask keeps a number, as the editor's mask would.
                    if (propriedades != null && propriedades.Mask.MaskType == XtraEditors.Mask.MaskType.Numeric && int.TryParse(texto.Text, out numero))
                        EditValue = numero;
                    else
                        EditValue = texto.Text;
                };
                if (Edit != null)
                    texto.KeyDown += (s, e) => Edit.AvisaKeyDown(s, e);
                aEditor = texto;
            }
            // Mono lays a hosted control out at its preferred size: the minimum keeps the width.
            aEditor.MinimumSize = new Size(Width > 0 ? Width : 100, 0);
            aEditor.Name = Name;
            MostraValor();
            return new ToolStripControlHost(aEditor);
        }

        private void MostraValor()
        {
            if (aEditor == null)
                return;
            aMostrando = true;
            try
            {
                if (aEditor is CheckBox)
                    ((CheckBox)aEditor).Checked = aEditValue is bool && (bool)aEditValue;
                else if (aEditor is ComboBox)
                {
                    ComboBox combo = (ComboBox)aEditor;
                    combo.SelectedIndex = aEditValue == null ? -1 : combo.Items.IndexOf(aEditValue);
                    if (combo.SelectedIndex < 0 && combo.DropDownStyle == ComboBoxStyle.DropDown)
                        combo.Text = Convert.ToString(aEditValue);
                }
                else if (aEditor is DateTimePicker)
                {
                    DateTimePicker data = (DateTimePicker)aEditor;
                    data.Checked = aEditValue is DateTime;
                    if (aEditValue is DateTime)
                        data.Value = (DateTime)aEditValue;
                }
                else
                    aEditor.Text = Convert.ToString(aEditValue);
            }
            finally
            {
                aMostrando = false;
            }
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        /// <summary>
        /// This stub ignores userCaption and both visibility flags, so the link always shows the
        /// item's own caption. DevExpress shows userCaption when userDefine includes Caption.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string userCaption, bool beginGroup, bool visible, bool userVisible, int userWidth)
            : this(item, beginGroup)
        {
            // The width is written onto the item itself, so every link of that item takes it. In
            // DevExpress it belongs to this link alone.
            if ((userDefine & BarLinkUserDefines.Width) != 0 && userWidth > 0)
                item.Width = userWidth;
        }

        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] links)
        {
            foreach (LinkPersistInfo link in links)
                Add(link);
        }
    }

    public class OptionsBar
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool AllowRename { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
    }

    /// <summary>A bar: its links, in order, make one ToolStrip on the side of DockStyle.</summary>
    public class Bar : Component
    {
        public string BarName { get; set; } = "";
        public string Text { get; set; } = "";
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public OptionsBar OptionsBar { get; } = new OptionsBar();

        internal ToolStrip Mostra()
        {
            ToolStrip barra = new ToolStrip { Name = BarName, Text = Text, Dock = System.Windows.Forms.DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, CanOverflow = false, AutoSize = true };
            foreach (LinkPersistInfo link in LinksPersistInfo)
            {
                if (link.Item.Visibility == BarItemVisibility.Never || link.Item.Visibility == BarItemVisibility.OnlyInCustomizing)
                    continue;
                if (link.BeginGroup && barra.Items.Count > 0)
                    barra.Items.Add(new ToolStripSeparator());
                barra.Items.Add(link.Item.Mostra());
            }
            return barra;
        }
    }

    /// <summary>A side of the form where the manager docks its bars.</summary>
    public class BarDockControl : Panel
    {
    }

    /// <summary>The bars of a form: built when the designer ends its initialization (or by ForceInitialize).</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private bool aMontado;

        public BarManager()
        {
        }

        public BarManager(IContainer container)
        {
            container?.Add(this);
        }

        public BarCollection<Bar> Bars { get; } = new BarCollection<Bar>();
        public BarCollection<BarManagerCategory> Categories { get; } = new BarCollection<BarManagerCategory>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public BarCollection<BarItem> Items { get; } = new BarCollection<BarItem>();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Control Form { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            ForceInitialize();
        }

        public void ForceInitialize()
        {
            // This stub builds the bars only once. Bars, links or items added afterwards never
            // reach the form, unlike DevExpress, which shows such changes.
            if (aMontado || Form == null)
                return;
            aMontado = true;
            foreach (BarDockControl lado in DockControls)
            {
                BarDockStyle estilo = lado.Dock == DockStyle.Top ? BarDockStyle.Top : lado.Dock == DockStyle.Bottom ? BarDockStyle.Bottom
                                    : lado.Dock == DockStyle.Left ? BarDockStyle.Left : BarDockStyle.Right;
                // Only bars docked to a side of a dock control are shown. A floating bar
                // (DockStyle None), which DevExpress shows in its own window, never appears in
                // this stub.
                List<Bar> barras = Bars.Where(b => b.DockStyle == estilo).OrderByDescending(b => b.DockRow).ToList();
                if (barras.Count == 0)
                    continue;
                foreach (Bar bar in barras)
                    lado.Controls.Add(bar.Mostra());
                lado.AutoSize = true;
                lado.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            }
        }
    }

    public class BarCollection<T> : Collection<T>
    {
        public void AddRange(T[] itens)
        {
            foreach (T item in itens)
                Add(item);
        }
    }
}
