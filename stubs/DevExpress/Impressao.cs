// STAND-IN for DevExpress printing (XtraPrinting, not served by any registry), on System.Drawing
// and System.Windows.Forms: a printing system whose component link lays a grid out in pages (the
// main view's visible columns, its rows as the view shows them, column headers on every page; with
// OptionsPrint.PrintDetails, an open row's detail list under it, every row's with ExpandAllDetails), or
// prints a chart's bitmap on a page (stretched over the printable area when the chart's
// OptionsPrint.SizeMode is Stretch), with the page-info bricks the caller draws in its area events;
// a preview window that draws those pages; and PDF export, written here (PDF's standard fonts in
// WinAnsi, uncompressed; images as RGB, deflated). A composite link puts several links one after
// the other in one document (detail-area texts, grids and charts). Paper, orientation and margins
// are plain properties. Only the members the project calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO.Compression;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Printing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting.Control;

namespace DevExpress.XtraPrinting
{
    public enum PageInfo { None, DateTime, NumberOfTotal }

    public enum BorderSide { None }

    public enum BrickAlignment { Near, Center, Far }

    public enum BrickModifier { MarginalHeader, MarginalFooter, InnerPageHeader }

    public delegate void CreateAreaEventHandler(object sender, CreateAreaEventArgs e);

    public class CreateAreaEventArgs : EventArgs
    {
        public CreateAreaEventArgs(BrickGraphics graph)
        {
            Graph = graph;
        }

        public BrickGraphics Graph { get; }
    }

    /// <summary>
    /// Text that depends on the page it lands on: PageInfo.None prints the format as it is,
    /// DateTime formats the document's creation time, NumberOfTotal formats the page number and
    /// the page count ({0} and {1}).
    /// </summary>
    public class PageInfoBrick
    {
        internal PageInfo Info;
        internal string Formato;
        internal Color Cor;
        internal Color Fundo;
        internal Font Fonte;
        internal RectangleF Retangulo;
        internal BrickModifier Modificador;

        public BrickAlignment Alignment { get; set; }
        public BrickAlignment LineAlignment { get; set; }
        /// <summary>The brick widens to fit its text; its rectangle's width is the least it gets.</summary>
        public bool AutoWidth { get; set; }
        /// <summary>In the PDF the brick is a link to this address.</summary>
        public string Url { get; set; }
        public string Hint { get; set; }

        internal string Texto(int pagina, int total, DateTime criacao)
        {
            switch (Info)
            {
                case PageInfo.DateTime: return string.Format(CultureInfo.CurrentCulture, Formato ?? "{0}", criacao);
                case PageInfo.NumberOfTotal: return string.Format(CultureInfo.CurrentCulture, Formato ?? "{0} / {1}", pagina, total);
                default: return Formato ?? "";
            }
        }
    }

    /// <summary>Collects the bricks an area event draws, with the font, colour and band current at each call.</summary>
    public class BrickGraphics
    {
        internal readonly List<PageInfoBrick> Bricks = new List<PageInfoBrick>();
        internal readonly List<TextBrick> Textos = new List<TextBrick>();

        /// <summary>The printable width and height of a page, in page pixels.</summary>
        public SizeF ClientPageSize { get; internal set; }

        public void DrawBrick(TextBrick brick)
        {
            Textos.Add(brick);
        }

        public Font Font { get; set; } = new Font("Arial", 8);
        public Color BackColor { get; set; } = Color.Transparent;
        public BrickModifier Modifier { get; set; }

        public PageInfoBrick DrawPageInfo(PageInfo pageInfo, string format, Color foreColor, RectangleF rect, BorderSide sides)
        {
            PageInfoBrick brick = new PageInfoBrick
            {
                Info = pageInfo,
                Formato = format,
                Cor = foreColor,
                Fundo = BackColor,
                Fonte = Font,
                Retangulo = rect,
                Modificador = Modifier
            };
            Bricks.Add(brick);
            return brick;
        }
    }

    /// <summary>A text in a rectangle of a detail area (page pixels from the area's top-left).</summary>
    public class TextBrick
    {
        public string Text { get; set; } = "";
        public Font Font { get; set; } = new Font("Arial", 8);
        public RectangleF Rect { get; set; }
        public float BorderWidth { get; set; }
        public Color BackColor { get; set; } = Color.Transparent;
        public DevExpress.Utils.HorzAlignment HorzAlignment { get; set; }
    }

    /// <summary>A link of a composite document: itself or its component.</summary>
    public class LinkBase
    {
    }

    /// <summary>A link whose content is what its CreateDetailArea draws.</summary>
    public class Link : LinkBase
    {
        public event CreateAreaEventHandler CreateDetailArea;

        internal List<TextBrick> Detalhe(SizeF pagina)
        {
            BrickGraphics gr = new BrickGraphics { ClientPageSize = pagina };
            CreateDetailArea?.Invoke(this, new CreateAreaEventArgs(gr));
            return gr.Textos;
        }
    }

    /// <summary>Margins in hundredths of an inch.</summary>
    public class XtraPageSettings
    {
        public int LeftMargin { get; set; } = 100;
        public int RightMargin { get; set; } = 100;
        public int TopMargin { get; set; } = 100;
        public int BottomMargin { get; set; } = 100;
    }

