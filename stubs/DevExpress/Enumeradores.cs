// STAND-IN for the DevExpress WinForms controls (not served by any registry): the enums that the
// project's templates and columns name. Only the members the project uses.
namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public enum DefaultBoolean { True, False, Default }

    public enum VertAlignment { Default, Top, Center, Bottom }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.XtraCharts
{
    public enum NumericFormat { General, Scientific, Percent, Currency, FixedPoint, Number }

    public enum ScaleType { Qualitative, Numerical, DateTime, Auto }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
}

namespace DevExpress.XtraLayout.Utils
{
    public enum InsertLocation { After, Before }

    public enum LayoutType { Horizontal, Vertical }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupFooterShowMode { VisibleIfExpanded, VisibleAlways, Hidden }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>The part of the grid a point is on.</summary>
    public enum GridHitTest { None, Column, RowCell, Footer, FilterPanel, GridFilterButton }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
}
