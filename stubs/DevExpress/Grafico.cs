// STAND-IN for the DevExpress chart control (XtraCharts, not served by any registry), on
// System.Windows.Forms and GDI+: a chart that draws its bar, line and pie series (points from
// DataSource through ArgumentDataMember and ValueDataMembers, or from Points), its titles and
// legend, the panes of its XY diagram with the primary or a secondary Y axis of each series, and the
// point labels in their number format; it copies itself to a bitmap for printing (Impressao.cs).
// The other views, the 3D diagram and the annotations are only the types and plain properties the
// code names: they are not drawn. Only the members the project calls (CYVIREN.FrameWork.Grafico and the dashboard in
// CYVIREN.Assistente.Chamado's FRM_Chamados_Resumo).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts.Printing;

namespace DevExpress.XtraCharts.Printing
{
    /// <summary>How a printed chart fills the printable area: at its own size, or stretched over it.</summary>
    public enum PrintSizeMode { None, Stretch }
}

namespace DevExpress.XtraCharts
{
    /// <summary>The chart types the code names. ChangeView makes bar, line and pie views; the others are not drawn.</summary>
    public enum ViewType
    {
        Bar, StackedBar, FullStackedBar, SideBySideRangeBar, RangeBar, SideBySideGantt, Gantt,
        Point, Bubble, Line, StepLine, Spline, Area, SplineArea, StackedArea, StackedSplineArea,
        FullStackedArea, FullStackedSplineArea, Stock, CandleStick, Pie, Doughnut, PolarPoint,
        PolarLine, PolarArea, RadarPoint, RadarLine, RadarArea, Pie3D, Doughnut3D, Bar3D,
        StackedBar3D, FullStackedBar3D, ManhattanBar, Line3D, StepLine3D, Area3D, StackedArea3D,
        FullStackedArea3D, Spline3D, SplineArea3D, StackedSplineArea3D, FullStackedSplineArea3D
    }

    /// <summary>The legend stands at the right of the diagram, at its top.</summary>
    public enum LegendAlignmentHorizontal { RightOutside }

    public enum LegendAlignmentVertical { TopOutside, Top }

    /// <summary>Titles are drawn above the diagram, one under the other, whatever their dock.</summary>
    public enum ChartTitleDockStyle { Top, None }

    /// <summary>What a point's label (or legend entry) shows.</summary>
    public enum PointView { Values, Argument, ArgumentAndValues }

    public enum DateTimeFormat { ShortDate, MonthAndYear, QuarterAndYear, Custom }

    public enum DateTimeMeasurementUnit { Day, Week, Month, Quarter, Year }

    public enum ResolveOverlappingMode { Default }

    public enum RotationType { UseMouseAdvanced }

    /// <summary>Panes are stacked top to bottom: the default pane first, then Panes in order.</summary>
    public enum PaneLayoutDirection { Vertical }

    /// <summary>Near: the axis is at the left of its pane; Far: at the right.</summary>
    public enum AxisAlignment { Near, Far }

    /// <summary>Bars are filled with their colour in either mode.</summary>
    public enum FillMode { Empty, Solid }

    /// <summary>All: every slice is drawn a little away from the centre.</summary>
    public enum PieExplodeMode { None, All }

    #region O gráfico

    /// <summary>
    /// The chart: draws Titles, the Legend and its Series (pies when the first series is a pie,
    /// otherwise the bar and line series in the panes of an XYDiagram), on screen and in
    /// CopiaBitmap for printing.
    /// </summary>
    public class ChartControl : Control, ISupportInitialize
    {
        private Diagram aDiagram;

        public ChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Series = new SeriesCollection(this);
            Titles = new ChartTitleCollection(this);
        }

        protected override Size DefaultSize
        {
            get { return new Size(300, 200); }
        }

        public SeriesCollection Series { get; }

        /// <summary>The series as the designer writes them: setting it replaces Series.</summary>
        public Series[] SeriesSerializable
        {
            get { return Series.ToArray(); }
            set
            {
                Series.Clear();
                if (value != null)
                    Series.AddRange(value);
            }
        }

        /// <summary>Settings for series made from a chart-level data source; kept, not used.</summary>
        public SeriesBase SeriesTemplate { get; } = new SeriesBase();

        public ChartTitleCollection Titles { get; }

        public Legend Legend { get; } = new Legend();

        public ChartOptionsPrint OptionsPrint { get; } = new ChartOptionsPrint();

        /// <summary>Kept, not drawn.</summary>
        public AnnotationRepository AnnotationRepository { get; } = new AnnotationRepository();

        /// <summary>The chart's annotations: those of its repository.</summary>
        public AnnotationRepository Annotations
        {
            get { return AnnotationRepository; }
        }

        /// <summary>
        /// The XY diagram of the bar and line series (made when first asked for, or the one set);
        /// null while there are no series and none was set, and for a pie chart.
        /// </summary>
        public Diagram Diagram
        {
            get
            {
                if (Series.Count > 0 && Series[0].View is PieSeriesView)
                    return null;
                if (aDiagram == null && Series.Count > 0)
                    aDiagram = new XYDiagram();
                return aDiagram;
            }
            set
            {
                aDiagram = value;
                Invalidate();
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DesenhistaGrafico.Desenha(this, e.Graphics, ClientRectangle);
        }

        /// <summary>The chart drawn on a bitmap of its size (or of its default size, before it has one).</summary>
        internal Bitmap CopiaBitmap()
        {
            Size tamanho = Width > 0 && Height > 0 ? Size : DefaultSize;
            Bitmap imagem = new Bitmap(tamanho.Width, tamanho.Height);
            using (Graphics g = Graphics.FromImage(imagem))
                DesenhistaGrafico.Desenha(this, g, new Rectangle(Point.Empty, tamanho));
            return imagem;
        }
    }

    public class ChartOptionsPrint
    {
        public PrintSizeMode SizeMode { get; set; } = PrintSizeMode.None;
    }

    /// <summary>A collection that repaints its chart when it changes.</summary>
    public class ColecaoDoGrafico<T> : Collection<T>
    {
        private readonly Control aDono;