    public class PrintingDocument
    {
        public int AutoFitToPagesWidth { get; set; }
    }

    public enum PdfJpegImageQuality { High }

    public class PdfExportOptions
    {
        public PdfJpegImageQuality ImageQuality { get; set; }
    }

    /// <summary>The document: its pages, as the last CreateDocument of a link on it laid them out.</summary>
    public class PrintingSystem : Component
    {
        public bool ContinuousPageNumbering { get; set; }
        public XtraPageSettings PageSettings { get; } = new XtraPageSettings();
        public PrintingDocument Document { get; } = new PrintingDocument();

        internal IList<PaginaImpressa> Paginas { get; private set; } = new List<PaginaImpressa>();

        internal event EventHandler DocumentoCriado;

        internal void CarregaPaginas(IList<PaginaImpressa> paginas)
        {
            Paginas = paginas;
            DocumentoCriado?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Writes the document's pages to a PDF file (the preview's "Exportar PDF" does the same).</summary>
        public void ExportToPdf(string filePath)
        {
            EscritorPdf.Grava(Paginas, filePath);
        }
    }

    /// <summary>
    /// Prints a component: for a grid, the main view's visible columns (by VisibleIndex, widths in
    /// proportion to the columns' Width across the page) and each row's display text, as many rows
    /// a page as fit between the page header and the bottom margin; for a chart, its bitmap on one
    /// page under the page header, at its own size (one pixel a page pixel) or, with
    /// OptionsPrint.SizeMode Stretch, over the rest of the printable area. CreateMarginalHeaderArea
    /// draws the bricks of the top and bottom margins and of the page header, repeated on every page.
    /// </summary>
    public class PrintableComponentLink : LinkBase
    {
        private readonly PrintingSystem aPs;

        /// <summary>A link for a composite document, whose printing system lays it out.</summary>
        public PrintableComponentLink() : this(new PrintingSystem())
        {
        }

        public PrintableComponentLink(PrintingSystem ps)
        {
            aPs = ps;
        }

        public IComponent Component { get; set; }
        public bool Landscape { get; set; }
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        /// <summary>Hundredths of an inch; used when PaperKind is Custom.</summary>
        public Size CustomPaperSize { get; set; }
        /// <summary>Hundredths of an inch.</summary>
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);

        public event CreateAreaEventHandler CreateMarginalHeaderArea;

        public void CreateDocument()
        {
            BrickGraphics gr = new BrickGraphics();
            CreateMarginalHeaderArea?.Invoke(this, new CreateAreaEventArgs(gr));
            aPs.CarregaPaginas(new MontadorPaginas(this, gr.Bricks).Monta());
        }

