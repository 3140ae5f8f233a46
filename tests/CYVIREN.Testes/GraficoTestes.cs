using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Funcoes.Medida;
using CYVIREN.FrameWork.Biblioteca.Templates;
using CYVIREN.FrameWork.Grafico;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting.Preview;
using Xunit;
using AtributosdasPropriedades = CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades;
using TemplatesdoGrafico = CYVIREN.FrameWork.Biblioteca.Templates.Templates.TemplatesdoGrafico;
using Grafico = CYVIREN.FrameWork.Grafico.ChartControl;
using Timer = System.Windows.Forms.Timer;

namespace CYVIREN.Testes
{
    /// <summary>The framework's chart (CYVIREN.FrameWork.Grafico): series built from a template's attributes, analyses by period and printing, on the DevExpress stand-in.</summary>
    [Collection("Tela")]
    public class GraficoTestes
    {
        private readonly TelaPrincipal tela;

        public GraficoTestes(TelaPrincipal tela)
        {
            this.tela = tela;
        }

        /// <summary>Tickets by category, as the dashboard's templates describe them: the category is the argument, each count a series.</summary>
        public class TMP_Categoria
        {
            /// <summary>
            /// The AgrupadorInformacao property supplies each point's argument ("Rede", "E-mail").
            /// It does not become a series.
            /// </summary>
            [TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Qualitative, TipoTemplate = TipoDadoGrafico.AgrupadorInformacao)]
            [AtributosdasPropriedades(NomePropriedade = "pCategoria", Campo = "Categoria", Tamanho = 50, Titulo = "Categoria", Visivel = true, TipoCampo = TiposdeCampos.Texto)]
            public string pCategoria { get; set; }

            [TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Numerical, TipoTemplate = TipoDadoGrafico.ValoresVisualizar, FormatacaoNumerica = NumericFormat.Number, ResolveSobrePosicaoLabel = true)]
            [AtributosdasPropriedades(NomePropriedade = "pAbertos", Campo = "Abertos", Tamanho = 50, Titulo = "Abertos", Visivel = true, TipoCampo = TiposdeCampos.NumeroInteiro)]
            public int pAbertos { get; set; }

