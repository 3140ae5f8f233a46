/*
 * Extends the DevExpress chart so that assigning a list of TemplateGrafico objects rebuilds its
 * series from attributes read off each template object. The Template setter clears the series and
 * adds titles. When pAnalise is set, it also picks a MedidorBase subclass into oMedidorBase. For
 * each template it then builds series by reading property attributes, either through
 * ICustomTypeDescriptor or through the Atributos and Templates helpers. Points are filled by
 * CarregaSource (with analysis) or CarregaICustomDescriptor (descriptor objects without analysis),
 * both of which also configure the X axis. ImprimirGrafico prints the chart through the shared
 * PrintingSystem in ps, using the paper and orientation properties.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraCharts;
using System.ComponentModel;
using TemplatesdoGrafico = CYVIREN.FrameWork.Biblioteca.Templates.Templates.TemplatesdoGrafico;
using System.Reflection;
using CYVIREN.FrameWork.Biblioteca.Templates;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using CYVIREN.FrameWork.Biblioteca.Funcoes.Medida;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using AtributosdasPropriedades = CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades;

namespace CYVIREN.FrameWork.Grafico
{
    /// <summary>
    /// Settings such as pAnalise, pParametroAnalise and the legend alignments must be assigned
    /// before Template, because the Template setter reads them when it builds the chart.
    /// </summary>
    public class ChartControl : DevExpress.XtraCharts.ChartControl
    {
        #region CyvirenPropriedades

        /// <summary>
        /// One PrintingSystem per control, reused by every ImprimirGrafico call and attached to
        /// each new preview form.
        /// </summary>
        DevExpress.XtraPrinting.PrintingSystem ps = new DevExpress.XtraPrinting.PrintingSystem();

        /// <summary>
        /// Passed to the print link's Landscape flag; false prints portrait.
        /// </summary>
        private bool aPaisagem = false;
        public bool pPaisagem
        {
            get { return aPaisagem; }
            set { aPaisagem = value; }
        }

        /// <summary>
        /// Copied to Legend.AlignmentHorizontal each time Template is assigned; later changes show
        /// only after the next assignment.
        /// </summary>
        private LegendAlignmentHorizontal aLegendaAlinhamentoHorizontal = LegendAlignmentHorizontal.RightOutside;
        public DevExpress.XtraCharts.LegendAlignmentHorizontal pLegendaAlinhamentoHorizontal
        {
            get { return aLegendaAlinhamentoHorizontal; }
            set { aLegendaAlinhamentoHorizontal = value; }
        }

        /// <summary>
        /// Copied to Legend.AlignmentVertical during the Template setter, together with the
        /// horizontal alignment.
        /// </summary>
        private LegendAlignmentVertical aLegendaAlinhamentoVertical = LegendAlignmentVertical.TopOutside;
        public DevExpress.XtraCharts.LegendAlignmentVertical pLegendaAlinhamentoVertical
        {
            get { return aLegendaAlinhamentoVertical; }
            set { aLegendaAlinhamentoVertical = value; }
        }

        /// <summary>
        /// Paper kind for printing, A4 unless changed; choosing Custom makes ImprimirGrafico also
        /// apply pTamanhoCustomizado.
        /// </summary>
        private System.Drawing.Printing.PaperKind aTipoPapel = System.Drawing.Printing.PaperKind.A4;
        public System.Drawing.Printing.PaperKind pTipoPapel
        {
            get { return aTipoPapel; }
            set { aTipoPapel = value; }
        }

        /// <summary>
        /// Read only when pTipoPapel is PaperKind.Custom; otherwise ignored by ImprimirGrafico.
        /// </summary>
        private System.Drawing.Size aTamanhoCustomizado;
        public System.Drawing.Size pTamanhoCustomizado
        {
            get { return aTamanhoCustomizado; }
            set { aTamanhoCustomizado = value; }
        }

        /// <summary>
        /// Chosen by the Template setter from pAnalise and used by CarregaSource to turn a list
        /// into points and to configure the X axis.
        /// </summary>
        MedidorBase oMedidorBase;

        /// <summary>
        /// Nullable: null means series are filled without a medidor, while a value selects the
        /// MedidorBase subclass and adds an analysis title.
        /// </summary>
        private Analise? aAnalise;

        public Analise? pAnalise
        {
            get { return aAnalise; }
            set { aAnalise = value; }
        }

        /// <summary>
        /// Appended after the analysis name in the top title, e.g. analysis MES with parameter "X"
        /// gives "Análise MES X".
        /// </summary>
        private string aParametroAnalise;

        public string pParametroAnalise
        {
            get { return aParametroAnalise; }
            set { aParametroAnalise = value; }
        }
        #endregion CyvirenPropriedades

        private System.ComponentModel.BindingList<TemplateGrafico> _Objeto = null;

        /// <summary>
        /// DefaultValue(null) tells the designer not to serialize the property while it is null.
        /// </summary>
        [DefaultValue(null)]
        public System.ComponentModel.BindingList<TemplateGrafico> Template
        {
            get
            {
                return _Objeto;
            }
            set
            {
                try
                {
                    // A null list returns at once, leaving the current series and titles as they
                    // are.
                    if (value == null) return;

                    // Series are removed before rebuilding, but Titles are only ever added to
                    // here, so each assignment appends its title objects.
                    if (Series.Count > 0) 
                        Series.Clear();

                    if (pAnalise != null)
                    {
                        ChartTitle chartTitle1 = new ChartTitle()
                        {
                            Dock = ChartTitleDockStyle.Top,
                            Font = new System.Drawing.Font("Tahoma", 10F),
                            Alignment = System.Drawing.StringAlignment.Near,
                            Text = "Análise " + pAnalise.ToString() + " " + pParametroAnalise,
                            Antialiasing = true,
                            Indent = 10
                        };
                        // Title text comes from the enum's ToString, so it shows the member name
                        // such as DIA or ANO.
                        this.Titles.Add(chartTitle1);
                    }

                    //indica como será a legenda do componente
                    this.Legend.AlignmentHorizontal = pLegendaAlinhamentoHorizontal;
                    // Legend alignment is applied on every assignment from the two alignment
                    // properties.
                    this.Legend.AlignmentVertical = pLegendaAlinhamentoVertical;

                    //de acordo com a analise escolhida cria um medidor.
                    if (pAnalise != null)
                    {
                        // Maps each Analise member to its medidor; a value not listed here leaves
                        // oMedidorBase holding whatever it held before.
                        switch (pAnalise)
                        {
                            case Analise.DIA:
                                oMedidorBase = new MedidorDia();
                                break;
                            case Analise.SEMANA:
                                oMedidorBase = new MedidorSemana();
                                break;
                            case Analise.MES:
                                oMedidorBase = new MedidorMes();
                                break;
                            case Analise.TRIMESTRE:
                                oMedidorBase = new MedidorTrimestre();
                                break;
                            case Analise.ANO:
                                oMedidorBase = new MedidorAno();
                                break;
                        }

                    }


                    // Contador is set at the start of each template to the index of the first series
                    // that template adds; points are loaded only when the template added a series.
                    int Contador = this.Series.Count;

                    // True until the first template with a non-INTEIRO division adds the "Valores
                    // em ..." title, so at most one such title is added per assignment.
                    bool inteiro = true;

                    foreach (TemplateGrafico item in value)
                    {
                        // Only the first template whose pPosicaoDivididaEm is not INTEIRO produces
                        // the title; later templates with other divisions add none.
                        if (item.pPosicaoDivididaEm != PosicaoDivididaEm.INTEIRO && inteiro)
                        {
 
                            ChartTitle chartTitle1 = new ChartTitle()
                            {
                                Dock = ChartTitleDockStyle.None,
                                Font = new System.Drawing.Font("Tahoma", 10F),
                                Alignment = System.Drawing.StringAlignment.Center,
                                Text = "Valores em " + item.pPosicaoDivididaEm.ToString(),
                                Antialiasing = false,
                                Indent = 10
                            };
                            this.Titles.Add(chartTitle1);
                            inteiro = false;
                        }

                        // Index where this template's first new series will land; e.g. with 2
                        // existing series, a template that adds one makes it Series[2], and
                        // Series.Count 3 > 2 triggers loading.
                        Contador = this.Series.Count;
                        Series series1 = null;

                        //verifica se o objeto e um Objeto do Tipo ICustom... Esse tipo de Objeto tem uma clase pai com attributos proprios, caso tenha esses
                        //attributos ele gera o gráfico aqui e so os usa.
                        Type tipoObj = item.pObjetoTemplate.GetType().GetInterface("ICustomTypeDescriptor", true);
                        // GetInterface was asked with ignoreCase true; a non-null result sends the
                        // object down the descriptor path, otherwise plain reflection over
                        // PropertyInfo is used.
                        if (tipoObj != null)
                        {
                            // An empty AtributosdasPropriedades array is passed as the argument to
                            // the object's GetProperties method; each returned descriptor is
                            // expected to carry an AtributosdasPropriedades attribute.
                            PropertyDescriptorCollection properties = (PropertyDescriptorCollection)item.pObjetoTemplate.GetType().InvokeMember("GetProperties", BindingFlags.InvokeMethod, null, item.pObjetoTemplate, new AtributosdasPropriedades[] { });

                            //Percorre as propriedades do objeto, à procura de atributos.............
                            foreach (PropertyDescriptor Propriedade in properties)
                            {
                                // Attributes[type] returns null when the attribute is absent, and
                                // the reads below then throw, so every descriptor must have this
                                // attribute.
                                AtributosdasPropriedades atributos = (AtributosdasPropriedades)Propriedade.Attributes[typeof(AtributosdasPropriedades)];

                                // Each attribute value is read by property name through reflection
                                // and kept as object, then cast where used (bool, enum, string).
                                object NomePropriedade = atributos.GetType().GetProperty("NomePropriedade").GetValue(atributos, null);
                                object Campo = atributos.GetType().GetProperty("Campo").GetValue(atributos, null);
                                object OrdemVisualizacao = atributos.GetType().GetProperty("OrdemVisualizacao").GetValue(atributos, null);
                                object Tamanho = atributos.GetType().GetProperty("Tamanho").GetValue(atributos, null);
                                object Titulo = atributos.GetType().GetProperty("Titulo").GetValue(atributos, null);
                                object Visivel = atributos.GetType().GetProperty("Visivel").GetValue(atributos, null);
                                object TipoCampo = atributos.GetType().GetProperty("TipoCampo").GetValue(atributos, null);
                                object NAOPermitePesquisaeOrdenacao = atributos.GetType().GetProperty("NAOPermitePesquisaeOrdenacao").GetValue(atributos, null);
                                object NuncaMostrar = atributos.GetType().GetProperty("NuncaMostrar").GetValue(atributos, null);

                                // Only a property with a non-empty Campo and NuncaMostrar false
                                // produces series; the break below ends the loop after the first
                                // descriptor either way.
                                if (!Campo.ToString().Equals("") && !(bool)NuncaMostrar)
                                {
                                    // A second GetProperties call with an empty TemplatesdoGrafico
                                    // array; each descriptor it returns becomes one candidate
                                    // series, carrying the Titulo and NomePropriedade read above.
                                    PropertyDescriptorCollection properties1 = (PropertyDescriptorCollection)item.pObjetoTemplate.GetType().InvokeMember("GetProperties", BindingFlags.InvokeMethod, null, item.pObjetoTemplate, new TemplatesdoGrafico[] { });

                                    foreach (PropertyDescriptor PropriedadeGrafico in properties1)
                                    {
                                        Series atributos1 = new Series();
                                        // Series name is Titulo, with " - " and
                                        // pLegendaComplemento appended when the complement is not
                                        // null.
                                        atributos1.Name = Convert.ToString(Titulo) + (item.pLegendaComplemento != null ? " - " + item.pLegendaComplemento : "");

                                        // Each descriptor must carry TemplatesdoGrafico; its
                                        // TipoTemplate decides whether the series becomes an
                                        // argument or a value series.
                                        TemplatesdoGrafico propriedadesTemplate1 = (TemplatesdoGrafico)PropriedadeGrafico.Attributes[typeof(TemplatesdoGrafico)];

                                        object ResolveSobrePosicaoLabel = propriedadesTemplate1.GetType().GetProperty("ResolveSobrePosicaoLabel").GetValue(propriedadesTemplate1, null);
                                        object FormatacaoNumerica = propriedadesTemplate1.GetType().GetProperty("FormatacaoNumerica").GetValue(propriedadesTemplate1, null);
                                        object TipoTemplate = propriedadesTemplate1.GetType().GetProperty("TipoTemplate").GetValue(propriedadesTemplate1, null);
                                        object TipoEscala = propriedadesTemplate1.GetType().GetProperty("TipoEscala").GetValue(propriedadesTemplate1, null);
                                        object DataMember = propriedadesTemplate1.GetType().GetProperty("DataMember").GetValue(propriedadesTemplate1, null);

                                        // ARGUMENT and VALUES apply settings only when DataMember
                                        // is true; NENHUM leaves the series unused.
                                        switch ((TipoDadoGrafico)TipoTemplate)
                                        {
                                            case TipoDadoGrafico.NENHUM:
                                                break;
                                            case TipoDadoGrafico.ARGUMENT:
                                                // An argument series binds its X values to
                                                // NomePropriedade with the scale given by
                                                // TipoEscala.
                                                if ((bool)DataMember)
                                                {
                                                    atributos1.ArgumentDataMember = Convert.ToString(NomePropriedade);
                                                    atributos1.ArgumentScaleType = (ScaleType)TipoEscala;
                                                    atributos1.Label.Visible = (bool)Visivel;
                                                }
                                                break;
                                            case TipoDadoGrafico.VALUES:
                                                if ((bool)DataMember)
                                                {
                                                    // LegendText repeats the Name rule so the legend
                                                    // shows Titulo plus the optional complement.
                                                    atributos1.LegendText = Convert.ToString(Titulo) + (item.pLegendaComplemento != null ? " - " + item.pLegendaComplemento : "");

                                                    atributos1.ValueDataMembers.AddRange(new string[] { Convert.ToString(NomePropriedade) });
                                                    atributos1.ValueScaleType = (ScaleType)TipoEscala;
                                                    atributos1.Label.Visible = (bool)Visivel;

                                                    // Percent formatting forces precision 0, so 0.256 is
                                                    // shown as 26%; other formats keep the series'
                                                    // default precision.
                                                    atributos1.PointOptions.ValueNumericOptions.Format = (NumericFormat)FormatacaoNumerica;
                                                    if ((NumericFormat)FormatacaoNumerica == NumericFormat.Percent)
                                                        atributos1.PointOptions.ValueNumericOptions.Precision = 0;

                                                    // When requested, labels get a connector line of 15
                                                    // and a minimum overlap indent of 3 so the chart can
                                                    // spread overlapping labels apart.
                                                    if ((bool)ResolveSobrePosicaoLabel)
                                                    {
                                                        atributos1.Label.LineLength = 15;
                                                        atributos1.Label.ResolveOverlappingMinIndent = 3;
                                                        atributos1.Label.ResolveOverlappingMode = ResolveOverlappingMode.Default;
                                                    }
                                                }
                                                break;
                                        }

                                        // A series whose argument scale is anything but
                                        // Qualitative gets the template's view and is added. A
                                        // Qualitative one is kept in series1 only, and its
                                        // argument settings are copied to the chart's series after
                                        // the loop.
                                        if ((TipoDadoGrafico)TipoTemplate != TipoDadoGrafico.NENHUM)
                                        {
                                            if (((DevExpress.XtraCharts.SeriesBase)(atributos1)).ArgumentScaleType != ScaleType.Qualitative)
                                            {
                                                atributos1.ChangeView(item.pTipoView);
                                                Series.AddRange(new Series[] { atributos1 });
                                            }
                                            else
                                            {
                                                series1 = atributos1;
                                            }
                                        }
                                    }
                                }
                                // Unconditional break: the outer loop handles only the first
                                // descriptor that GetProperties returns.
                                break;
                            }
                        }
                        else
                        {
                            //não é um Objeto do Tipo ICustom... portanto trata os Objetos da maneira de sempre.
                            #region não tipo ICustom

                            //Percorre as propriedades do objeto, à procura de atributos.............
                            foreach (PropertyInfo itemProperty in item.pObjetoTemplate.GetType().GetProperties())
                            {
                                // A new series is built for every public property; the helpers
                                // Atributos.LeAtributo and Templates.LeTemplateGrafico read that
                                // property's attributes by name.
                                Series atributos1 = new Series();
                                atributos1.Name = Atributos.LeAtributo(item.pObjetoTemplate, itemProperty.Name).Titulo.ToString() + (item.pLegendaComplemento != null ? " - " + item.pLegendaComplemento : "");

                                // This Campo/NuncaMostrar test guards only the settings below;
                                // whether the series is added depends solely on the TipoTemplate
                                // test further down.
                                if (!Atributos.LeAtributo(item.pObjetoTemplate, itemProperty.Name).Campo.ToString().Equals("") 
                                    && !Atributos.LeAtributo(item.pObjetoTemplate, itemProperty.Name).NuncaMostrar)
                                {
                                    // Same ARGUMENT/VALUES handling as the descriptor path, with
                                    // values read through the helper classes instead of reflection
                                    // on attribute properties.
                                    switch (Templates.LeTemplateGrafico(item.pObjetoTemplate, itemProperty.Name).TipoTemplate)
                                    {
                                        case TipoDadoGrafico.NENHUM:
                                            break;
                                        case TipoDadoGrafico.ARGUMENT:
                                            if (Templates.LeTemplateGrafico(item.pObjetoTemplate, itemProperty.Name).DataMember)
                                            {
                                                atributos1.ArgumentDataMember = Atributos.LeAtributo(item.pObjetoTemplate, itemProperty.Name).NomePropriedade.ToString();
                                                atributos1.ArgumentScaleType = Templates.LeTemplateGrafico(item.pObjetoTemplate, itemProperty.Name).TipoEscala;
                                                atributos1.Label.Visible = Atributos.LeAtributo(item.pObjetoTemplate, itemProperty.Name).Visivel;
                                            }
                                            break;
                                        case TipoDadoGrafico.VALUES:
                                            if (Templates.LeTemplateGrafico(item.pObjetoTemplate, itemProperty.Name).DataMember)
                                            {
                                                atributos1.LegendText = Atributos.LeAtributo(item.pObjetoTemplate, itemProperty.Name).Titulo.ToString() + (item.pLegendaComplemento != null ? " - " + item.pLegendaComplemento : "");

                                                atributos1.ValueDataMembers.AddRange(new string[] { Atributos.LeAtributo(item.pObjetoTemplate, itemProperty.Name).NomePropriedade.ToString() });
                                                atributos1.ValueScaleType = Templates.LeTemplateGrafico(item.pObjetoTemplate, itemProperty.Name).TipoEscala;
                                                atributos1.Label.Visible = Atributos.LeAtributo(item.pObjetoTemplate, itemProperty.Name).Visivel;

                                                atributos1.PointOptions.ValueNumericOptions.Format = Templates.LeTemplateGrafico(item.pObjetoTemplate, itemProperty.Name).FormatacaoNumerica;
                                                // Percent values again get precision 0 so they
                                                // display as whole percentages.
                                                if (Templates.LeTemplateGrafico(item.pObjetoTemplate, itemProperty.Name).FormatacaoNumerica == NumericFormat.Percent)
                                                    atributos1.PointOptions.ValueNumericOptions.Precision = 0;

                                                if (Templates.LeTemplateGrafico(item.pObjetoTemplate, itemProperty.Name).ResolveSobrePosicaoLabel)
                                                {
                                                    atributos1.Label.LineLength = 15;
                                                    atributos1.Label.ResolveOverlappingMinIndent = 3;
                                                    atributos1.Label.ResolveOverlappingMode = ResolveOverlappingMode.Default;
                                                }
                                            }
                                            break;
                                    }
                                }

                                // NENHUM properties are dropped; other series are added or held as
                                // series1 depending on their argument scale type.
                                if (Templates.LeTemplateGrafico(item.pObjetoTemplate, itemProperty.Name).TipoTemplate != TipoDadoGrafico.NENHUM)
                                {
                                    if (((DevExpress.XtraCharts.SeriesBase)(atributos1)).ArgumentScaleType != ScaleType.Qualitative)
                                    {
                                        atributos1.ChangeView(item.pTipoView);
                                        Series.AddRange(new Series[] { atributos1 });
                                        // With no analysis the series is bound straight to the
                                        // template's list, so the chart reads the data members
                                        // itself; with an analysis the points come from
                                        // CarregaSource instead.
                                        if (pAnalise == null)
                                            atributos1.DataSource = item.pListaSource;

                                    }
                                    else
                                    {
                                        // Only the last Qualitative series found for this template
                                        // survives in series1, because each one overwrites the
                                        // previous.
                                        series1 = atributos1;
                                    }
                                }
                            }
                            #endregion não tipo ICustom
                        }
                        //coloca a Argument da Serie Dummy com a mesma
                        //do Ultimo Valor de Template estudado.//
                        if (series1 != null)
                        {
                            // Copies the held series' argument member and scale onto every series
                            // in the chart, including those added by earlier templates.
                            foreach (Object item1 in this.Series)
                            {
                                Series voltas1 = (Series)item1;
                                voltas1.ArgumentDataMember = series1.ArgumentDataMember;
                                voltas1.ArgumentScaleType = series1.ArgumentScaleType;
                            }
                        }
                        // Carrega o Chart com os valores...
                        if (pAnalise != null && this.Series.Count > Contador)
                            CarregaSource(item.pListaSource, item.pPosicaoDivididaEm, Contador);
                        else if (pAnalise == null)
                        {
                            // Without an analysis, only descriptor objects need points built here;
                            // plain objects were already bound through DataSource.
                            if (tipoObj != null && this.Series.Count > Contador)
                                CarregaICustomDescriptor(item.pListaSource, item.pPosicaoDivididaEm, Contador);
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Opens a ribbon print preview of this chart; the preview form is disposed when the dialog
        /// closes, while ps stays on the control.
        /// </summary>
        public void ImprimirGrafico()
        {
            try
            {
                using (PrintPreviewRibbonFormEx r = new PrintPreviewRibbonFormEx())
                {
                    // Continuous numbering keeps page numbers running across the documents created
                    // on the shared PrintingSystem.
                    ps.ContinuousPageNumbering = true;
                    r.PrintControl.PrintingSystem = ps;

                    DevExpress.XtraPrinting.PrintableComponentLink pcl = new PrintableComponentLink(ps);

                    // Stretch size mode is set on the chart's own OptionsPrint and stays in effect
                    // after printing.
                    OptionsPrint.SizeMode = DevExpress.XtraCharts.Printing.PrintSizeMode.Stretch;
                    pcl.Component = this; 
                    pcl.Landscape = pPaisagem;
                    

                    // A custom paper size is assigned only for PaperKind.Custom, and before
                    // PaperKind is set on the link.
                    if (pTipoPapel == System.Drawing.Printing.PaperKind.Custom)
                        pcl.CustomPaperSize = pTamanhoCustomizado;

                    pcl.PaperKind = pTipoPapel;

                    // The document must be created before ShowDialog so the preview has pages to
                    // display.
                    pcl.CreateDocument();

                    r.ShowDialog();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Replaces the points of Series[Contador] with those the current medidor builds from the
        /// list and division, then hands the diagram's X axis to the medidor.
        /// </summary>
        private void CarregaSource(System.ComponentModel.IBindingList Lista, PosicaoDivididaEm PosicaoDivididaEm, int Contador)
        {
            // The caller already ensured Series.Count > Contador; the medidor is used without a
            // null check, so pAnalise must have selected one.
            if (this.Series.Count > 0)
            {
                this.Series[Contador].Points.Clear();
                this.Series[Contador].Points.AddRange(oMedidorBase.CriaPontosSerie(Lista, PosicaoDivididaEm));

                XYDiagram diagram = null;
                XYDiagram3D diagram3d = null;

                // For views outside the SuportaEsseView set the diagram is treated as 3D and mouse
                // rotation is enabled; if the diagram is not XYDiagram3D, the cast gives null and
                // nothing is configured.
                if (!SuportaEsseView(Contador))
                {
                    diagram3d = this.Diagram as XYDiagram3D;
                    if (diagram3d != null)
                    {
                        diagram3d.RotationType = DevExpress.XtraCharts.RotationType.UseMouseAdvanced;
                        diagram3d.RuntimeRotation = true;

                        oMedidorBase.ConfigAxisX(diagram3d.AxisX);
                    }
                }
                else
                {
                    // For the listed views the axis is configured through XYDiagram; a diagram of
                    // another type makes the cast null and the axis step is skipped.
                    diagram = this.Diagram as XYDiagram;
                    if (diagram != null)
                        oMedidorBase.ConfigAxisX(diagram.AxisX);

                }

            }
        }

        /// <summary>
        /// Same flow as CarregaSource, but points come from CriaPontosSerieICustomDescriptor and
        /// the axis step runs only when oMedidorBase is not null, since this path is used without
        /// an analysis.
        /// </summary>
        private void CarregaICustomDescriptor(System.ComponentModel.IBindingList Lista, PosicaoDivididaEm PosicaoDivididaEm, int Contador)
        {
            if (this.Series.Count > 0)
            {
                this.Series[Contador].Points.Clear();
                this.Series[Contador].Points.AddRange(CriaPontosSerieICustomDescriptor(Lista, PosicaoDivididaEm));

                XYDiagram diagram = null;
                XYDiagram3D diagram3d = null;

                if (!SuportaEsseView(Contador))
                {
                    diagram3d = this.Diagram as XYDiagram3D;
                    if (diagram3d != null)
                    {
                        diagram3d.RotationType = DevExpress.XtraCharts.RotationType.UseMouseAdvanced;
                        diagram3d.RuntimeRotation = true;

                        // The medidor may be null here when no analysis chose one, so the X axis
                        // is then left as the chart made it.
                        if (diagram3d != null && oMedidorBase != null)
                            oMedidorBase.ConfigAxisX(diagram3d.AxisX);
                    }
                }
                else
                {
                    diagram = this.Diagram as XYDiagram;
                    if (diagram != null && oMedidorBase != null)
                        oMedidorBase.ConfigAxisX(diagram.AxisX);

                }

            }
        }

        /// <summary>
        /// True when the view at Contador is one of six types: side-by-side bar, line, area, point,
        /// 3D line or 3D area. Callers use it to pick the XYDiagram route rather than the
        /// XYDiagram3D route.
        /// </summary>
        private bool SuportaEsseView(int Contador)
        {
            bool aRETORNO = (this.Series[Contador].View is SideBySideBarSeriesView)
                || (this.Series[Contador].View is LineSeriesView)
                || (this.Series[Contador].View is AreaSeriesView)
                || (this.Series[Contador].View is PointSeriesView)
                || (this.Series[Contador].View is Line3DSeriesView)
                || (this.Series[Contador].View is Area3DSeriesView);

            return aRETORNO;
        }

        /// <summary>
        /// Builds one point per item in FonteDados by invoking each item's RetornaValor method with
        /// 0 and then 1, each returning a string array. Element [1] of the first array is the
        /// argument and element [1] of the second is the value, combined into a Total with the
        /// given division.
        /// </summary>
        public DevExpress.XtraCharts.SeriesPoint[] CriaPontosSerieICustomDescriptor(System.ComponentModel.IBindingList FonteDados
                                                                                    , PosicaoDivididaEm pPosicaoDivididaEm)
        {
            // Keys run 0, 1, 2 from the counter i, so no key repeats and the map holds exactly one
            // Total per source item.
            Dictionary<int, Total> ListaPontos = new Dictionary<int, Total>();

            bool Qualitativo = false;
            int i = 0;

            foreach (object ObjetoSource in FonteDados)
            {
                // The GetProperties call is made for each item through reflection, like the
                // Template setter does.
                PropertyDescriptorCollection ListaPropriedades = (PropertyDescriptorCollection)ObjetoSource.GetType().InvokeMember("GetProperties", BindingFlags.InvokeMethod, null, ObjetoSource, new AtributosdasPropriedades[] { });

                //Pega o Campo Argument do gráfico.
                string[] aArgumentoGrafico = (string[])ObjetoSource.GetType().InvokeMember("RetornaValor", BindingFlags.InvokeMethod, null, ObjetoSource, new object[] { 0 });

                //Pega o Campo Valor do gráfico.
                string[] aValorGrafico = (string[])ObjetoSource.GetType().InvokeMember("RetornaValor", BindingFlags.InvokeMethod, null, ObjetoSource, new object[] { 1 });

                // Convert.ToDecimal parses the value string and throws on text it cannot parse; an
                // item whose arrays have fewer than two elements throws as well.
                ListaPontos.Add(i++, new Total(aArgumentoGrafico[1], Convert.ToDecimal(aValorGrafico[1]), pPosicaoDivididaEm));
            }

            // The array is sized to the number of Totals, so an empty source gives an empty array
            // and no points.
            SeriesPoint[] ListaSeriePontos = new SeriesPoint[ListaPontos.Values.Count];
            int j = 0;
            foreach (Total ItemPonto in ListaPontos.Values)
            {
                // Qualitativo is false throughout this method, so each point takes pData as its
                // argument and pValor converted to double as its single value.
                if (Qualitativo)
                    ListaSeriePontos[j++] = new SeriesPoint(ItemPonto.pQualitativo, new double[] { Convert.ToDouble(ItemPonto.pValor) });
                else
                    ListaSeriePontos[j++] = new SeriesPoint(ItemPonto.pData, new double[] { Convert.ToDouble(ItemPonto.pValor) });
            }
            // The array order follows the enumeration of ListaPontos.Values.
            return ListaSeriePontos;
        }
    }
}