        /// <summary>Page size in hundredths of an inch, portrait.</summary>
        internal Size TamanhoPapel()
        {
            switch (PaperKind)
            {
                case PaperKind.Custom: return CustomPaperSize;
                case PaperKind.Letter: return new Size(850, 1100);
                case PaperKind.Legal: return new Size(850, 1400);
                case PaperKind.A3: return new Size(1169, 1654);
                case PaperKind.A5: return new Size(583, 827);
                default: return new Size(827, 1169);
            }
        }
    }

    /// <summary>One laid-out page: its size and what is printed on it, in pixels at 96 dpi.</summary>
    internal class PaginaImpressa
    {
        public SizeF Tamanho;
        public readonly List<ItemImpresso> Itens = new List<ItemImpresso>();
    }

    /// <summary>A text in a box: its background, optional border and link; or an image filling the box.</summary>
    internal class ItemImpresso
    {
        public RectangleF Area;
        public Bitmap Imagem;
        public string Texto = "";
        public Font Fonte;
        public Color Cor = Color.Black;
        public Color Fundo = Color.Transparent;
        public BrickAlignment Horizontal;
        public BrickAlignment Vertical;
        public bool Borda;
        public string Url;

        /// <summary>Top-left corner of the text inside the box, as both the preview and the PDF place it.</summary>
        public PointF Origem()
        {
            SizeF tamanho = Medidor.Mede(Texto, Fonte);
            float x = Area.X + 2, y = Area.Y;
            if (Horizontal == BrickAlignment.Center) x = Area.X + (Area.Width - tamanho.Width) / 2;
            else if (Horizontal == BrickAlignment.Far) x = Area.Right - 2 - tamanho.Width;
            if (Vertical == BrickAlignment.Center) y = Area.Y + (Area.Height - tamanho.Height) / 2;
            else if (Vertical == BrickAlignment.Far) y = Area.Bottom - tamanho.Height;
            return new PointF(x, y);
        }
    }

    /// <summary>Text sizes in pixels at 96 dpi, the unit of the pages.</summary>
    internal static class Medidor
    {
        private static readonly Graphics aGraphics = Graphics.FromImage(new Bitmap(1, 1));

        static Medidor()
        {
            aGraphics.PageUnit = GraphicsUnit.Pixel;
        }

        public static SizeF Mede(string texto, Font fonte)
        {
            float largura = string.IsNullOrEmpty(texto) ? 0 : aGraphics.MeasureString(texto, fonte, PointF.Empty, StringFormat.GenericTypographic).Width;
            return new SizeF(largura, fonte.GetHeight(96f));
        }

        /// <summary>The text, cut with "..." where it is wider than the room it has.</summary>
        public static string Encaixa(string texto, Font fonte, float largura)
        {
            if (Mede(texto, fonte).Width <= largura)
                return texto;
            for (int n = texto.Length - 1; n > 0; n--)
                if (Mede(texto.Substring(0, n) + "...", fonte).Width <= largura)
                    return texto.Substring(0, n) + "...";
            return "";
        }
    }

    internal class MontadorPaginas
    {
        private static readonly Font FonteGrade = new Font("Arial", 8);
        private static readonly Font FonteCabecalhoGrade = new Font("Arial", 8, FontStyle.Bold);
        private readonly PrintableComponentLink aLink;
        private readonly List<PageInfoBrick> aBricks;
        private readonly DateTime aCriacao = DateTime.Now;

        public MontadorPaginas(PrintableComponentLink link, List<PageInfoBrick> bricks)
        {
            aLink = link;
            aBricks = bricks;
        }

        private static float Px(int centesimosPolegada)
        {
            return centesimosPolegada * 0.96f;
        }

        public List<PaginaImpressa> Monta()
        {
            Size papel = aLink.TamanhoPapel();
            SizeF pagina = aLink.Landscape ? new SizeF(Px(papel.Height), Px(papel.Width)) : new SizeF(Px(papel.Width), Px(papel.Height));
            Margins m = aLink.Margins;
            RectangleF conteudo = RectangleF.FromLTRB(Px(m.Left), Px(m.Top), pagina.Width - Px(m.Right), pagina.Height - Px(m.Bottom));
            RectangleF cabecalho = RectangleF.FromLTRB(conteudo.Left, 0, conteudo.Right, conteudo.Top);
            RectangleF rodape = RectangleF.FromLTRB(conteudo.Left, conteudo.Bottom, conteudo.Right, pagina.Height);

            // The page header (InnerPageHeader bricks) opens the content area of every page.
            List<ItemImpresso> cabecalhoPagina = new List<ItemImpresso>();
            foreach (PageInfoBrick brick in aBricks.Where(b => b.Modificador == BrickModifier.InnerPageHeader))
            {
                ItemImpresso item = Item(brick, "");
                item.Area = new RectangleF(conteudo.Left + brick.Retangulo.X, conteudo.Top + brick.Retangulo.Y, item.Area.Width, item.Area.Height);
                cabecalhoPagina.Add(item);
            }
            float topoGrade = cabecalhoPagina.Count == 0 ? conteudo.Top : cabecalhoPagina.Max(i => i.Area.Bottom) + 6;

            List<PaginaImpressa> paginas = MontaComponente(pagina, conteudo, topoGrade, cabecalhoPagina, false);

            for (int n = 0; n < paginas.Count; n++)
                foreach (PageInfoBrick brick in aBricks)
                    if (brick.Modificador != BrickModifier.InnerPageHeader)
                        paginas[n].Itens.Add(NaMargem(Item(brick, brick.Texto(n + 1, paginas.Count, aCriacao)), brick, brick.Modificador == BrickModifier.MarginalHeader ? cabecalho : rodape));
            return paginas;
        }

        /// <summary>
        /// The link's component laid out from the height topo of its first page: a chart's bitmap
        /// (narrowed to the page's width when ajustaLargura and it is wider), or the grid's rows
        /// over as many pages as they need; each page opens with cabecalhoPagina.
        /// </summary>
        internal List<PaginaImpressa> MontaComponente(SizeF pagina, RectangleF conteudo, float topo, List<ItemImpresso> cabecalhoPagina, bool ajustaLargura)
        {
            float topoPagina = cabecalhoPagina.Count == 0 ? conteudo.Top : cabecalhoPagina.Max(i => i.Area.Bottom) + 6;
            List<PaginaImpressa> paginas = new List<PaginaImpressa>();
            if (aLink.Component is ChartControl grafico)
            {
                PaginaImpressa p = new PaginaImpressa { Tamanho = pagina };
                p.Itens.AddRange(cabecalhoPagina);
                Bitmap imagem = grafico.CopiaBitmap();
                RectangleF area = RectangleF.FromLTRB(conteudo.Left, topo, conteudo.Right, conteudo.Bottom);
                if (grafico.OptionsPrint.SizeMode != PrintSizeMode.Stretch)
                    area.Size = imagem.Size;
                if (ajustaLargura && area.Width > conteudo.Width)
                    area.Size = new SizeF(conteudo.Width, area.Height * conteudo.Width / area.Width);
                p.Itens.Add(new ItemImpresso { Area = area, Imagem = imagem });
                paginas.Add(p);
            }
            else
            {
                ColumnView vista = (aLink.Component as DevExpress.XtraGrid.GridControl)?.MainView as ColumnView;
                List<GridColumn> colunas = vista == null ? new List<GridColumn>()
                    : vista.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
                float[] larguras = Larguras(colunas, conteudo.Width);
                float alturaCabecalho = FonteCabecalhoGrade.GetHeight(96f) + 6, alturaLinha = FonteGrade.GetHeight(96f) + 6;
                List<LinhaImpressa> linhas = colunas.Count == 0 ? new List<LinhaImpressa>() : LinhasDaGrade(vista, colunas, larguras, conteudo);
                int linha = 0;
                do
                {
                    PaginaImpressa p = new PaginaImpressa { Tamanho = pagina };
                    p.Itens.AddRange(cabecalhoPagina);
                    float y = paginas.Count == 0 ? topo : topoPagina;
                    if (colunas.Count > 0)
                    {
                        Linha(p, colunas.Select(c => string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption).ToArray(), larguras, conteudo.Left, y, alturaCabecalho, FonteCabecalhoGrade, Color.Gainsboro);
                        y += alturaCabecalho;
                        // At least one row a page, so a page too short for any row still moves on.
                        for (int n = 0; linha < linhas.Count && (n == 0 || y + alturaLinha <= conteudo.Bottom); n++, linha++, y += alturaLinha)
                            Linha(p, linhas[linha].Textos, linhas[linha].Larguras, linhas[linha].X, y, alturaLinha, linhas[linha].Fonte, linhas[linha].Fundo);
                    }
                    paginas.Add(p);
                }
                while (linha < linhas.Count);
            }
            return paginas;
        }

        /// <summary>A printed line of a grid: a row, or a detail list's header or item.</summary>
        private class LinhaImpressa
        {
            public string[] Textos;
            public float[] Larguras;
            public float X;
            public Font Fonte = FonteGrade;
            public Color Fundo = Color.Transparent;
        }

        /// <summary>
        /// The view's rows, each one followed, with OptionsPrint.PrintDetails, by its detail list
        /// (the grid's first level, in its view's visible columns under their captions, indented)
        /// when the row is open or OptionsPrint.ExpandAllDetails is set.
        /// </summary>
        private static List<LinhaImpressa> LinhasDaGrade(ColumnView vista, List<GridColumn> colunas, float[] larguras, RectangleF conteudo)
        {
            DevExpress.XtraGrid.Views.Grid.GridView mestre = vista as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.GridLevelNode nivel = mestre != null && mestre.OptionsPrint.PrintDetails && mestre.GridControl.LevelTree.Nodes.Count > 0 ? mestre.GridControl.LevelTree.Nodes[0] : null;
            ColumnView detalhe = nivel?.LevelTemplate as ColumnView;
            List<GridColumn> colunasDetalhe = detalhe == null ? new List<GridColumn>() : detalhe.ColunasVisiveis();
            const float recuo = 20;
            float[] largurasDetalhe = Larguras(colunasDetalhe, conteudo.Width - recuo);
            List<LinhaImpressa> linhas = new List<LinhaImpressa>();
            for (int linha = 0; linha < vista.RowCount; linha++)
            {
                linhas.Add(new LinhaImpressa { Textos = colunas.Select(c => vista.GetRowCellDisplayText(linha, c) ?? "").ToArray(), Larguras = larguras, X = conteudo.Left });
                if (colunasDetalhe.Count == 0 || !(mestre.OptionsPrint.ExpandAllDetails || mestre.GetMasterRowExpanded(linha))
                    || !(ColumnView.LeValor(vista.GetRow(linha), nivel.RelationName) is System.Collections.IEnumerable itens) || !itens.Cast<object>().Any())
                    continue;
                linhas.Add(new LinhaImpressa { Textos = colunasDetalhe.Select(c => string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption).ToArray(), Larguras = largurasDetalhe, X = conteudo.Left + recuo, Fonte = FonteCabecalhoGrade, Fundo = Color.Gainsboro });
                foreach (object item in itens)
                    linhas.Add(new LinhaImpressa { Textos = colunasDetalhe.Select(c => c.TextoExibido(ColumnView.LeValor(item, c.FieldName))).ToArray(), Larguras = largurasDetalhe, X = conteudo.Left + recuo });
            }
            return linhas;
        }

        private ItemImpresso Item(PageInfoBrick brick, string texto)
        {
            if (brick.Info == PageInfo.None)
                texto = brick.Formato ?? "";
            SizeF tamanho = Medidor.Mede(texto, brick.Fonte);
            float largura = brick.AutoWidth ? Math.Max(brick.Retangulo.Width, tamanho.Width + 4) : brick.Retangulo.Width;
            return new ItemImpresso
            {
                Area = new RectangleF(brick.Retangulo.X, brick.Retangulo.Y, largura, Math.Max(brick.Retangulo.Height, tamanho.Height)),
                Texto = texto,
                Fonte = brick.Fonte,
                Cor = brick.Cor,
                Fundo = brick.Fundo,
                Horizontal = brick.Alignment,
                Vertical = brick.LineAlignment,
                Url = brick.Url
            };
        }

        /// <summary>A margin brick's place in its band: Alignment across it, LineAlignment down it.</summary>
        private static ItemImpresso NaMargem(ItemImpresso item, PageInfoBrick brick, RectangleF faixa)
        {
            float x = faixa.Left + brick.Retangulo.X, y = faixa.Top + brick.Retangulo.Y;
            if (brick.Alignment == BrickAlignment.Center) x = faixa.Left + (faixa.Width - item.Area.Width) / 2;
            else if (brick.Alignment == BrickAlignment.Far) x = faixa.Right - item.Area.Width;
            if (brick.LineAlignment == BrickAlignment.Center) y = faixa.Top + (faixa.Height - item.Area.Height) / 2;
            else if (brick.LineAlignment == BrickAlignment.Far) y = faixa.Bottom - item.Area.Height;
            item.Area = new RectangleF(x, y, item.Area.Width, item.Area.Height);
            return item;
        }

        private static float[] Larguras(List<GridColumn> colunas, float total)
        {
            float soma = colunas.Sum(c => (float)Math.Max(c.Width, 1));
            return colunas.Select(c => total * Math.Max(c.Width, 1) / soma).ToArray();
        }

        private static void Linha(PaginaImpressa pagina, string[] textos, float[] larguras, float x, float y, float altura, Font fonte, Color fundo)
        {
            for (int i = 0; i < textos.Length; x += larguras[i], i++)
                pagina.Itens.Add(new ItemImpresso
                {
                    Area = new RectangleF(x, y, larguras[i], altura),
                    Texto = Medidor.Encaixa(textos[i], fonte, larguras[i] - 4),
                    Fonte = fonte,
                    Fundo = fundo,
                    Vertical = BrickAlignment.Center,
                    Borda = true
                });
        }
    }

    /// <summary>Draws a page's items on a GDI+ surface in page pixels (the preview).</summary>
    internal static class DesenhistaPagina
    {
        public static void Desenha(Graphics g, PaginaImpressa pagina)
        {
            foreach (ItemImpresso item in pagina.Itens)
            {
                if (item.Fundo.A > 0)
                    using (Brush fundo = new SolidBrush(item.Fundo))
                        g.FillRectangle(fundo, item.Area);
                if (item.Imagem != null)
                    g.DrawImage(item.Imagem, item.Area);
                if (item.Borda)
                    g.DrawRectangle(Pens.Gray, item.Area.X, item.Area.Y, item.Area.Width, item.Area.Height);
                if (item.Texto.Length == 0)
                    continue;
                PointF origem = item.Origem();
                using (Brush cor = new SolidBrush(item.Cor))
                    g.DrawString(item.Texto, item.Fonte, cor, origem, StringFormat.GenericTypographic);
                if (item.Fonte.Underline)
                    using (Pen cor = new Pen(item.Cor))
                    {
                        float y = origem.Y + item.Fonte.GetHeight(96f) * 0.9f;
                        g.DrawLine(cor, origem.X, y, origem.X + Medidor.Mede(item.Texto, item.Fonte).Width, y);
                    }
            }
        }
    }

    /// <summary>
    /// A PDF 1.4 file of the pages: one content stream a page, uncompressed, with PDF's standard
    /// fonts (Helvetica, Times, Courier by the font's family) in WinAnsi; a brick with a Url gets a
    /// link annotation; an image is an RGB XObject, deflated and written in hex. One pixel of the
    /// page is 0.75 point.
    /// </summary>
    internal static class EscritorPdf
    {
        private static readonly string[] Fontes =
        {
            "Helvetica", "Helvetica-Bold", "Helvetica-Oblique", "Helvetica-BoldOblique",
            "Times-Roman", "Times-Bold", "Times-Italic", "Times-BoldItalic",
            "Courier", "Courier-Bold", "Courier-Oblique", "Courier-BoldOblique"
        };

        private static string N(float valor)
        {
            return valor.ToString("0.##", CultureInfo.InvariantCulture);
        }

        private static string Cor(Color c)
        {
            return N(c.R / 255f) + " " + N(c.G / 255f) + " " + N(c.B / 255f);
        }

        private static int Fonte(Font f)
        {
            string familia = f.FontFamily.Name;
            int tipo = familia.IndexOf("Courier", StringComparison.OrdinalIgnoreCase) >= 0 || familia.IndexOf("Mono", StringComparison.OrdinalIgnoreCase) >= 0 ? 2
                : familia.IndexOf("Times", StringComparison.OrdinalIgnoreCase) >= 0 || (familia.IndexOf("Serif", StringComparison.OrdinalIgnoreCase) >= 0 && familia.IndexOf("Sans", StringComparison.OrdinalIgnoreCase) < 0) ? 1 : 0;
            return tipo * 4 + (f.Bold ? 1 : 0) + (f.Italic ? 2 : 0);
        }

        /// <summary>A PDF literal string in WinAnsi; characters it lacks become '?'.</summary>
        private static string Literal(string texto)
        {
            const string especiais = "€\u0081‚ƒ„…†‡ˆ‰Š‹Œ\u008dŽ\u008f\u0090‘’“”•–—˜™š›œ\u009džŸ";
            StringBuilder s = new StringBuilder("(");
            foreach (char c in texto)
            {
                int b = c < 0x80 || (c >= 0xA0 && c <= 0xFF) ? c : especiais.IndexOf(c) >= 0 ? 0x80 + especiais.IndexOf(c) : '?';
                if (b == '(' || b == ')' || b == '\\') s.Append('\\').Append((char)b);
                else if (b < 0x20 || b >= 0x7F) s.Append('\\').Append(Convert.ToString(b, 8).PadLeft(3, '0'));
                else s.Append((char)b);
            }
            return s.Append(')').ToString();
        }

        private static string Conteudo(PaginaImpressa pagina, List<string> anotacoes, List<Bitmap> imagens)
        {
            float h = pagina.Tamanho.Height;
            StringBuilder s = new StringBuilder();
            foreach (ItemImpresso item in pagina.Itens)
            {
                RectangleF a = item.Area;
                string retangulo = N(a.X * 0.75f) + " " + N((h - a.Bottom) * 0.75f) + " " + N(a.Width * 0.75f) + " " + N(a.Height * 0.75f) + " re";
                if (item.Fundo.A > 0)
                    s.AppendLine(Cor(item.Fundo) + " rg " + retangulo + " f");
                if (item.Imagem != null)
                {
                    s.AppendLine("q " + N(a.Width * 0.75f) + " 0 0 " + N(a.Height * 0.75f) + " " + N(a.X * 0.75f) + " " + N((h - a.Bottom) * 0.75f) + " cm /Im" + imagens.Count + " Do Q");
                    imagens.Add(item.Imagem);
                }
                if (item.Borda)
                    s.AppendLine("0.5 0.5 0.5 RG 0.5 w " + retangulo + " S");
                if (item.Texto.Length == 0)
                    continue;
                PointF o = item.Origem();
                Font f = item.Fonte;
                float ascendente = f.SizeInPoints * 96f / 72f * f.FontFamily.GetCellAscent(f.Style) / f.FontFamily.GetEmHeight(f.Style);
                float baseX = o.X * 0.75f, baseY = (h - o.Y - ascendente) * 0.75f;
                s.AppendLine("BT /F" + Fonte(f) + " " + N(f.SizeInPoints) + " Tf " + Cor(item.Cor) + " rg " + N(baseX) + " " + N(baseY) + " Td " + Literal(item.Texto) + " Tj ET");
                float largura = Medidor.Mede(item.Texto, f).Width * 0.75f;
                if (f.Underline)
                    s.AppendLine(Cor(item.Cor) + " RG 0.5 w " + N(baseX) + " " + N(baseY - 1.5f) + " m " + N(baseX + largura) + " " + N(baseY - 1.5f) + " l S");
                if (!string.IsNullOrEmpty(item.Url))
                    anotacoes.Add("<< /Type /Annot /Subtype /Link /Border [0 0 0] /Rect [" + N(a.X * 0.75f) + " " + N((h - a.Bottom) * 0.75f) + " " + N(a.Right * 0.75f) + " " + N((h - a.Y) * 0.75f) + "] /A << /S /URI /URI " + Literal(item.Url) + " >> >>");
            }
            return s.ToString();
        }

        /// <summary>An image XObject: its RGB rows, top to bottom, in a zlib stream written as hex.</summary>
        private static string Imagem(Bitmap imagem)
        {
            int largura = imagem.Width, altura = imagem.Height;
            byte[] rgb = new byte[largura * altura * 3];
            using (Bitmap copia = new Bitmap(largura, altura, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(copia))
                {
                    g.Clear(Color.White);
                    g.DrawImage(imagem, 0, 0, largura, altura);
                }
                System.Drawing.Imaging.BitmapData dados = copia.LockBits(new Rectangle(0, 0, largura, altura), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                try
                {
                    byte[] linha = new byte[Math.Abs(dados.Stride)];
                    for (int y = 0; y < altura; y++)
                    {
                        System.Runtime.InteropServices.Marshal.Copy(dados.Scan0 + y * dados.Stride, linha, 0, linha.Length);
                        for (int x = 0; x < largura; x++)
                        {
                            // GDI+ keeps a pixel as blue, green, red.
                            rgb[(y * largura + x) * 3] = linha[x * 3 + 2];
                            rgb[(y * largura + x) * 3 + 1] = linha[x * 3 + 1];
                            rgb[(y * largura + x) * 3 + 2] = linha[x * 3];
                        }
                    }
                }
                finally
                {
                    copia.UnlockBits(dados);
                }
            }
            string hex = Zlib(rgb) + ">";
            return "<< /Type /XObject /Subtype /Image /Width " + largura + " /Height " + altura + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter [/ASCIIHexDecode /FlateDecode] /Length " + hex.Length + " >>\nstream\n" + hex + "\nendstream";
        }

        /// <summary>The bytes deflated in a zlib stream (header, deflate data, Adler-32), as hex digits.</summary>
        private static string Zlib(byte[] dados)
        {
            using (MemoryStream saida = new MemoryStream())
            {
                saida.WriteByte(0x78);
                saida.WriteByte(0x9C);
                using (DeflateStream deflate = new DeflateStream(saida, CompressionMode.Compress, true))
                    deflate.Write(dados, 0, dados.Length);
                uint a = 1, b = 0;
                foreach (byte d in dados)
                {
                    a = (a + d) % 65521;
                    b = (b + a) % 65521;
                }
                uint adler = (b << 16) | a;
                saida.WriteByte((byte)(adler >> 24));
                saida.WriteByte((byte)(adler >> 16));
                saida.WriteByte((byte)(adler >> 8));
                saida.WriteByte((byte)adler);
                StringBuilder hex = new StringBuilder();
                byte[] bytes = saida.ToArray();
                for (int i = 0; i < bytes.Length; i++)
                {
                    hex.Append(bytes[i].ToString("x2"));
                    if (i % 64 == 63)
                        hex.Append('\n');
                }
                return hex.ToString();
            }
        }

        public static void Grava(IList<PaginaImpressa> paginas, string caminho)
        {
            // Objects: 1 catalog, 2 page tree, 3..14 fonts, then a page and its content for each page.
            List<string> objetos = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null };
            foreach (string fonte in Fontes)
                objetos.Add("<< /Type /Font /Subtype /Type1 /BaseFont /" + fonte + " /Encoding /WinAnsiEncoding >>");
            string fontes = "/Font << " + string.Join(" ", Fontes.Select((f, i) => "/F" + i + " " + (3 + i) + " 0 R")) + " >>";
            List<int> kids = new List<int>();
            foreach (PaginaImpressa pagina in paginas)
            {
                List<string> anotacoes = new List<string>();
                List<Bitmap> imagens = new List<Bitmap>();
                string conteudo = Conteudo(pagina, anotacoes, imagens);
                int numero = objetos.Count + 1;
                kids.Add(numero);
                // The page's images follow its content: /Im0 is object numero + 2, and so on.
                string recursos = "<< " + fontes + (imagens.Count > 0 ? " /XObject << " + string.Join(" ", imagens.Select((im, i) => "/Im" + i + " " + (numero + 2 + i) + " 0 R")) + " >>" : "") + " >>";
                objetos.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + N(pagina.Tamanho.Width * 0.75f) + " " + N(pagina.Tamanho.Height * 0.75f) + "] /Resources " + recursos
                    + " /Contents " + (objetos.Count + 2) + " 0 R" + (anotacoes.Count > 0 ? " /Annots [" + string.Join(" ", anotacoes) + "]" : "") + " >>");
                objetos.Add("<< /Length " + conteudo.Length + " >>\nstream\n" + conteudo + "endstream");
                foreach (Bitmap imagem in imagens)
                    objetos.Add(Imagem(imagem));
            }
            objetos[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids.Select(k => k + " 0 R")) + "] /Count " + kids.Count + " >>";

            // Everything written is ASCII (WinAnsi bytes are escaped), so a character is a byte.
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> posicoes = new List<int>();
            for (int i = 0; i < objetos.Count; i++)
            {
                posicoes.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objetos[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objetos.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int posicao in posicoes)
                pdf.Append(posicao.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objetos.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllBytes(caminho, Encoding.ASCII.GetBytes(pdf.ToString()));
        }
    }
}

