// STAND-IN for the DevExpress WinForms controls (not served by any registry): editors and their
// repository items, on System.Windows.Forms. An editor keeps EditValue, shows it in a text box,
// a drop-down list or a popup, and raises EditValueChanged (its repository item's too); the
// repository items hold their settings as plain properties.
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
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

        public SuperToolTip SuperTip { get; set; }
        /// <summary>
        /// EnterMoveNextControl is only stored in this stub. DevExpress moves focus to the next
        /// control when Enter is pressed.
        /// </summary>
        public bool EnterMoveNextControl { get; set; }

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

        /// <summary>
        /// The editor's value. Set from another thread, it is set on the editor's own thread, as
        /// Windows hands a window's text to its thread.
        /// </summary>
        public object EditValue
        {
            get { return aEditValue; }
            set
            {
                if (IsHandleCreated && InvokeRequired)
                {
                    Invoke(new Action(() => EditValue = value));
                    return;
                }
                if (Equals(aEditValue, value))
                    return;
                aEditValue = value;
                MostraValor();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
                Properties.AvisaEditValueChanged(this);
            }
        }

        /// <summary>The text shown: setting it sets EditValue.</summary>
        public override string Text
        {
            get { return base.Text; }
            set { EditValue = value; }
        }

        /// <summary>Shows EditValue in the editor (the base shows it as Text).</summary>
        protected virtual void MostraValor()
        {
            base.Text = TextoDoValor(aEditValue);
        }

        protected virtual string TextoDoValor(object valor)
        {
            return valor == null ? "" : valor.ToString();
        }
    }

    /// <summary>A text box: what is typed is EditValue.</summary>
    public class TextEdit : BaseEdit
    {
        private readonly TextBox aCaixa;
        private bool aMostrando;

        public TextEdit()
        {
            aCaixa = new TextBox { Dock = DockStyle.Fill, Name = "caixa" };
            aCaixa.TextChanged += (s, e) => { if (!aMostrando) EditValue = aCaixa.Text; };
            aCaixa.KeyDown += (s, e) => { Properties.AvisaKeyDown(this, e); OnKeyDown(e); };
            Controls.Add(aCaixa);
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        protected override RepositoryItem CriaPropriedades()
        {
            return EditorRegistrationInfo.Cria(EditorTypeName) ?? new RepositoryItemTextEdit();
        }

        protected TextBox Caixa
        {
            get { return aCaixa; }
        }

        public string SelectedText
        {
            get { return aCaixa.SelectedText; }
        }

        public int SelectionStart
        {
            get { return aCaixa.SelectionStart; }
            set { aCaixa.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return aCaixa.SelectionLength; }
            set { aCaixa.SelectionLength = value; }
        }

        public void DeselectAll()
        {
            aCaixa.DeselectAll();
        }

        public void Undo()
        {
            aCaixa.Undo();
        }

        /// <summary>
        /// The settings are copied once, when the handle is created, so later changes to Properties
        /// do nothing here, while DevExpress applies them at once. PasswordChar, the mask and
        /// NullText are never applied in this stub.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            aCaixa.CharacterCasing = Properties.CharacterCasing;
            aCaixa.ReadOnly = Properties.ReadOnly;
            aCaixa.TabStop = Properties.AllowFocused;
            if (Properties.MaxLength > 0)
                aCaixa.MaxLength = Properties.MaxLength;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            aCaixa.Focus();
        }

        protected override void MostraValor()
        {
            base.MostraValor();
            aMostrando = true;
            try
            {
                if (aCaixa.Text != base.Text)
                    aCaixa.Text = base.Text;
            }
            finally
            {
                aMostrando = false;
            }
        }
    }

    public class MemoEdit : TextEdit
    {
        public void ScrollToCaret()
        {
            Caixa.ScrollToCaret();
        }

        public MemoEdit()
        {
            Caixa.Multiline = true;
            Caixa.AcceptsReturn = true;
            Caixa.ScrollBars = ScrollBars.Vertical;
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }

        protected override RepositoryItem CriaPropriedades()
        {
            return new RepositoryItemMemoEdit();
        }
    }

    /// <summary>A check box with Properties.Caption: Checked is EditValue.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox aMarca;

        public CheckEdit()
        {
            aMarca = new CheckBox { Dock = DockStyle.Fill, Name = "marca" };
            aMarca.CheckedChanged += (s, e) => Checked = aMarca.Checked;
            Controls.Add(aMarca);
        }

        public event EventHandler CheckedChanged;

        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)base.Properties; }
        }

        protected override RepositoryItem CriaPropriedades()
        {
            return new RepositoryItemCheckEdit();
        }

        /// <summary>
        /// Unlike DevExpress, a change here never raises Properties.EditValueChanging, so a handler
        /// cannot cancel it. In this stub only BarEditItem raises that event.
        /// </summary>
        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set
            {
                if (value == Checked)
                    return;
                EditValue = value;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            aMarca.Text = Properties.Caption;
        }

        protected override void MostraValor()
        {
            base.MostraValor();
            aMarca.Checked = Checked;
        }
    }

    /// <summary>A progress bar: EditValue is the percentage shown.</summary>
    public class ProgressBarControl : BaseEdit
    {
        private readonly ProgressBar aBarra = new ProgressBar { Dock = DockStyle.Fill, Name = "barra" };

        public ProgressBarControl()
        {
            Controls.Add(aBarra);
        }

        public new RepositoryItemProgressBar Properties
        {
            get { return (RepositoryItemProgressBar)base.Properties; }
        }

        protected override RepositoryItem CriaPropriedades()
        {
            return new RepositoryItemProgressBar();
        }

        protected override void MostraValor()
        {
            base.MostraValor();
            aBarra.Value = Math.Max(0, Math.Min(100, Convert.ToInt32(EditValue ?? 0)));
        }
    }

    /// <summary>A drop-down list: EditValue is the chosen item of Properties.Items.</summary>
    public class ComboBoxEdit : BaseEdit
    {
        private readonly ComboBox aLista;
        private bool aMostrando;

        public ComboBoxEdit()
        {
            // This stub always uses a drop-down list and ignores Properties.TextEditStyle, so no
            // text can be typed, and a value not in Items shows blank. In DevExpress the default
            // style lets the user type any text.
            aLista = new ComboBox { Dock = DockStyle.Fill, Name = "lista", DropDownStyle = ComboBoxStyle.DropDownList };
            aLista.DropDown += (s, e) => PreencheLista();
            aLista.SelectedIndexChanged += (s, e) => { if (!aMostrando) EditValue = aLista.SelectedItem; };
            Controls.Add(aLista);
        }

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        protected override RepositoryItem CriaPropriedades()
        {
            return new RepositoryItemComboBox();
        }

        private void PreencheLista()
        {
            aMostrando = true;
            try
            {
                aLista.Items.Clear();
                aLista.Items.AddRange(Properties.Items.ToArray());
                aLista.SelectedIndex = aLista.Items.IndexOf(EditValue);
            }
            finally
            {
                aMostrando = false;
            }
        }

        protected override void MostraValor()
        {
            base.MostraValor();
            PreencheLista();
        }
    }

    /// <summary>
    /// A drop-down over Properties.DataSource: each row shows its DisplayMember, and choosing one
    /// makes its ValueMember the EditValue.
    /// </summary>
    public class LookUpEdit : BaseEdit
    {
        private readonly ComboBox aLista;
        private bool aMostrando;

        public LookUpEdit()
        {
            aLista = new ComboBox { Dock = DockStyle.Fill, Name = "lista", DropDownStyle = ComboBoxStyle.DropDownList };
            aLista.DropDown += (s, e) => PreencheLista();
            aLista.SelectedIndexChanged += (s, e) =>
            {
                if (!aMostrando && aLista.SelectedIndex >= 0)
                    EditValue = Properties.ValorDaLinha(Properties.Linhas()[aLista.SelectedIndex]);
            };
            Controls.Add(aLista);
        }

        public new RepositoryItemLookUpEdit Properties
        {
            get { return (RepositoryItemLookUpEdit)base.Properties; }
        }

        protected override RepositoryItem CriaPropriedades()
        {
            return new RepositoryItemLookUpEdit();
        }

        protected override string TextoDoValor(object valor)
        {
            object linha = Properties.Linhas().Cast<object>().FirstOrDefault(l => Equals(Properties.ValorDaLinha(l), valor));
            return linha == null ? (valor == null ? "" : valor.ToString()) : Properties.TextoDaLinha(linha);
        }

        private void PreencheLista()
        {
            aMostrando = true;
            try
            {
                aLista.Items.Clear();
                foreach (object linha in Properties.Linhas())
                    aLista.Items.Add(Properties.TextoDaLinha(linha));
                aLista.SelectedIndex = aLista.Items.IndexOf(base.Text);
            }
            finally
            {
                aMostrando = false;
            }
        }

        protected override void MostraValor()
        {
            base.MostraValor();
            PreencheLista();
        }
    }

    /// <summary>
    /// A text with a button that pops up Properties.PopupControl: QueryPopUp is raised before it
    /// opens (and may cancel it); when it closes, QueryResultValue gives the new EditValue.
    /// </summary>
    public class PopupContainerEdit : BaseEdit
    {
        private readonly TextBox aTexto;
        private Form aJanela;

        public PopupContainerEdit()
        {
            aTexto = new TextBox { Dock = DockStyle.Fill, ReadOnly = true, Name = "texto" };
            Button abre = new Button { Dock = DockStyle.Right, Width = 24, Text = "...", Name = "abre" };
            abre.Click += (s, e) => AbreJanela();
            Controls.Add(aTexto);
            Controls.Add(abre);
        }

        public event CancelEventHandler QueryPopUp;

        public event QueryResultValueEventHandler QueryResultValue;

        public new RepositoryItemPopupContainerEdit Properties
        {
            get { return (RepositoryItemPopupContainerEdit)base.Properties; }
        }

        protected override RepositoryItem CriaPropriedades()
        {
            return new RepositoryItemPopupContainerEdit();
        }

        protected override void MostraValor()
        {
            base.MostraValor();
            aTexto.Text = base.Text;
        }

        private void AbreJanela()
        {
            PopupContainerControl conteudo = Properties.PopupControl;
            if (aJanela != null || conteudo == null || !Enabled)
                return;
            CancelEventArgs pergunta = new CancelEventArgs();
            QueryPopUp?.Invoke(this, pergunta);
            if (pergunta.Cancel)
                return;
            Control pai = conteudo.Parent;
            aJanela = new Form
            {
                Name = "popup" + Name,
                Text = "",
                FormBorderStyle = FormBorderStyle.SizableToolWindow,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                Location = PointToScreen(new Point(0, Height)),
                ClientSize = new Size(Math.Max(conteudo.Width, conteudo.MinimumSize.Width), Math.Max(conteudo.Height, conteudo.MinimumSize.Height) + 30)
            };
            Button ok = new Button { Text = "OK", Name = "ok", Dock = DockStyle.Bottom, Height = 30 };
            ok.Click += (s, e) => aJanela.Close();
            conteudo.Dock = DockStyle.Fill;
            aJanela.Controls.Add(conteudo);
            aJanela.Controls.Add(ok);
            conteudo.Visible = true;
            aJanela.FormClosed += (s, e) =>
            {
                aJanela.Controls.Remove(conteudo);
                conteudo.Visible = false;
                pai?.Controls.Add(conteudo);
                aJanela = null;
                QueryResultValueEventArgs resultado = new QueryResultValueEventArgs { Value = EditValue };
                QueryResultValue?.Invoke(this, resultado);
                EditValue = resultado.Value;
            };
            aJanela.Show(FindForm());
        }
    }

    /// <summary>What a PopupContainerEdit pops up: hidden where the designer places it.</summary>
    public class PopupContainerControl : Panel, ISupportInitialize
    {
        public PopupContainerControl()
        {
            Visible = false;
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    /// <summary>A label that sizes to its text, unless it wraps in its width (AutoSizeMode Vertical).</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode aAutoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return aAutoSizeMode; }
            set
            {
                aAutoSizeMode = value;
                AutoSize = value != LabelAutoSizeMode.Vertical && value != LabelAutoSizeMode.None;
            }
        }
    }

    public enum ImageLocation { Default, MiddleCenter, MiddleLeft, MiddleRight }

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
        public bool AllowFocused { get; set; } = true;
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();

        /// <summary>Raised, with the editor as sender, when an editor of this item changes its value.</summary>
        public event EventHandler EditValueChanged;

        public event KeyEventHandler KeyDown;

        public virtual string EditorTypeName
        {
            get { return GetType().Name.Replace("RepositoryItem", ""); }
        }

        public void BeginInit() { }

        public void EndInit() { }

        internal void AvisaEditValueChanged(object editor)
        {
            EditValueChanged?.Invoke(editor, EventArgs.Empty);
        }

        internal void AvisaKeyDown(object editor, KeyEventArgs e)
        {
            KeyDown?.Invoke(editor, e);
        }
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public Mask.MaskProperties Mask { get; } = new Mask.MaskProperties();
        public char PasswordChar { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public int MaxLength { get; set; }
        public bool ValidateOnEnterKey { get; set; }
        public string NullText { get; set; } = "";
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public DefaultBoolean AllowNullInput { get; set; }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
    {
        public PopupContainerControl PopupControl { get; set; }
    }

    /// <summary>The rows of DataSource, shown by DisplayMember and valued by ValueMember.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public HeaderClickMode HeaderClickMode { get; set; }
        public SearchMode SearchMode { get; set; }
        public int AutoSearchColumnIndex { get; set; }

        public object GetDataSourceRowByDisplayValue(object displayValue)
        {
            return Linhas().Cast<object>().FirstOrDefault(l => TextoDaLinha(l) == Convert.ToString(displayValue));
        }

        internal IList Linhas()
        {
            return DataSource == null ? new object[0] : (ListBindingHelper.GetList(DataSource) as IList ?? new object[0]);
        }

        internal object ValorDaLinha(object linha)
        {
            return Membro(linha, ValueMember);
        }

        internal string TextoDaLinha(object linha)
        {
            return Convert.ToString(Membro(linha, DisplayMember));
        }

        private static object Membro(object linha, string nome)
        {
            PropertyDescriptor propriedade = string.IsNullOrEmpty(nome) ? null : TypeDescriptor.GetProperties(linha)[nome];
            return propriedade == null ? linha : propriedade.GetValue(linha);
        }
    }

    public class RepositoryItemCalcEdit : RepositoryItemTextEdit { }
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemTextEdit { }
    public class RepositoryItemColorEdit : RepositoryItemTextEdit { }
    public class RepositoryItemGridLookUpEdit : RepositoryItemTextEdit { }
    public class RepositoryItemSpinEdit : RepositoryItemTextEdit { }
    public class RepositoryItemImageComboBox : RepositoryItemTextEdit { }
    public class RepositoryItemMRUEdit : RepositoryItemTextEdit { }
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }
    public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit { }
    public class RepositoryItemMemoExEdit : RepositoryItemTextEdit { }
    public class RepositoryItemFontEdit : RepositoryItemTextEdit { }
    public class RepositoryItemRichTextEdit : RepositoryItemTextEdit { }

    public class RepositoryItemImageEdit : RepositoryItemTextEdit
    {
        public Controls.PictureSizeMode SizeMode { get; set; }
    }

    /// <summary>A check box item: EditValueChanging lets a handler cancel the change.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; } = "";
        public StyleIndeterminate NullStyle { get; set; }

        public event ChangingEventHandler EditValueChanging;

        internal void AvisaEditValueChanging(object editor, ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(editor, e);
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public Controls.PictureSizeMode SizeMode { get; set; }
    }
    public class RepositoryItemRadioGroup : RepositoryItem { }
    public class RepositoryItemProgressBar : RepositoryItem { }
    public class RepositoryItemMarqueeProgressBar : RepositoryItem { }
    public class RepositoryItemTrackBar : RepositoryItem { }
    public class RepositoryItemRangeTrackBar : RepositoryItem { }
    public class RepositoryItemZoomTrackBar : RepositoryItem { }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, Delete, DropDown, Clear, Search, Separator }

    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum HeaderClickMode { Sorting, AutoSearch }

    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter, AutoSearch }

    public enum StyleIndeterminate { Unchecked, Checked, Grayed, Inactive }

    /// <summary>A button of a button editor; its settings are plain properties.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        /// <summary>
        /// Only kind and caption are kept in this stub. Width, enabled, visible, image, tooltip and
        /// the other arguments are ignored, whereas DevExpress applies them to the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation,
            System.Drawing.Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
            : this(kind)
        {
            Caption = caption;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    public class ComboBoxItemCollection : List<object>
    {
        public void AddRange(ICollection itens)
        {
            foreach (object item in itens)
                Add(item);
        }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption, int width)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
        }

        public string FieldName { get; }
        public string Caption { get; }
        public int Width { get; }
    }

    public class LookUpColumnInfoCollection : List<LookUpColumnInfo>
    {
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);

    public class QueryResultValueEventArgs : EventArgs
    {
        public object Value { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>The object's own error texts (IDXDataErrorInfo), for the error provider.</summary>
    public interface IDXDataErrorInfo
    {
        void GetPropertyError(string propertyName, ErrorInfo info);
        void GetError(ErrorInfo info);
    }

    public class ErrorInfo
    {
        public string ErrorText { get; set; } = "";
    }

    /// <summary>The error provider of a form: its settings are plain properties.</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        /// <summary>
        /// This stub only stores its settings and shows no error icons. DevExpress reads the errors
        /// of DataSource through IDXDataErrorInfo and shows them beside the bound editors.
        /// </summary>
        public DXErrorProvider(IContainer container)
        {
            container?.Add(this);
        }

        public ContainerControl ContainerControl { get; set; }
        public object DataSource { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
