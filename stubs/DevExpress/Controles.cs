// STAND-IN for the DevExpress WinForms controls (not served by any registry): the plain
// containers, tabs and buttons the screens place, on System.Windows.Forms.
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
        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraTab
{
    /// <summary>Tabs: a TabControl whose selected page is SelectedTabPage.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class XtraTabPage : TabPage
    {
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class ButtonPressedEventArgs : EventArgs
    {
    }
}