namespace DevExpress.XtraPrintingLinks
{
    using DevExpress.XtraPrinting;

    public class LinkCollection : System.Collections.ObjectModel.Collection<LinkBase>
    {
    }

    /// <summary>
    /// A document of several links, one after the other on portrait (or Landscape) A4 pages with
    /// the printing system's margins: a Link's detail area flows on the current page, a
    /// component's grid or chart (narrowed to the page's width) follows from where the page is,
    /// and the marginal header area repeats on every page.
    /// </summary>
    public class CompositeLink : IDisposable
    {
        public CompositeLink(PrintingSystem ps)
        {
            PrintingSystem = ps;
        }

        public PrintingSystem PrintingSystem { get; }
        public bool Landscape { get; set; }
        public LinkCollection Links { get; } = new LinkCollection();

        public event CreateAreaEventHandler CreateMarginalHeaderArea;

        private static float Px(int centesimosPolegada)
        {
            return centesimosPolegada * 0.96f;
        }

        public void CreateDocument()
        {
            XtraPageSettings m = PrintingSystem.PageSettings;
            SizeF pagina = Landscape ? new SizeF(Px(1169), Px(827)) : new SizeF(Px(827), Px(1169));
            RectangleF conteudo = RectangleF.FromLTRB(Px(m.LeftMargin), Px(m.TopMargin), pagina.Width - Px(m.RightMargin), pagina.Height - Px(m.BottomMargin));
            BrickGraphics margens = new BrickGraphics { ClientPageSize = conteudo.Size };
            CreateMarginalHeaderArea?.Invoke(this, new CreateAreaEventArgs(margens));

            List<PaginaImpressa> paginas = new List<PaginaImpressa> { new PaginaImpressa { Tamanho = pagina } };
            float y = conteudo.Top;
            foreach (LinkBase link in Links)
            {
                PaginaImpressa atual = paginas[paginas.Count - 1];
                if (link is Link)
                {
                    List<TextBrick> textos = ((Link)link).Detalhe(conteudo.Size);
                    float altura = textos.Count == 0 ? 0 : textos.Max(t => t.Rect.Bottom);
                    if (y + altura > conteudo.Bottom && y > conteudo.Top)
                    {
                        paginas.Add(atual = new PaginaImpressa { Tamanho = pagina });
                        y = conteudo.Top;
                    }
                    foreach (TextBrick texto in textos)
                        atual.Itens.Add(new ItemImpresso
                        {
                            Area = new RectangleF(conteudo.Left + texto.Rect.X, y + texto.Rect.Y, Math.Min(texto.Rect.Width, conteudo.Width - texto.Rect.X), texto.Rect.Height),
                            Texto = texto.Text,
                            Fonte = texto.Font,
                            Fundo = texto.BackColor,
                            Horizontal = texto.HorzAlignment == DevExpress.Utils.HorzAlignment.Center ? BrickAlignment.Center : texto.HorzAlignment == DevExpress.Utils.HorzAlignment.Far ? BrickAlignment.Far : BrickAlignment.Near,
                            Borda = texto.BorderWidth > 0
                        });
                    y += altura;
                }
                else if (link is PrintableComponentLink)
                {
                    List<PaginaImpressa> componente = new MontadorPaginas((PrintableComponentLink)link, new List<PageInfoBrick>()).MontaComponente(pagina, conteudo, y, new List<ItemImpresso>(), true);
                    atual.Itens.AddRange(componente[0].Itens);
                    paginas.AddRange(componente.Skip(1));
                    PaginaImpressa ultima = paginas[paginas.Count - 1];
                    y = ultima.Itens.Count == 0 ? conteudo.Top : ultima.Itens.Max(i => i.Area.Bottom) + 10;
                }
            }
            foreach (PaginaImpressa p in paginas)
                foreach (PageInfoBrick brick in margens.Bricks)
                    p.Itens.Add(new ItemImpresso { Area = new RectangleF(conteudo.Left + brick.Retangulo.X, brick.Retangulo.Y, brick.Retangulo.Width, brick.Retangulo.Height), Texto = brick.Formato ?? "", Fonte = brick.Fonte, Cor = brick.Cor });
            PrintingSystem.CarregaPaginas(paginas);
        }

