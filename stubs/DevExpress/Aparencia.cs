// STAND-IN for the DevExpress WinForms controls (not served by any registry): formats and
// appearances and tooltips, kept as plain properties.
namespace DevExpress.Utils
{
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        /// <summary>The value as the grid shows it: FormatString applied to it, when there is one.</summary>
        public string GetDisplayText(object valor)
        {
            if (valor == null)
                return "";
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString))
                return valor.ToString();
            return string.Format("{0:" + FormatString + "}", valor);
        }
    }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum HKeyPrefix { Default, None, Show, Hide }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public HKeyPrefix HotkeyPrefix { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
    }

    public class AppearanceObject
    {
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public System.Drawing.Color BackColor { get; set; }
        public System.Drawing.Color BackColor2 { get; set; }
        public System.Drawing.Font Font { get; set; }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public class KeyShortcut
    {
        public KeyShortcut(System.Windows.Forms.Keys key)
        {
            Key = key;
        }

        public System.Windows.Forms.Keys Key { get; }
    }

    /// <summary>A tooltip of several items (title, text, separator); kept, not drawn.</summary>
    public class SuperToolTip
    {
        public System.Collections.Generic.List<BaseToolTipItem> Items { get; } = new System.Collections.Generic.List<BaseToolTipItem>();
    }

    public class BaseToolTipItem
    {
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public int LeftIndent { get; set; }
        public string Text { get; set; } = "";
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class ToolTipSeparatorItem : BaseToolTipItem
    {
    }
}
