/*
 * Checks that the framework's grid views turn an entity's property attributes into columns,
 * editors and a footer sum. Each on-screen test goes through NaTela, which builds a form holding a
 * grid and its main view in pt-BR, binds the posting template and passes the test the grid, the
 * view and the inner row and footer DataGridView controls found by name. Those tests bind a
 * BindingList of postings and read headers, formatted cells, focus and bound values back after
 * simulated clicks. The off-screen tests check that setting a template twice keeps one set of
 * columns and editors, that null empties them, and that banded views build a CNPJ column with or
 * without a check editor.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CYVIREN.Assistente.Cloud;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using DevExpress.Data;
using Xunit;
using AtributosdasPropriedades = CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades;
using TemplatesdasPropriedades = CYVIREN.FrameWork.Biblioteca.Templates.Templates.TemplatesdasPropriedades;
using Grade = CYVIREN.FrameWork.GridControl.GridControl;
using VisaoGrade = CYVIREN.FrameWork.GridControl.GridView;

namespace CYVIREN.Testes
{
    /// <summary>The grid views of the framework (CYVIREN.FrameWork.GridControl): columns built from an entity's attributes, on the DevExpress stand-in.</summary>
    [Collection("Tela")]
    public class GradeTestes
    {
        /// <summary>
        /// Shared by every test of the "Tela" collection; xUnit injects it through the constructor.
        /// </summary>
        private readonly TelaPrincipal tela;

        public GradeTestes(TelaPrincipal tela)
        {
            this.tela = tela;
        }

        /// <summary>A posting as a screen lists it: its attributes say how the grid shows each property.</summary>
        public class ENT_Lancamento
        {
            /// <summary>
            /// Visivel = false keeps this column out of the header list that
            /// GradeDoTemplateMostraTitulosFormatosLinhasESoma expects, even though its
            /// OrdemVisualizacao is 0.
            /// </summary>
            [AtributosdasPropriedades(NomePropriedade = "pCodigo", Campo = "Codigo", Tamanho = 40, Titulo = "Código", Visivel = false, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Inteiro)]
            public int pCodigo { get; set; }

            [AtributosdasPropriedades(NomePropriedade = "pDescricao", Campo = "Descricao", Tamanho = 160, Titulo = "Descrição", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Texto)]
            public string pDescricao { get; set; }

            /// <summary>
            /// DataAbreviada under pt-BR shows 5 March 2026 as "05/03/2026".
            /// </summary>
            [AtributosdasPropriedades(NomePropriedade = "pVencimento", Campo = "Vencimento", Tamanho = 90, Titulo = "Vencimento", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.DataAbreviada)]
            public DateTime pVencimento { get; set; }

            /// <summary>
            /// Shares OrdemVisualizacao 0 with the hidden pCodigo, so it becomes the first visible
            /// column; TipoSumarizacao Sum feeds the "Soma=" footer.
            /// </summary>
            [AtributosdasPropriedades(NomePropriedade = "pValor", Campo = "Valor", Tamanho = 110, Titulo = "Valor", Visivel = true, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Moeda)]
            [TemplatesdasPropriedades(TipoTemplate = TiposTemplate.Texto, ReadOnly = true, TipoSumarizacao = SummaryItemType.Sum)]
            public decimal pValor { get; set; }

            /// <summary>
            /// An editable check box: a click on this cell toggles the bound value.
            /// </summary>
            [AtributosdasPropriedades(NomePropriedade = "pPago", Campo = "Pago", Tamanho = 50, Titulo = "Pago", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.Logico)]
            [TemplatesdasPropriedades(TipoTemplate = TiposTemplate.CYVIREN_Grid_Checkbox, ReadOnly = false)]
            public bool pPago { get; set; }

            /// <summary>
            /// ReadOnly check editor: a click only moves the focus, and the value stays false.
            /// </summary>
            [AtributosdasPropriedades(NomePropriedade = "pConferido", Campo = "Conferido", Tamanho = 70, Titulo = "Conferido", Visivel = true, OrdemVisualizacao = 4, TipoCampo = TiposdeCampos.Logico)]
            [TemplatesdasPropriedades(TipoTemplate = TiposTemplate.CheckEdit, ReadOnly = true)]
            public bool pConferido { get; set; }
        }

        /// <summary>A supplier whose CNPJ has no template, so no editor of its own.</summary>
        public class ENT_Fornecedor
        {
            [AtributosdasPropriedades(NomePropriedade = "pRazao", Campo = "Razao", Tamanho = 160, Titulo = "Razão social", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Texto)]
            [TemplatesdasPropriedades(TipoTemplate = TiposTemplate.TextEdit)]
            public string pRazao { get; set; }

            /// <summary>
            /// Has no template, so the column must still be built without an editor of its own.
            /// </summary>
            [AtributosdasPropriedades(NomePropriedade = "pCnpj", Campo = "Cnpj", Tamanho = 120, Titulo = "CNPJ", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.CpfCnpj)]
            public string pCnpj { get; set; }
        }

        /// <summary>The same supplier, its CNPJ in a check editor, which is no text editor.</summary>
        public class ENT_FornecedorConferido
        {
            [AtributosdasPropriedades(NomePropriedade = "pRazao", Campo = "Razao", Tamanho = 160, Titulo = "Razão social", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Texto)]
            [TemplatesdasPropriedades(TipoTemplate = TiposTemplate.TextEdit)]
            public string pRazao { get; set; }

            /// <summary>
            /// A check editor on a string property: building the column must not expect a text
            /// editor here.
            /// </summary>
            [AtributosdasPropriedades(NomePropriedade = "pCnpj", Campo = "Cnpj", Tamanho = 120, Titulo = "CNPJ", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.CpfCnpj)]
            [TemplatesdasPropriedades(TipoTemplate = TiposTemplate.CheckEdit, ReadOnly = true)]
            public string pCnpj { get; set; }
        }

        private static BindingList<ENT_Lancamento> Lancamentos()
        {
            // A BindingList raises ListChanged on Add, which lets the grid pick up rows added
            // after binding. The second row leaves pPago and pConferido at false; the values sum
            // to 1234.5 + 100 = 1334.5.
            return new BindingList<ENT_Lancamento>
            {
                new ENT_Lancamento { pCodigo = 1, pDescricao = "Hospedagem", pVencimento = new DateTime(2026, 3, 5), pValor = 1234.5m, pPago = true },
                new ENT_Lancamento { pCodigo = 2, pDescricao = "Domínio", pVencimento = new DateTime(2026, 4, 10), pValor = 100m }
            };
        }

        /// <summary>Shows the grid on a form, as a screen does, in the culture of the product's users.</summary>
        private void NaTela(Action<Grade, VisaoGrade, DataGridView, DataGridView> teste)
        {
            tela.Executa(principal =>
            {
                // CurrentCulture is per thread, so the switch and its restore both run inside the
                // delegate, on the thread Executa uses.
                CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
                try
                {
                    // The using disposes the form when the test delegate returns, so each test
                    // starts with a fresh window.
                    using (Form form = new Form { Text = "Lançamentos", ClientSize = new Size(560, 220), StartPosition = FormStartPosition.Manual, Location = new Point(40, 40) })
                    {
                        Grade grade = new Grade { Dock = DockStyle.Fill };
                        // The "Soma=R$ …" footer text asserted in the first test is read with this
                        // flag set.
                        VisaoGrade visao = new VisaoGrade(grade) { UsaFormatacaoSumarizacao = true };
                        grade.MainView = visao;
                        form.Controls.Add(grade);
                        // Setting the template builds the columns from the attributes; DataSource
                        // is assigned later by each test.
                        visao.Template = new ENT_Lancamento();
                        form.Show();
                        // A form that never becomes visible fails here instead of letting the test
                        // read a hidden grid.
                        Assert.True(Apoio.Aguarda(() => form.Visible));
                        teste(grade, visao, (DataGridView)grade.Controls["linhas"], (DataGridView)grade.Controls["rodape"]);
                    }
                }
                finally
                {
                    // Restored in finally so a failing assertion does not leave pt-BR on the
                    // thread for later tests.
                    Thread.CurrentThread.CurrentCulture = cultura;
                }
            });
        }

        [Fact]
        public void GradeDoTemplateMostraTitulosFormatosLinhasESoma()
        {
            NaTela((grade, visao, linhas, rodape) =>
            {
                BindingList<ENT_Lancamento> lista = Lancamentos();
                grade.DataSource = lista;

                // Visible columns in OrdemVisualizacao order: Valor 0, Descrição 1, Vencimento 2,
                // Pago 3, Conferido 4.
                Assert.Equal(new[] { "Valor", "Descrição", "Vencimento", "Pago", "Conferido" }, linhas.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal(2, linhas.RowCount);
                // Moeda gets the pt-BR currency format, while check-box cells keep their bool
                // values rather than text.
                Assert.Equal(new object[] { "R$ 1.234,50", "Hospedagem", "05/03/2026", true, false }, linhas.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue));
                Assert.Equal("R$ 100,00", linhas.Rows[1].Cells[0].FormattedValue);
                Assert.True(rodape.Visible);
                // 1234.50 + 100.00 = 1334.50, with a dot between thousands and a comma before the
                // cents.
                Assert.Equal("Soma=R$ 1.334,50", rodape.Rows[0].Cells[0].FormattedValue);

                // A row added to the bound list shows at once, and the sum follows it.
                lista.Add(new ENT_Lancamento { pCodigo = 3, pDescricao = "Backup", pVencimento = new DateTime(2026, 5, 1), pValor = 65.5m });
                Assert.Equal(3, linhas.RowCount);
                Assert.Equal("Backup", linhas.Rows[2].Cells[1].FormattedValue);
                // 1334.50 + 65.50 = 1400.00, which shows the footer recalculating on the list's
                // change.
                Assert.Equal("Soma=R$ 1.400,00", rodape.Rows[0].Cells[0].FormattedValue);
            });
        }

        [Fact]
        public void MarcacaoAlternaNoCliqueSalvoSeOTemplateForSomenteLeitura()
        {
            NaTela((grade, visao, linhas, rodape) =>
            {
                BindingList<ENT_Lancamento> lista = Lancamentos();
                grade.DataSource = lista;
                int focos = 0;
                visao.FocusedRowChanged += (s, e) => focos++;
                // Binding a non-empty list focuses the first row.
                Assert.Equal(0, visao.FocusedRowHandle);

                // Column 3 (Pago) of row 1, as the next asserts on lista[1] show.
                Apoio.Clica(linhas, 3, 1);
                Assert.True(Apoio.Aguarda(() => lista[1].pPago), "the check box did not toggle the bound value");
                Assert.Same(lista[1], visao.GetFocusedRow());
                // The toggle and the focus move together raise FocusedRowChanged once.
                Assert.Equal(1, focos);

                // The template made Conferido read-only: a click focuses the row and changes nothing.
                Apoio.Clica(linhas, 4, 0);
                // The click on the read-only cell still moves the focus back to row 0.
                Assert.True(Apoio.Aguarda(() => visao.FocusedRowHandle == 0));
                Assert.False(lista[0].pConferido);
                Assert.Equal(false, linhas.Rows[0].Cells[4].FormattedValue);
                // Row 0 was created with pPago true, and the click on Conferido left it alone.
                Assert.True(lista[0].pPago);
            });
        }

        [Fact]
        public void TemplateDeNovoNaoDuplicaColunasNemEditoresENuloEsvazia()
        {
            Grade grade = new Grade();
            VisaoGrade visao = new VisaoGrade(grade);

            // Assigned twice on purpose: the second template must replace the first one's columns
            // and editors.
            visao.Template = new ENT_Cloud();
            visao.Template = new ENT_Cloud();

            // Seven properties have a Campo; two are visible, in their OrdemVisualizacao.
            Assert.Equal(7, visao.Columns.Count);
            // One repository item per column, so the second assignment added neither columns nor
            // editors.
            Assert.Equal(7, grade.RepositoryItems.Count);
            Assert.Equal(new[] { "Identificação", "Observação" }, ((DataGridView)grade.Controls["linhas"]).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));

            // Null removes every column and editor.
            visao.Template = null;
            Assert.Empty(visao.Columns);
            Assert.Empty(grade.RepositoryItems);
        }

        [Fact]
        public void GradesEmBandasMontamUmCnpjSemEditorDeTexto()
        {
            Grade grade = new Grade();
            // A second view on the same grid: the views are built from the template alone.
            CYVIREN.FrameWork.GridControl.AdvBandedGridView bandasAvancadas = new CYVIREN.FrameWork.GridControl.AdvBandedGridView(grade);
            bandasAvancadas.Template = new ENT_Fornecedor();
            Assert.Equal(new[] { "Razão social", "CNPJ" }, bandasAvancadas.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => c.Caption));

            // Replacing the template on the same view still yields two columns, and the CheckEdit
            // on a string does not stop the CNPJ column from being built.
            bandasAvancadas.Template = new ENT_FornecedorConferido();
            Assert.Equal(new[] { "Razão social", "CNPJ" }, bandasAvancadas.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => c.Caption));

            // The plain banded view must handle the same check-editor case as the advanced one.
            CYVIREN.FrameWork.GridControl.BandedGridView bandas = new CYVIREN.FrameWork.GridControl.BandedGridView(grade);
            bandas.Template = new ENT_FornecedorConferido();
            Assert.Equal(new[] { "Razão social", "CNPJ" }, bandas.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => c.Caption));
        }
    }
}