        /// <summary>Writes the document (laid out now, when it was not yet) to a PDF file.</summary>
        public void ExportToPdf(string filePath, PdfExportOptions options)
        {
            if (PrintingSystem.Paginas.Count == 0 || Links.Count > 0)
                CreateDocument();
            PrintingSystem.ExportToPdf(filePath);
        }

        public void Dispose()
        {
        }
    }
}

namespace DevExpress.XtraPrinting.Control
{
    /// <summary>Shows a printing system's pages one under the other, as wide as the control.</summary>
    public class PrintControl : ScrollableControl
    {
        private const int Espaco = 16;
        private PrintingSystem aPs;

        public PrintControl()
        {
            DoubleBuffered = true;
            AutoScroll = true;
            BackColor = Color.DarkGray;
        }

        public PrintingSystem PrintingSystem
        {
            get { return aPs; }
            set
            {
                if (aPs != null)
                    aPs.DocumentoCriado -= PrintingSystem_DocumentoCriado;
                aPs = value;
                if (aPs != null)
                    aPs.DocumentoCriado += PrintingSystem_DocumentoCriado;
                Atualiza();
            }
        }

        private IList<PaginaImpressa> Paginas
        {
            get { return aPs == null ? new List<PaginaImpressa>() : aPs.Paginas; }
        }

