// STAND-IN for the DevExpress WinForms controls (not served by any registry): editors and their
// repository items, on System.Windows.Forms. An editor keeps EditValue and raises
// EditValueChanged; the repository items hold their settings as plain properties.
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public class BaseEdit : Control
    {
        private object aEditValue;
        private RepositoryItem aProperties;

        public event EventHandler EditValueChanged;

        public virtual string EditorTypeName
        {
            get { return GetType().Name; }
        }

        public RepositoryItem Properties
        {
            get { return aProperties ?? (aProperties = CriaPropriedades()); }
        }

        protected virtual RepositoryItem CriaPropriedades()
        {
            return new RepositoryItemTextEdit();
        }

        public object EditValue
        {
            get { return aEditValue; }
            set
            {
                if (Equals(aEditValue, value))
                    return;
                aEditValue = value;
                Text = value == null ? "" : value.ToString();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class TextEdit : BaseEdit
    {
        protected override RepositoryItem CriaPropriedades()
        {
            return EditorRegistrationInfo.Cria(EditorTypeName) ?? new RepositoryItemTextEdit();
        }
    }

    /// <summary>A bar that runs while the form waits: drawn as a moving block.</summary>
    public class MarqueeProgressBarControl : BaseEdit
    {
        private readonly Timer aTimer = new Timer { Interval = 50 };
        private int aPosicao;

        public MarqueeProgressBarControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            aTimer.Tick += (s, e) => { aPosicao = (aPosicao + 8) % Math.Max(1, Width); Invalidate(); };
            aTimer.Start();
        }

        public new RepositoryItemMarqueeProgressBar Properties
        {
            get { return (RepositoryItemMarqueeProgressBar)base.Properties; }
        }

        protected override RepositoryItem CriaPropriedades()
        {
            return new RepositoryItemMarqueeProgressBar();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, aPosicao, 2, Width / 4, Height - 4);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                aTimer.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>The editors registered by name (RegisterCustomEdit), with the item each one uses.</summary>
    public static class EditorRegistrationInfo
    {
        private static readonly Dictionary<string, Func<RepositoryItem>> aEditores = new Dictionary<string, Func<RepositoryItem>>();

        public static void Registra(string nome, Func<RepositoryItem> criaItem)
        {
            aEditores[nome] = criaItem;
        }

        internal static RepositoryItem Cria(string nome)
        {
            Func<RepositoryItem> criaItem;
            return aEditores.TryGetValue(nome, out criaItem) ? criaItem() : null;
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool SaveLiteral { get; set; }
        public bool IgnoreMaskBlank { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public bool ReadOnly { get; set; }
        public bool AutoHeight { get; set; } = true;
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public virtual string EditorTypeName
        {
            get { return GetType().Name.Replace("RepositoryItem", ""); }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public Mask.MaskProperties Mask { get; } = new Mask.MaskProperties();
        public char PasswordChar { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit { }
    public class RepositoryItemCalcEdit : RepositoryItemTextEdit { }
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemTextEdit { }
    public class RepositoryItemColorEdit : RepositoryItemTextEdit { }
    public class RepositoryItemComboBox : RepositoryItemTextEdit { }
    public class RepositoryItemGridLookUpEdit : RepositoryItemTextEdit { }
    public class RepositoryItemDateEdit : RepositoryItemTextEdit { }
    public class RepositoryItemTimeEdit : RepositoryItemTextEdit { }
    public class RepositoryItemPopupContainerEdit : RepositoryItemTextEdit { }
    public class RepositoryItemSpinEdit : RepositoryItemTextEdit { }
    public class RepositoryItemImageComboBox : RepositoryItemTextEdit { }
    public class RepositoryItemMRUEdit : RepositoryItemTextEdit { }
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }
    public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit { }
    public class RepositoryItemMemoExEdit : RepositoryItemTextEdit { }
    public class RepositoryItemLookUpEdit : RepositoryItemTextEdit { }
    public class RepositoryItemFontEdit : RepositoryItemTextEdit { }
    public class RepositoryItemRichTextEdit : RepositoryItemTextEdit { }

    public class RepositoryItemImageEdit : RepositoryItemTextEdit
    {
        public Controls.PictureSizeMode SizeMode { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem { }
    public class RepositoryItemPictureEdit : RepositoryItem { }
    public class RepositoryItemRadioGroup : RepositoryItem { }
    public class RepositoryItemProgressBar : RepositoryItem { }
    public class RepositoryItemMarqueeProgressBar : RepositoryItem { }
    public class RepositoryItemTrackBar : RepositoryItem { }
    public class RepositoryItemRangeTrackBar : RepositoryItem { }
    public class RepositoryItemZoomTrackBar : RepositoryItem { }
}