            [TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Numerical, TipoTemplate = TipoDadoGrafico.ValoresVisualizar, FormatacaoNumerica = NumericFormat.Percent, ResolveSobrePosicaoLabel = true)]
            [AtributosdasPropriedades(NomePropriedade = "pResolvidos", Campo = "Resolvidos", Tamanho = 50, Titulo = "Resolvidos", Visivel = true, TipoCampo = TiposdeCampos.Percentual)]
            public double pResolvidos { get; set; }

            /// <summary>
            /// This property has no TemplatesdoGrafico, so it makes no series. Only two series are
            /// expected.
            /// </summary>
            [AtributosdasPropriedades(NomePropriedade = "pResponsavel", Campo = "Responsavel", Tamanho = 80, Titulo = "Responsável", Visivel = true, TipoCampo = TiposdeCampos.Texto)]
            public string pResponsavel { get; set; }
        }

        /// <summary>A dated amount, as the analyses by period total them.</summary>
        public class ENT_Venda
        {
            public DateTime pData { get; set; }

            [TemplatesdoGrafico(DataMember = true, TipoEscala = ScaleType.Numerical, TipoTemplate = TipoDadoGrafico.VALUES, FormatacaoNumerica = NumericFormat.Currency, ResolveSobrePosicaoLabel = true)]
            [AtributosdasPropriedades(NomePropriedade = "pValor", Campo = "Valor", Tamanho = 50, Titulo = "Vendas", Visivel = true, TipoCampo = TiposdeCampos.ValorMonetario2CasasDecimais)]
            public decimal pValor { get; set; }
        }

        private static BindingList<TMP_Categoria> Categorias()
        {
            return new BindingList<TMP_Categoria>
            {
                new TMP_Categoria { pCategoria = "Rede", pAbertos = 10, pResolvidos = 0.125, pResponsavel = "Ana" },
                new TMP_Categoria { pCategoria = "E-mail", pAbertos = 20, pResolvidos = 0.5, pResponsavel = "Rui" }
            };
        }

        private static BindingList<TemplateGrafico> Template(ViewType tipo)
        {
            // "2026" is the suffix of each series name ("Abertos - 2026"). INTEIRO leaves the
            // values unscaled.
            return new BindingList<TemplateGrafico> { new TemplateGrafico(new TMP_Categoria(), Categorias(), tipo, PosicaoDivididaEm.INTEIRO, "2026") };
        }

        /// <summary>Shows a chart on a form, as a screen does, in the culture of the product's users.</summary>
        private void NaTela(Grafico grafico, Action teste)
        {
            tela.Executa(principal =>
            {
                CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
                try
                {
                    using (Form form = new Form { Text = "Gráfico", ClientSize = new Size(520, 320), StartPosition = FormStartPosition.Manual, Location = new Point(40, 40) })
                    {
                        grafico.Dock = DockStyle.Fill;
                        form.Controls.Add(grafico);
                        form.Show();
                        Apoio.Aguarda(() => form.Visible);
                        teste();
                    }
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = cultura;
                }
            });
        }

        /// <summary>The runs of columns that hold the colour, each as its first column and the most pixels of the colour one of its columns has.</summary>
        private static List<KeyValuePair<int, int>> Colunas(Bitmap imagem, Color cor)
        {
            List<KeyValuePair<int, int>> colunas = new List<KeyValuePair<int, int>>();
            int inicio = -1, altura = 0;
            // The loop runs one column past the width. That column counts as empty, so a run
            // touching the right edge is still closed and added.
            for (int x = 0; x <= imagem.Width; x++)
            {
                // Only exact ARGB matches count. Antialiased edge pixels of another shade are left
                // out.
                int n = x == imagem.Width ? 0 : Enumerable.Range(0, imagem.Height).Count(y => imagem.GetPixel(x, y).ToArgb() == cor.ToArgb());
                if (n > 0 && inicio < 0)
                    inicio = x;
                if (n > 0)
                    altura = Math.Max(altura, n);
                else if (inicio >= 0)
                {
                    // The key is the run's first column. The value is the largest count of
                    // matching pixels in any of its columns.
                    colunas.Add(new KeyValuePair<int, int>(inicio, altura));
                    inicio = -1;
                    altura = 0;
                }
            }
            return colunas;
        }

        [Fact]
        public void TemplateMostraUmaSeriePorPropriedadeDeValores()
        {
            Grafico grafico = new Grafico();
            NaTela(grafico, () =>
            {
                foreach (ViewType tipo in new[] { ViewType.Bar, ViewType.Line, ViewType.Pie })
                {
                    grafico.Template = Template(tipo);
                    // Series are named by Titulo, " - " and the template's last argument, one per
                    // ValoresVisualizar property.
                    Assert.Equal(new[] { "Abertos - 2026", "Resolvidos - 2026" }, grafico.Series.Select(s => s.Name));
                    Type vista = tipo == ViewType.Bar ? typeof(SideBySideBarSeriesView) : tipo == ViewType.Line ? typeof(LineSeriesView) : typeof(PieSeriesView);
                    Assert.All(grafico.Series, s => Assert.IsType(vista, s.View));
                    Assert.All(grafico.Series, s => Assert.Equal(new[] { "Rede", "E-mail" }, s.Points.Select(p => p.Argument)));
                    Assert.Equal(new[] { 10.0, 20.0 }, grafico.Series[0].Points.Select(p => p.Values[0]));
                    Assert.Equal(new[] { 0.125, 0.5 }, grafico.Series[1].Points.Select(p => p.Values[0]));
                    // A percent is labelled without decimals (13%).
                    Assert.Equal(NumericFormat.Percent, grafico.Series[1].PointOptions.ValueNumericOptions.Format);
                    Assert.Equal(0, grafico.Series[1].PointOptions.ValueNumericOptions.Precision);
                }

                // Bars in one colour, as the dashboard paints them: two bars, the second twice as tall.
                grafico.Template = Template(ViewType.Bar);
                ((BarSeriesView)grafico.Series[0].View).Color = Color.Green;
                using (Bitmap imagem = new Bitmap(grafico.Width, grafico.Height))
                {
                    grafico.DrawToBitmap(imagem, new Rectangle(Point.Empty, imagem.Size));
                    // Runs shorter than a bar are the legend's mark.
                    List<KeyValuePair<int, int>> barras = Colunas(imagem, Color.Green).Where(c => c.Value > 30).ToList();
                    Assert.Equal(2, barras.Count);
                    // The values 20 and 10 give a ratio of 2. The range allows for pixel rounding
                    // of the bar heights.
                    Assert.InRange(barras[1].Value / (double)barras[0].Value, 1.9, 2.1);
                }
            });
        }

        [Fact]
        public void AnaliseMensalSomaOsValoresDeCadaMes()
        {
            Grafico grafico = new Grafico { pAnalise = Analise.MES, pParametroAnalise = "2026" };
            NaTela(grafico, () =>
            {
                BindingList<ENT_Venda> vendas = new BindingList<ENT_Venda>
                {
                    new ENT_Venda { pData = new DateTime(2026, 1, 5), pValor = 10000 },
                    new ENT_Venda { pData = new DateTime(2026, 1, 31), pValor = 15500 },
                    new ENT_Venda { pData = new DateTime(2025, 1, 20), pValor = 1000 },
                    new ENT_Venda { pData = new DateTime(2026, 2, 3), pValor = 7000 },
                    new ENT_Venda { pData = new DateTime(2026, 3, 10), pValor = 3000 }
                };
                grafico.Template = new BindingList<TemplateGrafico> { new TemplateGrafico(new ENT_Venda(), vendas, ViewType.Bar, PosicaoDivididaEm.Mil) };

                // One point a month, dated by its first sale, in thousands.
                Series serie = Assert.Single(grafico.Series);
                // Each month is one point, dated by its first sale in list order. The January 2025
                // sale stays a separate point and is not dropped by pParametroAnalise "2026".
                Assert.Equal(new[] { new DateTime(2026, 1, 5), new DateTime(2025, 1, 20), new DateTime(2026, 2, 3), new DateTime(2026, 3, 10) }, serie.Points.Select(p => p.DateTimeArgument));
                // January 2026 is 10000 + 15500 = 25500. Divided into thousands that gives 25.5,
                // then 1000 → 1, 7000 → 7, 3000 → 3.
                Assert.Equal(new[] { 25.5, 1, 7, 3 }, serie.Points.Select(p => p.Values[0]));
                XYDiagram diagrama = Assert.IsType<XYDiagram>(grafico.Diagram);
                Assert.Equal(DateTimeFormat.MonthAndYear, diagrama.AxisX.DateTimeOptions.Format);
                Assert.Equal(DateTimeMeasurementUnit.Month, diagrama.AxisX.DateTimeMeasureUnit);
                Assert.Contains(grafico.Titles, t => t.Text.StartsWith("Análise ") && t.Text.EndsWith(" 2026"));
                // PosicaoDivididaEm.Mil adds this title.
                Assert.Contains(grafico.Titles, t => t.Text == "Valores em Mil");
            });
        }

        [Fact]
        public void ImprimirGraficoAbreAVisualizacao()
        {
            // A fresh name per run keeps runs from reading each other's PDF.
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            bool graficoNaPagina = false;
            Grafico grafico = new Grafico { pPaisagem = true };
            NaTela(grafico, () =>
            {
                grafico.Template = Template(ViewType.Bar);
                ((BarSeriesView)grafico.Series[0].View).Color = Color.Green;

                // ImprimirGrafico shows the preview modally: the timer runs inside its loop.
                using (Timer relogio = new Timer { Interval = 100 })
                {
                    relogio.Tick += (s, e) =>
                    {
                        PrintPreviewRibbonFormEx previa = Application.OpenForms.OfType<PrintPreviewRibbonFormEx>().FirstOrDefault(f => f.Visible);
                        if (previa == null)
                            return;
                        // Stopped first so the capture and export happen once.
                        relogio.Stop();
                        using (Bitmap imagem = new Bitmap(previa.PrintControl.Width, previa.PrintControl.Height))
                        {
                            previa.PrintControl.DrawToBitmap(imagem, new Rectangle(Point.Empty, imagem.Size));
                            graficoNaPagina = Colunas(imagem, Color.Green).Count(c => c.Value > 30) == 2;
                        }
                        // Exported before Close. Closing the preview is what lets ImprimirGrafico
                        // return.
                        previa.PrintControl.PrintingSystem.ExportToPdf(pdf);
                        previa.Close();
                    };
                    relogio.Start();
                    grafico.ImprimirGrafico();
                }
            });
            // The result is kept in a flag and asserted here, after the modal preview has closed,
            // rather than inside the timer handler.
            Assert.True(graficoNaPagina);

            // The PDF's one page holds the chart's bitmap, at the chart's size in pixels.
            ProcessStartInfo inicio = new ProcessStartInfo("pdfimages", "-list \"" + pdf + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process pdfimages = Process.Start(inicio))
            {
                string[] imagem = pdfimages.StandardOutput.ReadToEnd().Split('\n').Skip(2).Single(l => l.Trim().Length > 0).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(new[] { "1", "image", "520", "320", "rgb" }, new[] { imagem[0], imagem[2], imagem[3], imagem[4], imagem[5] });
            }
        }

        [Fact]
        public void AnaliseSemanalNaoJuntaOFimDoAnoAoAnoSeguinte()
        {
            BindingList<ENT_Venda> vendas = new BindingList<ENT_Venda>
            {
                new ENT_Venda { pData = new DateTime(2025, 12, 31), pValor = 5 },
                new ENT_Venda { pData = new DateTime(2026, 1, 1), pValor = 7 }
            };

            // These two dates fall in the same Monday-to-Sunday week but in different years. They
            // must stay two points, 5 and 7, not one point of 12.
            SeriesPoint[] pontos = new MedidorSemana().CriaPontosSerie(vendas, PosicaoDivididaEm.INTEIRO);

            Assert.Equal(new[] { 5.0, 7.0 }, pontos.Select(p => p.Values[0]));
        }
    }
}