        private void PrintingSystem_DocumentoCriado(object sender, EventArgs e)
        {
            Atualiza();
        }

        private float Escala
        {
            get
            {
                float largura = Paginas.Count == 0 ? 1 : Paginas.Max(p => p.Tamanho.Width);
                return Math.Max(0.1f, (ClientSize.Width - 2 * Espaco - SystemInformation.VerticalScrollBarWidth) / largura);
            }
        }

        private void Atualiza()
        {
            float escala = Escala;
            AutoScrollMinSize = new Size(0, (int)(Paginas.Sum(p => p.Tamanho.Height * escala + Espaco) + Espaco));
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Atualiza();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float escala = Escala, y = Espaco + AutoScrollPosition.Y;
            foreach (PaginaImpressa pagina in Paginas)
            {
                RectangleF folha = new RectangleF(Espaco, y, pagina.Tamanho.Width * escala, pagina.Tamanho.Height * escala);
                if (folha.IntersectsWith(e.ClipRectangle))
                {
                    e.Graphics.FillRectangle(Brushes.DimGray, folha.X + 3, folha.Y + 3, folha.Width, folha.Height);
                    e.Graphics.FillRectangle(Brushes.White, folha);
                    System.Drawing.Drawing2D.GraphicsState estado = e.Graphics.Save();
                    e.Graphics.TranslateTransform(folha.X, folha.Y);
                    e.Graphics.ScaleTransform(escala, escala);
                    e.Graphics.SetClip(new RectangleF(PointF.Empty, pagina.Tamanho));
                    DesenhistaPagina.Desenha(e.Graphics, pagina);
                    e.Graphics.Restore(estado);
                }
                y += folha.Height + Espaco;
            }
        }
    }
}

