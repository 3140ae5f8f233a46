using System;
using System.Drawing;
using System.Drawing.Printing;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;

namespace CYVIREN.FrameWork.ImpressaoPadrao
{
    /// <summary>
    /// Impressão Padrão das telas do Investimentos
    /// </summary>
    public class ImpressaoPadrao
    {
        #region Variáveis Privadas

        //Componente de Impressão
        private PrintingSystem ps = new PrintingSystem();
        
        //Orientação da Impressão
        private bool aPaisagem = false;

        //Tipo de Papel a ser usado na Impressão
        private PaperKind aTipoPapel = PaperKind.A4;

        //Fonte utilizada em todas as informações da impressão
        private Font aFonteTitulo = new Font("Arial", 8);

        //Texto a ser impresso no rodapé, na esquerda
        private string aURL = "";

        //Fonte utilizada nas informações do rodapé
        private Font aFonteURL = new Font("Arial", 8, FontStyle.Underline);

        //Utiliza o Estilo de Impressão GridView
        private bool aUsaEstiloImpressao = false;

        //Erro de processamento
        private string aErro;

        //Tamanho de impressão a ser usado
        private System.Drawing.Size aTamanhoCustomizado;

        //Variável auxiliar
        private string aTitulo;

        //Parametros do Cabeçalho
        private string[] aParametros = null;
        /// <summary>
        /// Each entry pairs with the entry at the same index in aParametros; CarregaParametros
        /// rejects arrays of different lengths, but the property setters do not check.
        /// </summary>
        private string[] aValoresParametros = null;
        /// <summary>
        /// When null, the parameter block is printed without a heading line.
        /// </summary>
        private string aTituloParametro = null;

        //Margens da Impressão
        private MargensImpressao aMargemImpressao;
        #endregion

        #region Propriedades Públicas

        /// <summary>
        /// Replacing the component affects only documents built afterwards; both print methods read
        /// ps when they run.
        /// </summary>
        public PrintingSystem pComponenteImpressao
        {
            // Informa o ComponenteImpressao
            get { return ps; }

            // Carrega o Ambiente da Impressão
            set { ps = value; }
        }

        /// <summary>
        /// Empty after a successful MontaImpressao or Imprimir; otherwise holds only the exception
        /// message, because those methods catch every exception instead of rethrowing it.
        /// </summary>
        public string pErro
        {
            // Informa o erro
            get { return aErro; }

            // Carrega o erro de processamento
            set { aErro = value; }
        }

        public bool pPaisagem
        {
            // Informa a propriedade de impressão
            get { return aPaisagem; }

            // Carrega a propriedade de impressão
            set { aPaisagem = value; }
        }

        public PaperKind pTipoPapel
        {
            // Informa o tipo de papel utilizado
            get { return aTipoPapel; }

            // Carrega a propriedade de impressão
            set { aTipoPapel = value; }
        }

        /// <summary>
        /// Read only when pTipoPapel is PaperKind.Custom; for any other paper kind this value is
        /// ignored.
        /// </summary>
        public System.Drawing.Size pTamanhoCustomizado
        {
            // Informa o tipo de papel utilizado
            get { return aTamanhoCustomizado; }

            // Carrega a propriedade de impressão
            set { aTamanhoCustomizado = value; }
        }

        public string pTitulo
        {
            // Informa o título
            get { return aTitulo; }

            // Carrega o título
            set { aTitulo = value; }
        }

        public Font pFonteTitulo
        {
            // Informa a propriedade de impressão
            get { return aFonteTitulo; }

            // Carrega a propriedade de impressão
            set { aFonteTitulo = value; }
        }

        public string pURL
        {
            // Informa a propriedade de impressão
            get { return aURL; }

            // Carrega a propriedade de impressão
            set { aURL = value; }
        }

        public Font pFonteURL
        {
            // Informa a propriedade de impressão
            get { return aFonteURL; }

            // Carrega a propriedade de impressão
            set { aFonteURL = value; }
        }

        /// <summary>
        /// When null, the header has no parameter block. When set, pValoresParametros must be at
        /// least as long, or the header loop indexes past its end.
        /// </summary>
        public string[] pParametros
        {
            // Informa a propriedade de impressão
            get { return aParametros; }

            // Carrega a propriedade de impressão
            set { aParametros = value; }
        }

