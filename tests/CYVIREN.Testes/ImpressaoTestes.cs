using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYVIREN.FrameWork.ImpressaoPadrao;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting.Preview;
using Xunit;

namespace CYVIREN.Testes
{
    /// <summary>The standard printout (CYVIREN.FrameWork.ImpressaoPadrao): a grid's rows under a title, parameters and page footer, in the preview and in a PDF.</summary>
    [Collection("Tela")]
    public class ImpressaoTestes
    {
        private readonly TelaPrincipal tela;

        public ImpressaoTestes(TelaPrincipal tela)
        {
            this.tela = tela;
        }

        public class Chamado
        {
            public int Numero { get; set; }
            public string Cliente { get; set; }
            public DateTime Abertura { get; set; }
        }

        /// <summary>The PDF's text, page by page, as poppler reads it.</summary>
        internal static string[] TextoPdf(string caminho)
        {
            // "-" sends the text to standard output. pdftotext ends each page with a form feed,
            // and the empty piece after the last one is dropped.
            ProcessStartInfo inicio = new ProcessStartInfo("pdftotext", "-layout \"" + caminho + "\" -") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process pdftotext = Process.Start(inicio))
                return pdftotext.StandardOutput.ReadToEnd().Split('\f').Where(p => p.Trim().Length > 0).ToArray();
        }

        [Fact]
        public void ImprimeGradeNaVisualizacaoENoPdf()
        {
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            bool paginaDesenhada = false;
            tela.Executa(principal =>
            {
                // The framework's grid and view (CYVIREN.FrameWork.GridControl), as the suite's screens build them.
                CYVIREN.FrameWork.GridControl.GridControl grid = new CYVIREN.FrameWork.GridControl.GridControl
                {
                    DataSource = Enumerable.Range(1, 70).Select(i => new Chamado { Numero = 1000 + i, Cliente = "Cliente " + i, Abertura = new DateTime(2025, 3, 1).AddDays(i) }).ToList()
                };
                CYVIREN.FrameWork.GridControl.GridView vista = new CYVIREN.FrameWork.GridControl.GridView(grid);
                vista.Columns.Add(new GridColumn { Caption = "Número", FieldName = "Numero", VisibleIndex = 0, Width = 60 });
                vista.Columns.Add(new GridColumn { Caption = "Cliente", FieldName = "Cliente", VisibleIndex = 1, Width = 200 });
                // This hidden column shares FieldName with Cliente and must not print.
                vista.Columns.Add(new GridColumn { Caption = "Oculta", FieldName = "Cliente", Visible = false });
                GridColumn abertura = new GridColumn { Caption = "Abertura", FieldName = "Abertura", VisibleIndex = 2, Width = 100 };
                abertura.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                // Row 1 opens on 1 March 2025 plus one day, which prints as "02/03/2025".
                abertura.DisplayFormat.FormatString = "dd/MM/yyyy";
                vista.Columns.Add(abertura);

                ImpressaoPadrao impressao = new ImpressaoPadrao { pTitulo = "RELATÓRIO DE CHAMADOS", pFonteTitulo = new Font("Times New Roman", 18, FontStyle.Underline), pURL = "Desenvolvido por CYVIREN Brasil", pPaisagem = true };
                impressao.CarregaParametros("Filtros", new[] { "Cliente:", "Situação:" }, new[] { "Todos", "Aberto" });

                // Imprimir shows the preview modally: the timer runs inside its loop.
                using (Timer relogio = new Timer { Interval = 100 })
                {
                    relogio.Tick += (s, e) =>
                    {
                        PrintPreviewRibbonFormEx previa = Application.OpenForms.OfType<PrintPreviewRibbonFormEx>().FirstOrDefault(f => f.Visible);
                        if (previa == null)
                            return;
                        relogio.Stop();
                        using (Bitmap imagem = new Bitmap(previa.PrintControl.Width, previa.PrintControl.Height))
                        {
                            previa.PrintControl.DrawToBitmap(imagem, new Rectangle(Point.Empty, imagem.Size));
                            // The first page, white on the control's grey, with dark text on it.
                            paginaDesenhada = imagem.GetPixel(40, 40).ToArgb() == Color.White.ToArgb()
                                && Enumerable.Range(0, imagem.Height).Any(y => Enumerable.Range(0, imagem.Width).Any(x => imagem.GetPixel(x, y).GetBrightness() < 0.3f));
                        }
                        previa.PrintControl.PrintingSystem.ExportToPdf(pdf);
                        previa.Close();
                    };
                    relogio.Start();
                    impressao.Imprimir(vista);
                }
                // Imprimir reports failures through pErro instead of throwing, so it must stay
                // empty.
                Assert.Equal("", impressao.pErro);
            });
            Assert.True(paginaDesenhada);

            string[] paginas = TextoPdf(pdf);
            Assert.True(paginas.Length > 1);
            for (int i = 0; i < paginas.Length; i++)
            {
                Assert.Contains("RELATÓRIO DE CHAMADOS", paginas[i]);
                // The footer numbers each page against the total, "Página 1 de n".
                Assert.Contains("Página " + (i + 1) + " de " + paginas.Length, paginas[i]);
                Assert.Contains("Desenvolvido por CYVIREN Brasil", paginas[i]);
                Assert.Contains("CLIENTE: TODOS", paginas[i]);
                Assert.Contains("Número", paginas[i]);
                Assert.DoesNotContain("Oculta", paginas[i]);
            }
            string todas = string.Join("\n", paginas);
            Assert.Contains("1001", paginas[0]);
            // The trailing space keeps "Cliente 10" to "Cliente 19" from matching.
            Assert.Contains("Cliente 1 ", paginas[0]);
            Assert.Contains("02/03/2025", paginas[0]);
            // Every row once, in order.
            Assert.Equal(Enumerable.Range(1, 70).Select(i => (1000 + i).ToString()), todas.Split('\n').Select(l => l.Trim().Split(' ')[0]).Where(n => n.Length == 4 && n.StartsWith("10")));
            Assert.Contains("Cliente 70 ", paginas.Last());
        }

        [Fact]
        public void ParametrosEValoresEmQuantidadesDiferentesSaoRecusados()
        {
            ImpressaoPadrao impressao = new ImpressaoPadrao();
            impressao.CarregaParametros("Filtros", new[] { "Cliente:" }, new[] { "Todos" });

            // Counts that differ throw, and the earlier title and parameters stay as they were.
            Exception erro = Assert.Throws<Exception>(() => impressao.CarregaParametros("Outros", new[] { "Cliente:", "Situação:" }, new[] { "Todos" }));
            Assert.Equal("A quantidade de parametros deve ser igual a de valores para ele!", erro.Message);
            Assert.Equal("Filtros", impressao.pTituloParametro);
            Assert.Equal(new[] { "Cliente:" }, impressao.pParametros);
        }
    }
}
