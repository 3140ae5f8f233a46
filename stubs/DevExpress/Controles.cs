// STAND-IN for the DevExpress WinForms controls (not served by any registry): the plain
// containers and buttons the screens place, on System.Windows.Forms.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>A panel with its caption (Text) on the border.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }

    public class SimpleButton : Button
    {
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class ButtonPressedEventArgs : EventArgs
    {
    }
}