        public string[] pValoresParametros
        {
            // Informa a propriedade de impressão
            get { return aValoresParametros; }

            // Carrega a propriedade de impressão
            set { aValoresParametros = value; }
        }

        public string pTituloParametro
        {
            // Informa a propriedade de impressão
            get { return aTituloParametro; }

            // Carrega a propriedade de impressão
            set { aTituloParametro = value; }
        }

        public bool pUsaEstiloImpressao
        {
            // Informa a propriedade de impressão
            get { return aUsaEstiloImpressao; }

            // Carrega a propriedade de impressão
            set { aUsaEstiloImpressao = value; }
        }

        /// <summary>
        /// When null, the link keeps its own default margins; the defaults inside MargensImpressao
        /// apply only when an instance is assigned.
        /// </summary>
        public MargensImpressao pMargemImpressao
        {
            // Informa a propriedade de impressão
            get { return aMargemImpressao; }

            // Carrega a propriedade de impressão
            set { aMargemImpressao = value; }
        }

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Monta a impressão
        /// </summary>
        /// <param name="grid">Grid a ser impresso</param>
        public void MontaImpressao(DevExpress.XtraGrid.GridControl grid)
        {
            // Exceptions are caught here and copied to pErro, so callers must check pErro after
            // the call to detect failure.
            try
            {
                //Zera a variável de erro
                aErro = "";

                //Configura o GridView para imprimir com estilo ou não
                foreach (GridView colunas in grid.ViewCollection)
                {
                    // Every view in the grid gets the same setting, including detail views, so one
                    // option controls the whole printout.
                    colunas.OptionsPrint.UsePrintStyles = pUsaEstiloImpressao;
                }

                //Prepara a impressão
                using (PrintPreviewRibbonFormEx frm = new PrintPreviewRibbonFormEx())
                {
                    //Carrega a configuração de impressão
                    ps.ContinuousPageNumbering = true;
                    // The form is disposed when the using block ends, so this method builds the
                    // document in ps without showing it; the result is reached through
                    // pComponenteImpressao.
                    frm.PrintControl.PrintingSystem = ps;

                    //Cria o Componente que vai ser impresso
                    PrintableComponentLink link = new PrintableComponentLink(ps);

                    //Carrega o componente a ser anexado a impressão
                    link.Component = grid;

                    //Orientação do Papel
                    link.Landscape = pPaisagem;

                    //Tipo do papel
                    if (pTipoPapel == PaperKind.Custom)
                        link.CustomPaperSize = pTamanhoCustomizado;
                    // CustomPaperSize is set first because the custom size only takes effect when
                    // PaperKind is Custom.
                    link.PaperKind = pTipoPapel;

                    //Configura as margens da impressão, caso seja customizada.
                    if (pMargemImpressao != null)
                    {
                        // All four margins are replaced together; a partly filled MargensImpressao
                        // still overrides every side, using its default of 100 for any side not
                        // given.
                        link.Margins.Top = pMargemImpressao.pMargemSuperior;
                        link.Margins.Bottom = pMargemImpressao.pMargemInferior;
                        link.Margins.Right = pMargemImpressao.pMargemDireita;
                        link.Margins.Left = pMargemImpressao.pMargemEsquerda;
                    }

                    //Configura o Cabeçalho
                    link.CreateMarginalHeaderArea += new CreateAreaEventHandler(Link_CreateMarginalHeaderArea);

                    //Monta a impressão
                    link.CreateDocument();
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept; the exception type and stack trace are lost.
                aErro = ex.Message;
            }
        }

        /// <summary>
        /// Monta a impressão e abre a janela de visualização
        /// </summary>
        /// <param name="grid">Grid a ser impresso</param>
        public void Imprimir(DevExpress.XtraGrid.GridControl grid)
        {
            // Same build steps as MontaImpressao, followed by a modal preview; errors are reported
            // through pErro in the same way.
            try
            {
                //Zera a variável de erro
                aErro = "";

                //Configura o GridView para imprimir com estilo ou não
                foreach (GridView colunas in grid.ViewCollection)
                {
                    colunas.OptionsPrint.UsePrintStyles = pUsaEstiloImpressao;
                }

                //Prepara a impressão
                using (PrintPreviewRibbonFormEx frm = new PrintPreviewRibbonFormEx())
                {
                    //Carrega a configuração de impressão
                    ps.ContinuousPageNumbering = true;
                    frm.PrintControl.PrintingSystem = ps;

                    //Cria o Componente que vai ser impresso
                    PrintableComponentLink link = new PrintableComponentLink(ps);

                    //Carrega o componente a ser anexado a impressão
                    link.Component = grid;

                    //Orientação do Papel
                    link.Landscape = pPaisagem;

                    //Tipo do papel
                    if (pTipoPapel == PaperKind.Custom)
                        link.CustomPaperSize = pTamanhoCustomizado;
                    link.PaperKind = pTipoPapel;

                    //Configura as margens da impressão, caso seja customizada.
                    if (pMargemImpressao != null)
                    {
                        link.Margins.Top = pMargemImpressao.pMargemSuperior;
                        link.Margins.Bottom = pMargemImpressao.pMargemInferior;
                        link.Margins.Right = pMargemImpressao.pMargemDireita;
                        link.Margins.Left = pMargemImpressao.pMargemEsquerda;
                    }

                    //Configura o Cabeçalho
                    link.CreateMarginalHeaderArea += new CreateAreaEventHandler(Link_CreateMarginalHeaderArea);

                    //Monta a impressão
                    link.CreateDocument();

                    //Abre a Janela de Impressão
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
            }
        }

        /// <summary>
        /// Monta a impressão e abre a janela de visualização
        /// </summary>
        /// <param name="gridview">GridView a ser impresso</param>
        public void Imprimir(CYVIREN.FrameWork.GridControl.GridView gridview)
        {
            // This view is set before Imprimir loops over the grid's ViewCollection and sets the
            // same flag again.
            gridview.OptionsPrint.UsePrintStyles = pUsaEstiloImpressao;
            DevExpress.XtraGrid.GridControl grid = gridview.GridControl;
            // The whole GridControl is printed, not only this view.
            Imprimir(grid);
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Configura o Cabeçalho e o Rodapé
        /// </summary>
        /// <param name="sender">Objeto caller</param>
        /// <param name="e">Argumentos da Área</param>
        private void Link_CreateMarginalHeaderArea(object sender, CreateAreaEventArgs e)
        {
            //Monta o cabeçalho
            CriaCabecalho(e.Graph);

            //Monta o cabeçalho de parâmetros
            if(pParametros != null)
                CriaParametrosCabecalho(e.Graph);

            //Monta o Rodapé
            CriaRodaPe(e.Graph);
        }

        /// <summary>
        /// Cria o cabeçalho da página
        /// </summary>
        /// <param name="gr">Controle da impressão</param>
        private void CriaCabecalho(BrickGraphics gr)
        {
            //Informações do cabeçalho
            gr.Font = pFonteTitulo;
            // Every header brick is drawn on the MarginalHeader modifier, so the title and date
            // repeat on each page.
            gr.BackColor = Color.Transparent;
            gr.Modifier = BrickModifier.MarginalHeader;

            //Monta o Título
            PageInfoBrick brick = gr.DrawPageInfo(PageInfo.None, aTitulo, Color.DarkBlue, new RectangleF(0, 0, 100, 25), BorderSide.None);
            // The 100x25 rectangle is only a starting size; AutoWidth lets the title widen to fit
            // its text.
            brick.LineAlignment = BrickAlignment.Center;
            brick.Alignment = BrickAlignment.Center;
            brick.AutoWidth = true;

            //Informações da data
            gr.Font = new Font("Arial", 8, FontStyle.Bold);

            //Monta a data
            PageInfoBrick brick2 = gr.DrawPageInfo(PageInfo.DateTime, "{0:F}", Color.DarkBlue, new RectangleF(0, 0, 100, 20), BorderSide.None);
            // Far alignment places the date and time at the opposite edge from the title; the
            // "{0:F}" format gives the full date and long time in the current culture.
            brick2.LineAlignment = BrickAlignment.Far;
            brick2.Alignment = BrickAlignment.Far;
            brick2.AutoWidth = true;
        }

        /// <summary>
        /// Monta o rodapé da impressão
        /// </summary>
        /// <param name="gr">Controle da impressão</param>
        private void CriaRodaPe(BrickGraphics gr)
        {
            //Informações do rodapé
            gr.Font = pFonteURL;
            // Setting the footer modifier here makes the following bricks go to the bottom margin
            // even though they are drawn during the header event.
            gr.BackColor = Color.Transparent;
            gr.Modifier = BrickModifier.MarginalFooter;

            //Monta o Textos
            PageInfoBrick brick = gr.DrawPageInfo(PageInfo.None, aURL, Color.Blue, new RectangleF(0, 0, 0, gr.Font.Height), BorderSide.None);
            // Makes the text a clickable link in the preview and in exported files, and shows the
            // URL as a tooltip.
            brick.Url = aURL;
            brick.Hint = brick.Url;
            brick.Alignment = BrickAlignment.Near;
            brick.AutoWidth = true;

            //Informações da página
            gr.Font = new Font("Arial", 8, FontStyle.Bold);

            //Monta a Página
            PageInfoBrick brick3 = gr.DrawPageInfo(PageInfo.NumberOfTotal, "Página {0} de {1}", Color.Black, new RectangleF(0, 0, 100, 20), BorderSide.None);
            // NumberOfTotal fills {0} with the current page and {1} with the total.
            // ContinuousPageNumbering keeps the count running across links that share ps.
            brick3.Alignment = BrickAlignment.Far;
        }

        /// <summary>
        /// Monta o Cabeçalho de Parâmentros
        /// </summary>
        /// <param name="gr">Controle de impressão</param>
        private void CriaParametrosCabecalho(BrickGraphics gr)
        {
            //Configuração da impressão
            if (pTituloParametro != null)
            {
                // The heading is drawn on InnerPageHeader, so it appears inside the page area
                // rather than in the margin.
                gr.Font = new Font("Arial", 8, FontStyle.Underline);
                gr.BackColor = Color.Transparent;
                gr.Modifier = BrickModifier.InnerPageHeader;

                //Monta o Título
                PageInfoBrick brick = gr.DrawPageInfo(PageInfo.None, pTituloParametro.ToUpper(), Color.DarkBlue, new RectangleF(0, 0, 100, 25), BorderSide.None);
                // When pTituloParametro is null, the heading is skipped, and Altura later takes
                // its value from whatever font gr already has.
                brick.Alignment = BrickAlignment.Near;
                brick.AutoWidth = true;
            }

            //Confgura a altura		
            float Altura = gr.Font.Height;

            //Monta os campos
            for (int i = 0; i < pParametros.Length; i++)
            {
                //Informações do cabeçalho
                gr.Font = new Font("Arial", 8, FontStyle.Bold);
                // The modifier is set again on each pass because CriaCabecalho may have changed it
                // during the same event.
                gr.BackColor = Color.Transparent;
                gr.Modifier = BrickModifier.InnerPageHeader;

                //Verifica se os alinhamento é direita ou esquerda
                bool Direita = (i % 2 == 0 ? true : false);

                //Monta o parâmetro
                PageInfoBrick brick = gr.DrawPageInfo(PageInfo.None, (pParametros[i] != null ? pParametros[i].ToUpper() : "") + " " + (pValoresParametros[i] != null ? pValoresParametros[i].ToUpper() : ""), Color.DarkBlue, new RectangleF((Direita ? 0 : 300), (Direita ? (Altura += gr.Font.Height) : Altura), 100, 25), BorderSide.None);
                brick.Alignment = BrickAlignment.Near;
                brick.AutoWidth = true;
            }
        }

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Carrega os Parametros da Impressão
        /// </summary>
        /// <param name="TituloParametro">Título dos Parâmetros</param>
        /// <param name="Parametros">Parametros de Descritivo</param>
        /// <param name="ValoresParametros">Valores dos Parâmetros</param>
        public void CarregaParametros(string TituloParametro, string[] Parametros, string[] ValoresParametros)
        {
            // A length mismatch throws instead of storing anything, so the previous parameters
            // stay unchanged.
            try
            {
                //Verifica se a quantidade de parametros é igual a de valores de parametros.
                if (Parametros.Length != ValoresParametros.Length)
                    throw new Exception("A quantidade de parametros deve ser igual a de valores para ele!");

                //Monta os parâmetros
                pTituloParametro = TituloParametro;
                // The arrays are stored by reference, so later changes the caller makes to them
                // show up in the next print.
                pParametros = Parametros;
                pValoresParametros = ValoresParametros;
            }
            catch (Exception er)
            {
                // "throw er" resets the stack trace to this line.
                throw er;
            }
        }

        #endregion
    }
}