        internal ColecaoDoGrafico(Control dono)
        {
            aDono = dono;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            aDono?.Invalidate();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            aDono?.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            aDono?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            aDono?.Invalidate();
        }
    }

    public class SeriesCollection : ColecaoDoGrafico<Series>
    {
        internal SeriesCollection(Control dono) : base(dono) { }

        public void AddRange(Series[] series)
        {
            foreach (Series serie in series)
                Add(serie);
        }
    }

    public class ChartTitleCollection : ColecaoDoGrafico<ChartTitle>
    {
        internal ChartTitleCollection(Control dono) : base(dono) { }
    }

    /// <summary>A title: its text (lines split by "\r\n") in Font, aligned across the chart, Indent pixels in from the sides.</summary>
    public class ChartTitle
    {
        public string Text { get; set; } = "";
        public Font Font { get; set; } = new Font("Tahoma", 12f);
        public StringAlignment Alignment { get; set; } = StringAlignment.Center;
        public ChartTitleDockStyle Dock { get; set; } = ChartTitleDockStyle.Top;
        public bool Antialiasing { get; set; } = true;
        public int Indent { get; set; } = 5;
    }

    /// <summary>One entry a series (LegendText, or its Name), one a point for a pie (its LegendPointOptions).</summary>
    public class Legend
    {
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; } = LegendAlignmentHorizontal.RightOutside;
        public LegendAlignmentVertical AlignmentVertical { get; set; } = LegendAlignmentVertical.TopOutside;
    }

    #endregion

    #region Séries e pontos

    /// <summary>
    /// What a series is made of: its view (a side-by-side bar until ChangeView), where its points
    /// come from, its labels and how they write a point.
    /// </summary>
    public class SeriesBase
    {
        private SeriesViewBase aView = new SideBySideBarSeriesView();

        /// <summary>How a bound argument is read: Qualitative as text, DateTime as a date, Numerical as a number, Auto as it is.</summary>
        public ScaleType ArgumentScaleType { get; set; } = ScaleType.Auto;
        public ScaleType ValueScaleType { get; set; } = ScaleType.Numerical;
        public string ArgumentDataMember { get; set; } = "";
        public ValueDataMemberCollection ValueDataMembers { get; } = new ValueDataMemberCollection();
        public string LegendText { get; set; } = "";
        public SeriesLabelBase Label { get; set; } = new SeriesLabelBase();

        /// <summary>How the labels write a point; a pie's are PiePointOptions.</summary>
        public PointOptions PointOptions { get; private set; } = new PointOptions();

        /// <summary>How a pie's legend writes a point (its argument, unless set otherwise).</summary>
        public PointOptions LegendPointOptions { get; private set; } = new PointOptions();

        public SeriesViewBase View
        {
            get { return aView; }
            set
            {
                aView = value ?? new SideBySideBarSeriesView();
                AjustaOpcoes();
            }
        }

        /// <summary>A new view of that type: Bar (side by side), Line or Pie; the stand-in draws no other.</summary>
        public void ChangeView(ViewType viewType)
        {
            switch (viewType)
            {
                case ViewType.Bar:
                    View = new SideBySideBarSeriesView();
                    break;
                case ViewType.Line:
                    View = new LineSeriesView();
                    break;
                case ViewType.Pie:
                    View = new PieSeriesView();
                    break;
                default:
                    throw new NotSupportedException("The chart stand-in draws bar, line and pie series, not " + viewType + ".");
            }
        }

        /// <summary>A pie's point options are PiePointOptions; the number format and point view carry over.</summary>
        private void AjustaOpcoes()
        {
            bool pizza = aView is PieSeriesView;
            if (pizza != PointOptions is PiePointOptions)
            {
                PointOptions = PointOptions.Copia(pizza);
                LegendPointOptions = pizza ? new PiePointOptions { PointView = PointView.Argument } : new PointOptions();
            }
        }
    }

    public class ValueDataMemberCollection : Collection<string>
    {
        public void AddRange(string[] dataMembers)
        {
            foreach (string membro in dataMembers)
                Add(membro);
        }
    }

    /// <summary>
    /// A series. With a DataSource, Points are read from it whenever they are asked for: one point
    /// an item, the ArgumentDataMember property as argument (the item's index when there is none)
    /// and the ValueDataMembers properties as values; an item with an empty value is left out.
    /// </summary>
    public class Series : SeriesBase, ISupportInitialize
    {
        private readonly SeriesPointCollection aPontos = new SeriesPointCollection();

        public string Name { get; set; } = "";

        public object DataSource { get; set; }

        public SeriesPointCollection Points
        {
            get
            {
                if (DataSource != null)
                    aPontos.CarregaDe(this);
                return aPontos;
            }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class SeriesPointCollection : Collection<SeriesPoint>
    {
        public void AddRange(SeriesPoint[] points)
        {
            foreach (SeriesPoint ponto in points)
                Add(ponto);
        }

        internal void CarregaDe(Series serie)
        {
            Clear();
            object fonte = serie.DataSource is IListSource lista ? lista.GetList() : serie.DataSource;
            if (!(fonte is IEnumerable itens))
                return;
            int indice = 0;
            foreach (object item in itens)
            {
                object argumento = string.IsNullOrEmpty(serie.ArgumentDataMember) ? indice : Le(item, serie.ArgumentDataMember);
                indice++;
                object[] valores = serie.ValueDataMembers.Select(m => Le(item, m)).ToArray();
                if (argumento == null || valores.Any(v => v == null || v is DBNull))
                    continue;
                Add(new SeriesPoint(Argumento(argumento, serie.ArgumentScaleType), valores.Select(v => Convert.ToDouble(v, CultureInfo.CurrentCulture)).ToArray()));
            }
        }

        private static object Le(object item, string membro)
        {
            PropertyDescriptor propriedade = TypeDescriptor.GetProperties(item)[membro];
            if (propriedade == null)
                throw new ArgumentException("The data source has no member '" + membro + "'.");
            return propriedade.GetValue(item);
        }

        private static object Argumento(object valor, ScaleType escala)
        {
            switch (escala)
            {
                case ScaleType.Qualitative: return Convert.ToString(valor, CultureInfo.CurrentCulture);
                case ScaleType.DateTime: return Convert.ToDateTime(valor, CultureInfo.CurrentCulture);
                case ScaleType.Numerical: return Convert.ToDouble(valor, CultureInfo.CurrentCulture);
                default: return valor;
            }
        }
    }

    /// <summary>A point: its argument (a text, a date or a number) and its values.</summary>
    public class SeriesPoint
    {
        public SeriesPoint(object argument, params double[] values)
        {
            Argumento = argument;
            Values = values ?? new double[0];
        }

        internal object Argumento { get; }

        /// <summary>The argument as text: a date as a short date.</summary>
        public string Argument
        {
            get { return Argumento is DateTime data ? data.ToString("d", CultureInfo.CurrentCulture) : Convert.ToString(Argumento, CultureInfo.CurrentCulture) ?? ""; }
        }

        public DateTime DateTimeArgument
        {
            get { return Argumento is DateTime data ? data : DateTime.MinValue; }
        }

        /// <summary>The argument, when it is a number; NaN otherwise.</summary>
        public double NumericalArgument
        {
            get { return DesenhistaGrafico.Numerico(Argumento) ? Convert.ToDouble(Argumento, CultureInfo.InvariantCulture) : double.NaN; }
        }

        public double[] Values { get; }
    }

    #endregion

    #region Vistas, rótulos e formatos

    public abstract class SeriesViewBase : ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>Bars, in Color (a colour of the palette while it is empty).</summary>
    public class BarSeriesView : SeriesViewBase
    {
        public Color Color { get; set; } = Color.Empty;
        public FillStyle2D FillStyle { get; } = new FillStyle2D();
    }

    /// <summary>The bars of the series on the same argument stand side by side.</summary>
    public class SideBySideBarSeriesView : BarSeriesView
    {
    }

    /// <summary>A line through the points in argument order, in its Pane (the default pane while null), on its AxisY (the diagram's while null).</summary>
    public class LineSeriesView : SeriesViewBase
    {
        public XYDiagramPane Pane { get; set; }
        public AxisY AxisY { get; set; }
    }

    /// <summary>One slice a point with a positive value; SizeAsPercentage of the room it has.</summary>
    public class PieSeriesView : SeriesViewBase
    {
        public double SizeAsPercentage { get; set; } = 100;
        public PieExplodeMode ExplodeMode { get; set; } = PieExplodeMode.None;
    }

    /// <summary>Named by CYVIREN.FrameWork.Grafico's view checks; not made by ChangeView, not drawn.</summary>
    public class AreaSeriesView : SeriesViewBase
    {
    }

    /// <summary>Named by CYVIREN.FrameWork.Grafico's view checks; not made by ChangeView, not drawn.</summary>
    public class PointSeriesView : SeriesViewBase
    {
    }

    /// <summary>Named by CYVIREN.FrameWork.Grafico's view checks; not made by ChangeView, not drawn.</summary>
    public class Line3DSeriesView : SeriesViewBase
    {
    }

    /// <summary>Named by CYVIREN.FrameWork.Grafico's view checks; not made by ChangeView, not drawn.</summary>
    public class Area3DSeriesView : SeriesViewBase
    {
    }

    public class FillStyle2D
    {
        public FillMode FillMode { get; set; } = FillMode.Empty;
    }

    /// <summary>
    /// A series' point labels, drawn when Visible: over a bar or a line's point, or outside a pie's
    /// slice, LineLength pixels away, with a line to it when LineVisible.
    /// </summary>
    public class SeriesLabelBase : ISupportInitialize
    {
        public bool Visible { get; set; } = true;
        public bool LineVisible { get; set; }
        public int LineLength { get; set; } = 10;
        public int ResolveOverlappingMinIndent { get; set; }
        public ResolveOverlappingMode ResolveOverlappingMode { get; set; } = ResolveOverlappingMode.Default;

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class SideBySideBarSeriesLabel : SeriesLabelBase
    {
    }

    public class PointSeriesLabel : SeriesLabelBase
    {
    }

    /// <summary>How a label writes a point: its value through ValueNumericOptions, its argument, or both ("argument: value").</summary>
    public class PointOptions
    {
        public PointView PointView { get; set; } = PointView.Values;
        public NumericOptions ValueNumericOptions { get; } = new NumericOptions();

        internal PointOptions Copia(bool pizza)
        {
            PointOptions copia = pizza ? new PiePointOptions() : new PointOptions();
            copia.PointView = PointView;
            copia.ValueNumericOptions.Format = ValueNumericOptions.Format;
            copia.ValueNumericOptions.Precision = ValueNumericOptions.Precision;
            return copia;
        }

        /// <summary>The text for a point of a series whose values add up to total.</summary>
        internal string Texto(SeriesPoint ponto, double total)
        {
            double valor = ponto.Values.Length > 0 ? ponto.Values[0] : 0;
            string texto = this is PiePointOptions pizza && pizza.PercentOptions.ValueAsPercent
                ? NumericOptions.Formata(total == 0 ? 0 : valor / total, NumericFormat.Percent, ValueNumericOptions.Precision)
                : ValueNumericOptions.Formata(valor);
            switch (PointView)
            {
                case PointView.Argument: return ponto.Argument;
                case PointView.ArgumentAndValues: return ponto.Argument + ": " + texto;
                default: return texto;
            }
        }
    }

    /// <summary>A pie's labels show each value as its share of the total while ValueAsPercent.</summary>
    public class PiePointOptions : PointOptions
    {
        public PercentOptions PercentOptions { get; } = new PercentOptions();
    }

    public class PercentOptions
    {
        public bool ValueAsPercent { get; set; } = true;
    }

    /// <summary>
    /// A number as a label writes it, in the current culture: General as it is; Number, FixedPoint,
    /// Percent, Currency and Scientific with Precision decimals (a percent of 0.125 with precision
    /// 0 is 13%).
    /// </summary>
    public class NumericOptions
    {
        public NumericFormat Format { get; set; } = NumericFormat.General;
        public int Precision { get; set; } = 2;

        internal string Formata(double valor)
        {
            return Formata(valor, Format, Precision);
        }

        internal static string Formata(double valor, NumericFormat formato, int precisao)
        {
            string casas = Math.Max(0, precisao).ToString(CultureInfo.InvariantCulture);
            switch (formato)
            {
                case NumericFormat.Number: return valor.ToString("N" + casas, CultureInfo.CurrentCulture);
                case NumericFormat.FixedPoint: return valor.ToString("F" + casas, CultureInfo.CurrentCulture);
                case NumericFormat.Percent: return valor.ToString("P" + casas, CultureInfo.CurrentCulture);
                case NumericFormat.Currency: return valor.ToString("C" + casas, CultureInfo.CurrentCulture);
                case NumericFormat.Scientific: return valor.ToString("E" + casas, CultureInfo.CurrentCulture);
                default: return valor.ToString("G", CultureInfo.CurrentCulture);
            }
        }
    }

    #endregion

    #region Diagramas, painéis e eixos

    public abstract class Diagram
    {
    }

    /// <summary>
    /// The diagram of bar and line series: the default pane and Panes, each shown while Visible,
    /// stacked with heights in proportion to their Weight; the arguments along AxisX under the last
    /// pane; AxisY and SecondaryAxesY at the side of the panes whose series use them.
    /// </summary>
    public class XYDiagram : Diagram, ISupportInitialize
    {
        public AxisX AxisX { get; } = new AxisX();
        public AxisY AxisY { get; } = new AxisY();
        public XYDiagramPane DefaultPane { get; } = new XYDiagramPane();
        public XYDiagramPaneCollection Panes { get; } = new XYDiagramPaneCollection();
        public SecondaryAxisYCollection SecondaryAxesY { get; } = new SecondaryAxisYCollection();
        public PaneLayoutDirection PaneLayoutDirection { get; set; } = PaneLayoutDirection.Vertical;

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>Named by CYVIREN.FrameWork.Grafico for 3D views, which the stand-in does not make; its settings are plain properties.</summary>
    public class XYDiagram3D : Diagram
    {
        public RotationType RotationType { get; set; }
        public bool RuntimeRotation { get; set; }
        public AxisX3D AxisX { get; } = new AxisX3D();
    }

    public class XYDiagramPane : ISupportInitialize
    {
        public string Name { get; set; } = "";
        public int PaneID { get; set; } = -1;
        public bool Visible { get; set; } = true;
        public double Weight { get; set; } = 1;

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class XYDiagramPaneCollection : Collection<XYDiagramPane>
    {
        public void AddRange(XYDiagramPane[] panes)
        {
            foreach (XYDiagramPane painel in panes)
                Add(painel);
        }
    }

    public class SecondaryAxisYCollection : Collection<SecondaryAxisY>
    {
    }

    public abstract class Axis
    {
        public AxisRange Range { get; } = new AxisRange();
        public AxisLabel Label { get; } = new AxisLabel();
        public string VisibleInPanesSerializable { get; set; } = "";
    }

    /// <summary>
    /// The argument axis: one slot an argument (dates and numbers in order, texts as they come),
    /// dates written by DateTimeOptions, labels turned by Label.Angle degrees.
    /// </summary>
    public class AxisX : Axis
    {
        public double GridSpacing { get; set; } = 1;
        public Tickmarks Tickmarks { get; } = new Tickmarks();
        public DateTimeOptions DateTimeOptions { get; } = new DateTimeOptions();
        public DateTimeMeasurementUnit DateTimeMeasureUnit { get; set; } = DateTimeMeasurementUnit.Day;
    }

    public class AxisX3D : Axis
    {
        public double GridSpacing { get; set; } = 1;
        public DateTimeOptions DateTimeOptions { get; } = new DateTimeOptions();
        public DateTimeMeasurementUnit DateTimeMeasureUnit { get; set; } = DateTimeMeasurementUnit.Day;
    }

    /// <summary>A value axis: its range (from the values while Range.Auto), grid lines, title and side.</summary>
    public class AxisY : Axis
    {
        public GridLines GridLines { get; } = new GridLines { Visible = true };
        public AxisTitle Title { get; } = new AxisTitle();
        public AxisAlignment Alignment { get; set; } = AxisAlignment.Near;
    }

    /// <summary>A further value axis, at the right of its pane and without grid lines unless set.</summary>
    public class SecondaryAxisY : AxisY
    {
        public SecondaryAxisY(string name)
        {
            Nome = name;
            GridLines.Visible = false;
            Alignment = AxisAlignment.Far;
        }

        internal string Nome { get; }
    }

    /// <summary>While Auto, the range covers zero and the values, to round steps; otherwise MinValue to MaxValue.</summary>
    public class AxisRange
    {
        public bool Auto { get; set; } = true;
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public bool SideMarginsEnabled { get; set; }
        public ScrollingRange ScrollingRange { get; } = new ScrollingRange();
    }

    public class ScrollingRange
    {
        public bool SideMarginsEnabled { get; set; }
    }

    public class AxisLabel
    {
        public int Angle { get; set; }
        public bool Antialiasing { get; set; } = true;
    }

    public class Tickmarks
    {
        public bool MinorVisible { get; set; } = true;
    }

    public class GridLines
    {
        public bool Visible { get; set; }
    }

    public class AxisTitle
    {
        public string Text { get; set; } = "";
    }

    /// <summary>ShortDate "d"; MonthAndYear "MMMM yyyy"; QuarterAndYear "Q1 2026"; Custom FormatString.</summary>
    public class DateTimeOptions
    {
        public DateTimeFormat Format { get; set; } = DateTimeFormat.ShortDate;
        public string FormatString { get; set; } = "";

        internal string Formata(DateTime data)
        {
            switch (Format)
            {
                case DateTimeFormat.MonthAndYear: return data.ToString("MMMM yyyy", CultureInfo.CurrentCulture);
                case DateTimeFormat.QuarterAndYear: return "Q" + ((data.Month - 1) / 3 + 1) + " " + data.ToString("yyyy", CultureInfo.CurrentCulture);
                case DateTimeFormat.Custom: return data.ToString(string.IsNullOrEmpty(FormatString) ? "d" : FormatString, CultureInfo.CurrentCulture);
                default: return data.ToString("d", CultureInfo.CurrentCulture);
            }
        }
    }

    #endregion

    #region Anotações (guardadas, não desenhadas)

    public class AnnotationRepository : Collection<Annotation>
    {
    }

    public class Annotation
    {
        public AnnotationShapePosition ShapePosition { get; set; }
        public AnnotationAnchorPoint AnchorPoint { get; set; }
    }

    public abstract class AnnotationShapePosition
    {
    }

    public class RelativePosition : AnnotationShapePosition
    {
        public double ConnectorLength { get; set; }
        public double Angle { get; set; }
    }

    public abstract class AnnotationAnchorPoint
    {
    }

    public class SeriesPointAnchorPoint : AnnotationAnchorPoint
    {
        public SeriesPoint SeriesPoint { get; set; }
    }

    #endregion

    #region Desenho

    /// <summary>Draws a chart on a GDI+ surface: titles, legend, then pies or the XY diagram's panes.</summary>
    internal static class DesenhistaGrafico
    {
        private static readonly Color[] Paleta =
        {
            Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89),
            Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70),
            Color.FromArgb(44, 77, 117), Color.FromArgb(119, 44, 42), Color.FromArgb(95, 117, 48)
        };
        private static readonly Font FonteTexto = new Font("Tahoma", 8.25f);
        private static readonly Color CorTexto = Color.FromArgb(60, 60, 60);
        private const float Espaco = 8;

        internal static bool Numerico(object valor)
        {
            return valor is double || valor is float || valor is decimal || valor is int || valor is long || valor is short || valor is byte || valor is uint || valor is ulong || valor is ushort || valor is sbyte;
        }

        private static Color CorDaSerie(ChartControl grafico, Series serie)
        {
            Color cor = serie.View is BarSeriesView barras ? barras.Color : Color.Empty;
            return cor.IsEmpty ? Paleta[Math.Max(0, grafico.Series.IndexOf(serie)) % Paleta.Length] : cor;
        }

        public static void Desenha(ChartControl grafico, Graphics g, Rectangle area)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            using (Brush fundo = new SolidBrush(grafico.BackColor))
                g.FillRectangle(fundo, area);
            RectangleF resto = RectangleF.Inflate(area, -Espaco, -Espaco);
            resto = Titulos(grafico, g, resto);
            List<Series> series = grafico.Series.ToList();
            if (series.Count == 0 || resto.Width < 20 || resto.Height < 20)
                return;
            Dictionary<Series, List<SeriesPoint>> pontos = series.ToDictionary(s => s, s => s.Points.ToList());
            resto = Legenda(grafico, g, resto, series, pontos);
            if (series[0].View is PieSeriesView)
                Pizzas(g, resto, series.Where(s => s.View is PieSeriesView).ToList(), pontos);
            else if (grafico.Diagram is XYDiagram diagrama)
                XY(grafico, diagrama, g, resto, series.Where(s => s.View is BarSeriesView || s.View is LineSeriesView).ToList(), pontos);
        }

        private static RectangleF Titulos(ChartControl grafico, Graphics g, RectangleF resto)
        {
            foreach (ChartTitle titulo in grafico.Titles)
            {
                if (string.IsNullOrEmpty(titulo.Text))
                    continue;
                g.TextRenderingHint = titulo.Antialiasing ? TextRenderingHint.AntiAlias : TextRenderingHint.SingleBitPerPixelGridFit;
                float largura = Math.Max(10, resto.Width - 2 * titulo.Indent);
                SizeF tamanho = g.MeasureString(titulo.Text, titulo.Font, (int)largura);
                using (StringFormat formato = new StringFormat { Alignment = titulo.Alignment })
                using (Brush cor = new SolidBrush(CorTexto))
                    g.DrawString(titulo.Text, titulo.Font, cor, new RectangleF(resto.X + titulo.Indent, resto.Y, largura, tamanho.Height + 1), formato);
                resto = RectangleF.FromLTRB(resto.Left, resto.Top + tamanho.Height + 4, resto.Right, resto.Bottom);
            }
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            return resto;
        }

        private static RectangleF Legenda(ChartControl grafico, Graphics g, RectangleF resto, List<Series> series, Dictionary<Series, List<SeriesPoint>> pontos)
        {
            List<KeyValuePair<string, Color>> itens = new List<KeyValuePair<string, Color>>();
            foreach (Series serie in series)
            {
                if (serie.View is PieSeriesView)
                {
                    List<SeriesPoint> fatias = Fatias(pontos[serie]);
                    double total = fatias.Sum(p => p.Values[0]);
                    for (int i = 0; i < fatias.Count; i++)
                        itens.Add(new KeyValuePair<string, Color>(serie.LegendPointOptions.Texto(fatias[i], total), Paleta[i % Paleta.Length]));
                }
                else
                    itens.Add(new KeyValuePair<string, Color>(string.IsNullOrEmpty(serie.LegendText) ? serie.Name : serie.LegendText, CorDaSerie(grafico, serie)));
            }
            if (itens.Count == 0)
                return resto;
            // An entry of several lines (a name with line breaks) is as tall as its lines.
            float[] alturas = itens.Select(i => i.Key.Split('\n').Length * FonteTexto.GetHeight(g) + 4).ToArray();
            float largura = Math.Min(resto.Width / 2, itens.Max(i => g.MeasureString(i.Key, FonteTexto).Width) + 4 + 10 + 3 * 6);
            RectangleF caixa = new RectangleF(resto.Right - largura, resto.Top, largura, Math.Min(resto.Height, alturas.Sum() + 8));
            g.DrawRectangle(Pens.Gainsboro, caixa.X, caixa.Y, caixa.Width, caixa.Height);
            using (Brush texto = new SolidBrush(CorTexto))
            using (StringFormat formato = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
            {
                float y = caixa.Top + 4;
                for (int i = 0; i < itens.Count && y + alturas[i] <= caixa.Bottom + 1; y += alturas[i], i++)
                {
                    float linha = FonteTexto.GetHeight(g) + 4;
                    using (Brush marca = new SolidBrush(itens[i].Value))
                        g.FillRectangle(marca, caixa.Left + 6, y + (linha - 10) / 2, 10, 10);
                    g.DrawString(itens[i].Key, FonteTexto, texto, new RectangleF(caixa.Left + 22, y + 1, caixa.Width - 28, alturas[i]), formato);
                }
            }
            return RectangleF.FromLTRB(resto.Left, resto.Top, caixa.Left - Espaco, resto.Bottom);
        }

        #region Pizzas

        private static List<SeriesPoint> Fatias(List<SeriesPoint> pontos)
        {
            return pontos.Where(p => p.Values.Length > 0 && p.Values[0] > 0).ToList();
        }

        private static void Pizzas(Graphics g, RectangleF area, List<Series> pizzas, Dictionary<Series, List<SeriesPoint>> pontos)
        {
            float largura = area.Width / pizzas.Count;
            for (int i = 0; i < pizzas.Count; i++)
                Pizza(g, new RectangleF(area.X + i * largura, area.Y, largura, area.Height), pizzas[i], Fatias(pontos[pizzas[i]]));
        }

        private static void Pizza(Graphics g, RectangleF parte, Series serie, List<SeriesPoint> fatias)
        {
            double total = fatias.Sum(p => p.Values[0]);
            if (total <= 0)
                return;
            PieSeriesView vista = (PieSeriesView)serie.View;
            SeriesLabelBase rotulo = serie.Label;
            string[] textos = fatias.Select(p => serie.PointOptions.Texto(p, total)).ToArray();
            float margemX = 4, margemY = 4;
            if (rotulo.Visible)
            {
                margemX += textos.Max(t => g.MeasureString(t, FonteTexto).Width) + rotulo.LineLength + 4;
                margemY += FonteTexto.GetHeight(g) + rotulo.LineLength;
            }
            float diametro = Math.Max(10, Math.Min(parte.Width - 2 * margemX, parte.Height - 2 * margemY)) * (float)(vista.SizeAsPercentage / 100);
            float afastamento = vista.ExplodeMode == PieExplodeMode.All ? diametro * 0.05f : 0;
            float raio = diametro / 2 - afastamento;
            PointF centro = new PointF(parte.X + parte.Width / 2, parte.Y + parte.Height / 2);
            float inicio = -90;
            using (Brush texto = new SolidBrush(CorTexto))
            using (Pen linha = new Pen(Color.Gray))
                for (int i = 0; i < fatias.Count; i++)
                {
                    float angulo = (float)(360 * fatias[i].Values[0] / total);
                    double meio = (inicio + angulo / 2) * Math.PI / 180;
                    float cos = (float)Math.Cos(meio), sen = (float)Math.Sin(meio);
                    RectangleF circulo = new RectangleF(centro.X - raio + cos * afastamento, centro.Y - raio + sen * afastamento, 2 * raio, 2 * raio);
                    using (Brush cor = new SolidBrush(Paleta[i % Paleta.Length]))
                        g.FillPie(cor, circulo.X, circulo.Y, circulo.Width, circulo.Height, inicio, angulo);
                    g.DrawPie(Pens.White, circulo.X, circulo.Y, circulo.Width, circulo.Height, inicio, angulo);
                    if (rotulo.Visible)
                    {
                        float borda = raio + afastamento, fora = borda + rotulo.LineLength;
                        PointF ponto = new PointF(centro.X + cos * fora, centro.Y + sen * fora);
                        if (rotulo.LineVisible)
                            g.DrawLine(linha, centro.X + cos * borda, centro.Y + sen * borda, ponto.X, ponto.Y);
                        using (StringFormat formato = new StringFormat { Alignment = cos >= 0 ? StringAlignment.Near : StringAlignment.Far, LineAlignment = StringAlignment.Center })
                            g.DrawString(textos[i], FonteTexto, texto, new PointF(ponto.X + (cos >= 0 ? 2 : -2), ponto.Y), formato);
                    }
                    inicio += angulo;
                }
        }

        #endregion

        #region Diagrama XY

        /// <summary>A value axis as one pane shows it: its series there, its range and its width beside the pane.</summary>
        private class EixoNoPainel
        {
            public AxisY Eixo;
            public List<Series> Series = new List<Series>();
            public double Minimo, Maximo, Passo;
            public float Largura;

            public float Y(RectangleF area, double valor)
            {
                return area.Bottom - (float)((valor - Minimo) / (Maximo - Minimo)) * area.Height;
            }

            public IEnumerable<double> Marcas()
            {
                for (double v = Math.Ceiling(Minimo / Passo - 1e-9) * Passo; v <= Maximo + Passo * 1e-6; v += Passo)
                    yield return Math.Round(v, 10);
            }
        }

        private static double PassoRedondo(double intervalo)
        {
            double bruto = intervalo / 5;
            double grandeza = Math.Pow(10, Math.Floor(Math.Log10(bruto)));
            foreach (double m in new[] { 1, 2, 2.5, 5, 10 })
                if (m * grandeza >= bruto)
                    return m * grandeza;
            return 10 * grandeza;
        }

        private static void Faixa(EixoNoPainel eixo, IEnumerable<double> valores)
        {
            AxisRange faixa = eixo.Eixo.Range;
            if (!faixa.Auto && faixa.MinValue != null && faixa.MaxValue != null)
            {
                eixo.Minimo = Convert.ToDouble(faixa.MinValue, CultureInfo.InvariantCulture);
                eixo.Maximo = Convert.ToDouble(faixa.MaxValue, CultureInfo.InvariantCulture);
                if (eixo.Maximo <= eixo.Minimo)
                    eixo.Maximo = eixo.Minimo + 1;
                eixo.Passo = PassoRedondo(eixo.Maximo - eixo.Minimo);
                return;
            }
            List<double> lista = valores.Where(v => !double.IsNaN(v) && !double.IsInfinity(v)).ToList();
            double minimo = Math.Min(0, lista.Count == 0 ? 0 : lista.Min()), maximo = Math.Max(0, lista.Count == 0 ? 1 : lista.Max());
            if (maximo == minimo)
                maximo = minimo + 1;
            eixo.Passo = PassoRedondo(maximo - minimo);
            eixo.Minimo = Math.Floor(minimo / eixo.Passo) * eixo.Passo;
            eixo.Maximo = Math.Ceiling(maximo / eixo.Passo) * eixo.Passo;
        }

        private static string TextoMarca(double valor)
        {
            return valor.ToString("#,0.##", CultureInfo.CurrentCulture);
        }

        /// <summary>The arguments of all points, once each: dates and numbers in order, texts as they first come.</summary>
        private static List<object> Argumentos(IEnumerable<SeriesPoint> pontos)
        {
            List<object> argumentos = pontos.Select(p => p.Argumento).Where(a => a != null).Distinct().ToList();
            if (argumentos.Count > 0 && argumentos.All(a => a is DateTime))
                return argumentos.OrderBy(a => (DateTime)a).ToList();
            if (argumentos.Count > 0 && argumentos.All(Numerico))
                return argumentos.OrderBy(a => Convert.ToDouble(a, CultureInfo.InvariantCulture)).ToList();
            return argumentos;
        }

        private static void XY(ChartControl grafico, XYDiagram diagrama, Graphics g, RectangleF area, List<Series> series, Dictionary<Series, List<SeriesPoint>> pontos)
        {
            List<XYDiagramPane> paineis = new[] { diagrama.DefaultPane }.Concat(diagrama.Panes).Where(p => p != null && p.Visible).Distinct().ToList();
            if (paineis.Count == 0)
                return;

            // The series of each pane, and the value axes each pane uses, in the order first used.
            Dictionary<XYDiagramPane, List<EixoNoPainel>> eixos = paineis.ToDictionary(p => p, p => new List<EixoNoPainel>());
            foreach (Series serie in series)
            {
                LineSeriesView linha = serie.View as LineSeriesView;
                XYDiagramPane painel = linha?.Pane ?? diagrama.DefaultPane;
                if (!eixos.ContainsKey(painel))
                    continue;
                AxisY eixoY = linha?.AxisY ?? diagrama.AxisY;
                EixoNoPainel eixo = eixos[painel].FirstOrDefault(e => e.Eixo == eixoY);
                if (eixo == null)
                    eixos[painel].Add(eixo = new EixoNoPainel { Eixo = eixoY });
                eixo.Series.Add(serie);
            }
            List<Series> desenhadas = eixos.Values.SelectMany(l => l.SelectMany(e => e.Series)).ToList();
            float alturaTexto = FonteTexto.GetHeight(g);
            foreach (EixoNoPainel eixo in eixos.Values.SelectMany(l => l))
            {
                Faixa(eixo, eixo.Series.SelectMany(s => pontos[s].Where(p => p.Values.Length > 0).Select(p => p.Values[0])));
                eixo.Largura = eixo.Marcas().Select(v => g.MeasureString(TextoMarca(v), FonteTexto).Width).DefaultIfEmpty(0).Max() + 6
                    + (string.IsNullOrEmpty(eixo.Eixo.Title.Text) ? 0 : alturaTexto + 4);
            }
            float esquerda = eixos.Values.Select(l => l.Where(e => e.Eixo.Alignment == AxisAlignment.Near).Sum(e => e.Largura)).DefaultIfEmpty(0).Max();
            float direita = eixos.Values.Select(l => l.Where(e => e.Eixo.Alignment == AxisAlignment.Far).Sum(e => e.Largura)).DefaultIfEmpty(0).Max();

            // The arguments along the X axis, and the room their labels take under the last pane.
            List<object> argumentos = Argumentos(desenhadas.SelectMany(s => pontos[s]));
            Dictionary<object, int> vaga = new Dictionary<object, int>();
            for (int i = 0; i < argumentos.Count; i++)
                vaga[argumentos[i]] = i;
            string[] rotulosX = argumentos.Select(a => a is DateTime data ? diagrama.AxisX.DateTimeOptions.Formata(data) : Convert.ToString(a, CultureInfo.CurrentCulture)).ToArray();
            SizeF[] tamanhosX = rotulosX.Select(t => g.MeasureString(t, FonteTexto)).ToArray();
            double radianos = Math.Abs(diagrama.AxisX.Label.Angle) * Math.PI / 180;
            float alturaX = tamanhosX.Select(t => (float)(t.Width * Math.Sin(radianos) + t.Height * Math.Cos(radianos))).DefaultIfEmpty(alturaTexto).Max() + 6;

            RectangleF plano = RectangleF.FromLTRB(area.Left + esquerda, area.Top, area.Right - direita, area.Bottom - Math.Min(alturaX, area.Height / 2));
            if (plano.Width < 10 || plano.Height < 10)
                return;
            double pesoTotal = paineis.Sum(p => Math.Max(p.Weight, 0.01));
            float alturaUtil = plano.Height - Espaco * (paineis.Count - 1), y = plano.Top;
            RectangleF ultimo = plano;
            foreach (XYDiagramPane painel in paineis)
            {
                float altura = (float)(alturaUtil * Math.Max(painel.Weight, 0.01) / pesoTotal);
                ultimo = new RectangleF(plano.Left, y, plano.Width, altura);
                Painel(grafico, g, ultimo, eixos[painel], argumentos.Count, vaga, pontos);
                y += altura + Espaco;
            }

            // Argument labels under the last pane, every n-th one where they would overlap.
            if (argumentos.Count == 0)
                return;
            float larguraVaga = plano.Width / argumentos.Count;
            float ocupado = diagrama.AxisX.Label.Angle == 0 ? tamanhosX.Max(t => t.Width) + 4 : alturaTexto + 2;
            int salto = Math.Max(1, (int)Math.Ceiling(ocupado / larguraVaga));
            g.TextRenderingHint = diagrama.AxisX.Label.Antialiasing ? TextRenderingHint.AntiAlias : TextRenderingHint.SingleBitPerPixelGridFit;
            using (Brush texto = new SolidBrush(CorTexto))
                for (int i = 0; i < argumentos.Count; i += salto)
                {
                    float x = plano.Left + larguraVaga * (i + 0.5f);
                    g.DrawLine(Pens.DarkGray, x, ultimo.Bottom, x, ultimo.Bottom + 3);
                    GraphicsState estado = g.Save();
                    g.TranslateTransform(x, ultimo.Bottom + 4);
                    g.RotateTransform(diagrama.AxisX.Label.Angle);
                    StringAlignment alinhamento = diagrama.AxisX.Label.Angle == 0 ? StringAlignment.Center : diagrama.AxisX.Label.Angle < 0 ? StringAlignment.Far : StringAlignment.Near;
                    using (StringFormat formato = new StringFormat { Alignment = alinhamento, LineAlignment = diagrama.AxisX.Label.Angle == 0 ? StringAlignment.Near : StringAlignment.Center })
                        g.DrawString(rotulosX[i], FonteTexto, texto, PointF.Empty, formato);
                    g.Restore(estado);
                }
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
        }

        private static void Painel(ChartControl grafico, Graphics g, RectangleF painel, List<EixoNoPainel> eixos, int vagas, Dictionary<object, int> vaga, Dictionary<Series, List<SeriesPoint>> pontos)
        {
            float alturaTexto = FonteTexto.GetHeight(g);
            bool rotulos = eixos.Any(e => e.Series.Any(s => s.Label.Visible));
            // The values are drawn a label's height under the pane's top, so the top label fits.
            RectangleF valores = RectangleF.FromLTRB(painel.Left, painel.Top + (rotulos ? alturaTexto + 2 : 2), painel.Right, painel.Bottom);
            if (valores.Height < 4)
                return;

            // Grid lines and the value axes, Near ones leftwards from the pane, Far ones rightwards.
            float aEsquerda = painel.Left, aDireita = painel.Right;
            using (Pen grade = new Pen(Color.FromArgb(225, 225, 225)))
            using (Brush texto = new SolidBrush(CorTexto))
                foreach (EixoNoPainel eixo in eixos)
                {
                    bool perto = eixo.Eixo.Alignment == AxisAlignment.Near;
                    float borda = perto ? aEsquerda : aDireita;
                    using (StringFormat formato = new StringFormat { Alignment = perto ? StringAlignment.Far : StringAlignment.Near, LineAlignment = StringAlignment.Center })
                        foreach (double v in eixo.Marcas())
                        {
                            float yv = eixo.Y(valores, v);
                            if (eixo.Eixo.GridLines.Visible)
                                g.DrawLine(grade, painel.Left, yv, painel.Right, yv);
                            g.DrawString(TextoMarca(v), FonteTexto, texto, new PointF(perto ? borda - 4 : borda + 4, yv), formato);
                        }
                    if (!string.IsNullOrEmpty(eixo.Eixo.Title.Text))
                    {
                        GraphicsState estado = g.Save();
                        g.TranslateTransform(perto ? borda - eixo.Largura + alturaTexto / 2 : borda + eixo.Largura - alturaTexto / 2, valores.Top + valores.Height / 2);
                        g.RotateTransform(perto ? -90 : 90);
                        using (StringFormat centro = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                            g.DrawString(eixo.Eixo.Title.Text, FonteTexto, texto, PointF.Empty, centro);
                        g.Restore(estado);
                    }
                    if (perto)
                        aEsquerda -= eixo.Largura;
                    else
                        aDireita += eixo.Largura;
                }
            g.DrawRectangle(Pens.DarkGray, painel.X, painel.Y, painel.Width, painel.Height);
            if (vagas == 0)
                return;

            float larguraVaga = painel.Width / vagas;
            GraphicsState recorte = g.Save();
            g.SetClip(RectangleF.Inflate(painel, 0, 1), CombineMode.Intersect);
            List<Series> barras = eixos.SelectMany(e => e.Series).Where(s => s.View is BarSeriesView).ToList();
            using (Brush texto = new SolidBrush(CorTexto))
            using (StringFormat acima = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Far })
                foreach (EixoNoPainel eixo in eixos)
                {
                    float zero = eixo.Y(valores, Math.Min(Math.Max(0, eixo.Minimo), eixo.Maximo));
                    foreach (Series serie in eixo.Series)
                    {
                        Color cor = CorDaSerie(grafico, serie);
                        List<KeyValuePair<PointF, SeriesPoint>> posicoes = new List<KeyValuePair<PointF, SeriesPoint>>();
                        int k = barras.IndexOf(serie);
                        float larguraBarra = larguraVaga * 0.7f / Math.Max(1, barras.Count);
                        foreach (SeriesPoint ponto in pontos[serie].Where(p => p.Argumento != null && p.Values.Length > 0 && vaga.ContainsKey(p.Argumento)).OrderBy(p => vaga[p.Argumento]))
                        {
                            float yv = eixo.Y(valores, ponto.Values[0]);
                            if (k >= 0)
                            {
                                float x = painel.Left + larguraVaga * vaga[ponto.Argumento] + larguraVaga * 0.15f + k * larguraBarra;
                                using (Brush preenchimento = new SolidBrush(cor))
                                    g.FillRectangle(preenchimento, x, Math.Min(yv, zero), Math.Max(1, larguraBarra - 1), Math.Max(1, Math.Abs(zero - yv)));
                                posicoes.Add(new KeyValuePair<PointF, SeriesPoint>(new PointF(x + larguraBarra / 2, Math.Min(yv, zero)), ponto));
                            }
                            else
                                posicoes.Add(new KeyValuePair<PointF, SeriesPoint>(new PointF(painel.Left + larguraVaga * (vaga[ponto.Argumento] + 0.5f), yv), ponto));
                        }
                        if (k < 0)
                            using (Pen caneta = new Pen(cor, 2))
                            using (Brush marca = new SolidBrush(cor))
                            {
                                if (posicoes.Count > 1)
                                    g.DrawLines(caneta, posicoes.Select(p => p.Key).ToArray());
                                foreach (PointF p in posicoes.Select(p => p.Key))
                                    g.FillEllipse(marca, p.X - 3, p.Y - 3, 6, 6);
                            }
                        if (serie.Label.Visible)
                            foreach (KeyValuePair<PointF, SeriesPoint> p in posicoes)
                                g.DrawString(serie.PointOptions.Texto(p.Value, 0), FonteTexto, texto, new PointF(p.Key.X, p.Key.Y - 2), acima);
                    }
                }
            g.Restore(recorte);
        }

        #endregion
    }

    #endregion
}
