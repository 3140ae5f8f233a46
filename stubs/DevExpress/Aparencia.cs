// STAND-IN for the DevExpress WinForms controls (not served by any registry): formats and
// appearances, kept as plain properties.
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

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
    }

    public class AppearanceObject
    {
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }
}