namespace DevExpress.XtraPrinting.Preview
{
    /// <summary>The preview window: the pages of PrintControl.PrintingSystem, and a button that exports them to PDF; Esc closes it.</summary>
    public class PrintPreviewRibbonFormEx : Form
    {
        private readonly ToolStripLabel aPaginas = new ToolStripLabel();

        public PrintPreviewRibbonFormEx()
        {
            Text = "Visualização da impressão";
            ClientSize = new Size(900, 680);
            StartPosition = FormStartPosition.CenterScreen;
            PrintControl = new PrintControl { Dock = DockStyle.Fill };
            ToolStrip barra = new ToolStrip();
            barra.Items.Add(new ToolStripButton("Exportar PDF...", null, ExportarPdf_Click) { Name = "btnExportarPdf" });
            barra.Items.Add(aPaginas);
            Controls.Add(PrintControl);
            Controls.Add(barra);
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        public PrintControl PrintControl { get; }

        protected override void OnShown(EventArgs e)
        {
            int paginas = PrintControl.PrintingSystem == null ? 0 : PrintControl.PrintingSystem.Paginas.Count;
            aPaginas.Text = paginas + (paginas == 1 ? " página" : " páginas");
            base.OnShown(e);
        }

        private void ExportarPdf_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialogo = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", DefaultExt = "pdf" })
                if (dialogo.ShowDialog(this) == DialogResult.OK)
                    PrintControl.PrintingSystem.ExportToPdf(dialogo.FileName);
        }
    }
}
