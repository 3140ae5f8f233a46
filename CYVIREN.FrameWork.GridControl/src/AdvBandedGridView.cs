/*
 * Builds a DevExpress advanced banded grid view whose bands, columns, in-place editors, display
 * formats and summaries are generated by reflection from whatever object is assigned to Template.
 * Each assignment clears the view's columns, bands and group summaries. It then walks the object's
 * public properties three times: first to create the top-level bands, then to create and configure
 * one column per property, then to place each visible column at its row and position inside its
 * band. A last loop sizes each top-level band to its widest row of columns. Per-property settings
 * come from Atributos.LeAtributo and Templates.LeTemplate, and only properties with a non-empty
 * Campo that are not marked NuncaMostrar take part.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using CYVIREN.FrameWork.GridControl;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;

namespace CYVIREN.FrameWork.GridControl
{
    /// <summary>
    /// Extends the library's AdvBandedGridView. The layout is built from the Template object, and
    /// UsaFormatacaoSumarizacao controls how group summaries are labelled.
    /// </summary>
    public class AdvBandedGridView : DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView
    {
        #region | Classe repositório |

            /// <summary>
            /// Scratch editor slot. InitializeComponent gives it a plain RepositoryItem, and the
            /// Template setter overwrites it for each column with a new editor or with an existing
            /// one from the grid. After a rebuild it holds the last column's editor, or null.
            /// </summary>
            private DevExpress.XtraEditors.Repository.RepositoryItem Repositorio;
        
        #endregion

        #region | Componentes |
            
            /// <summary>
            /// Container created by InitializeComponent and released only through Dispose(true).
            /// </summary>
            private System.ComponentModel.IContainer components = null;

            /// <summary>
            /// Releases the container only on explicit disposal and only if it was created, then
            /// always lets the base view release its own resources.
            /// </summary>
            protected override void Dispose(bool disposing)
            {

                if (disposing && (components != null))
                {
                    components.Dispose();

                }
                // Runs on both the explicit and the finalizer path, after the container has been
                // released.
                base.Dispose(disposing);
            }

            //Required method for Designer support - do not modify
            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                this.Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItem();

            }

        #endregion

        #region | Classe template |

            /// <summary>
            /// Backing field for UsaFormatacaoSumarizacao. It starts true to match the DefaultValue
            /// attribute below.
            /// </summary>
            private Boolean _UsaFormatacaoSumarizacao = true;

        /// <summary>
        /// Because the attribute value equals the field's initial value, the designer writes no
        /// code for this property unless it is set to false.
        /// </summary>
        [DefaultValue(true)]
            
            public System.Boolean UsaFormatacaoSumarizacao
            {

                // Returns the stored flag, which the Template setter reads while building group
                // summary formats.
                get { return _UsaFormatacaoSumarizacao; }
                // Only the flag changes here; existing summaries keep their format until the next
                // Template assignment rebuilds them.
                set
                {
                    _UsaFormatacaoSumarizacao = value;
                }
            }

        #endregion

        #region | Atributos |

            //-->Atributo
            private object _Objeto = null;

        #endregion

        #region | Construtores |

            /// <summary>
            /// Builds the base view with no owner grid, then creates the container and the
            /// placeholder editor.
            /// </summary>
            public AdvBandedGridView()
                : base()
            {

                // Must run before Template is assigned, so that the container exists for Dispose.
                InitializeComponent();

            }

            /// <summary>
            /// Binds the view to an owner grid. The cast hands it to the base constructor as the
            /// library's grid control type.
            /// </summary>
            public AdvBandedGridView(GridControl ownerGrid)

                : base((DevExpress.XtraGrid.GridControl)ownerGrid)
            {
                // Same initialization as the parameterless constructor.
                InitializeComponent();
            }

        #endregion

        #region | Propriedades |

            /// <summary>
            /// The getter returns the last assigned object. The setter rebuilds the whole layout on
            /// every assignment, so assigning the same object again still rebuilds it.
            /// </summary>
            [DefaultValue((string)(null))]//isso mostra um valor default de valor nulo no code, pois isso tem que ser definido no código do form principal (e com isso o vol. den win não faz o serialize code, o default faz essa mágica)
            public object Template
            {
                // Returns the stored object, not a copy, and does no rebuilding.
                get { return _Objeto; }
                // Because the rebuild happens inside this setter, the view needs its GridControl
                // before Template is assigned; the editor steps below use
                // GridControl.RepositoryItems.
                set
                {
                    // The object is stored before any clearing, so the getter returns it even if a
                    // later step throws partway through the rebuild.
                    _Objeto = value;

                    if (_Objeto == null)
                        value = null;//isso faz não dar bug quando deleta o objeto

                    //Isso limpa as colunas, para cada atualização o sistema não duplicar
                    if (this.Columns.Count > 0)
                        this.Columns.Clear();//limpa as colunas

                    //Isso limpa as bandas, para cada atualização o sistema não duplicar  
                    this.Bands.Clear();
                    // Group summaries are cleared along with columns and bands because each
                    // summarized column adds a new item below. The GridControl's RepositoryItems
                    // are not cleared here, so editors added by earlier assignments remain there
                    // and are found again by field name.
                    this.GroupSummary.Clear();

                    // A null Template leaves an empty view with no columns, bands or group
                    // summaries.
                    if (_Objeto == null)
                        return;

                    //-->Verifica todas as propriedades do objeto informado, e cria as colunas do grid com base nelas
                    System.String Titulo;
                    // Shared loop variable for the three property passes.
                    PropertyInfo prop;
                    // banda is the iteration variable in band searches; objbanda is the band a
                    // column is attached to and the band that child bands and ordering act on.
                    DevExpress.XtraGrid.Views.BandedGrid.GridBand banda, objbanda;
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn objcoluna;
                    // Found flag, reused both for band names in the first pass and for editor
                    // names in the second.
                    Boolean MesmoNome;
                    // Prefix placed in front of the group summary format, such as Soma=, when
                    // UsaFormatacaoSumarizacao is true.
                    String Sumarizacao;
                    // Alinhamento holds the widest row found so far in a band; QtdeAnt holds the
                    // running width of the row being summed.
                    Int32 Alinhamento;
                    Int32 QtdeAnt;
                    // Reused for two purposes: the row index passed to SetColumnPosition in the
                    // third pass, and the RowIndex of the current row in the width loop.
                    Int32 TempNum;
                    List<DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn> objlista;

                    // First pass. Every band named by a qualifying property must exist before the
                    // second pass attaches columns to bands by name.
                    foreach (PropertyInfo prop1 in _Objeto.GetType().GetProperties())
                    {
                        // Copied into prop so that the same variable serves all three passes.
                        prop = prop1;

                        // A property qualifies only when its Campo text is not empty and
                        // NuncaMostrar is false. All three property passes repeat this exact test,
                        // so each pass works on the same set of properties.
                        if (!(Atributos.LeAtributo(_Objeto, prop.Name).Campo.ToString().Equals(string.Empty)) && !(Atributos.LeAtributo(_Objeto, prop.Name).NuncaMostrar))//-->Foi informado um nome de campo, logo a propriedade é válida
                        {
                            //-->Primeiro verifica se a banda já existe, se não cria ela;
                            Titulo = "BandaNaoInformada";//Nome da nova banda (default)
                            // BandaAgrupamento is read as an object array, and element 0 is the
                            // band title. A null or empty element keeps the default title, so all
                            // such properties share a single band of that name.
                            if (((System.Object[])(Atributos.LeAtributo(_Objeto, prop.Name).BandaAgrupamento))[0] != null && ((System.Object[])(Atributos.LeAtributo(_Objeto, prop.Name).BandaAgrupamento))[0].ToString() != string.Empty)
                                Titulo = ((System.Object[])(Atributos.LeAtributo(_Objeto, prop.Name).BandaAgrupamento))[0].ToString();//Nome da nva banda

                            MesmoNome = false;
                            // Titles are compared after trimming. Titles that differ only by
                            // surrounding spaces therefore map to one band, and no duplicate band
                            // is added.
                            foreach (Object banda1 in this.Bands)
                            {
                                // Bands yields objects, so each one is cast to GridBand to read
                                // its Name.
                                banda = (DevExpress.XtraGrid.Views.BandedGrid.GridBand)banda1;
                                if (banda.Name == Titulo.Trim())
                                {
                                    // Stops at the first band with this name; only a missing name
                                    // creates a band.
                                    MesmoNome = true;
                                    break;
                                }
                            }

                            // Runs only when no top-level band already carries the trimmed title.
                            if (!MesmoNome)
                            {
                                objbanda = null;
                                // Adds a new band at the end of the top-level collection; element
                                // 3 can move it later in the second pass.
                                objbanda = this.Bands.Add();
                                objbanda.AutoFillDown = true;
                                // Text alignment settings take effect only when UseTextOptions is
                                // on, so it is set before both alignments.
                                objbanda.AppearanceHeader.Options.UseTextOptions = true;
                                objbanda.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                                objbanda.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                                // Caption keeps the title exactly as given, while Name is trimmed,
                                // because every later lookup compares against the trimmed title.
                                // For example, " Totais " gives the caption " Totais " and the
                                // Name "Totais".
                                objbanda.Caption = Titulo;
                                objbanda.Name = Titulo.Trim();
                            }
                        }
                    }

                    // Second pass. Builds one column per qualifying property, in the order
                    // GetProperties returns them, and configures band, editor, formats, summary,
                    // visibility and filtering.
                    foreach (PropertyInfo prop2 in _Objeto.GetType().GetProperties())
                    {
                        // The column itself is added to the view before its band is known, and it
                        // is attached to a band just below.
                        prop = prop2;

                        if (!(Atributos.LeAtributo(_Objeto, prop.Name).Campo.ToString().Equals(string.Empty)) && !(Atributos.LeAtributo(_Objeto, prop.Name).NuncaMostrar))//-->Foi informado um nome de campo, logo a propriedade é válida
                        {
                            //-->Adiciona coluna no grid
                            objcoluna = this.Columns.Add();

                            //-->Verifica se a coluna é sua própria banda, ou está dentro de alguma banda já criada anteriormente
                            Titulo = "BandaNaoInformada";//Nome da nova banda (default)
                            // Same title rule as in the first pass, so the band searched for here
                            // is one that pass created.
                            if (((System.Object[])(Atributos.LeAtributo(_Objeto, prop.Name).BandaAgrupamento))[0] != null && ((System.Object[])(Atributos.LeAtributo(_Objeto, prop.Name).BandaAgrupamento))[0].ToString() != string.Empty)
                                Titulo = ((System.Object[])(Atributos.LeAtributo(_Objeto, prop.Name).BandaAgrupamento))[0].ToString();//Nome da nva banda

                            // Reset for each column, so a column never inherits the previous
                            // column's band.
                            objbanda = null;
                            // Searches the top-level bands for the trimmed title. objbanda keeps
                            // the match for the child-band and ordering steps that follow.
                            foreach (Object banda1 in this.Bands)
                            {
                                banda = (DevExpress.XtraGrid.Views.BandedGrid.GridBand)banda1;
                                if (banda.Name == Titulo.Trim())
                                {
                                    // The name indexer returns the band just matched, and adding
                                    // the column to that band's Columns places the column inside
                                    // it.
                                    objbanda = this.Bands[Titulo.Trim()];//A banda então para de fazer a procura
                                    objbanda.Columns.Add(objcoluna);//Adiciona coluna a banda
                                    break;
                                }
                            }

                            //-->Verifica se existe alguma banda Filha para adicionar dentro dessa
                            if (((System.Object[])(Atributos.LeAtributo(_Objeto, prop.Name).BandaAgrupamento))[1] != null && (from x in ((System.String[])(((System.Object[])(Atributos.LeAtributo(_Objeto, prop.Name).BandaAgrupamento))[1])) select x).Count() > 0)
                            {
                                // Element 1 is a string array of child band names, processed in
                                // order. If a top-level band with that name already exists, it is
                                // moved under this column's band and the loop stops; otherwise an
                                // empty child band is added and the next name is tried. For
                                // example, with {"A","B"} where only B exists, a new child A is
                                // added, then B is moved under the band.
                                foreach (String bandafilha in (System.String[])((System.Object[])(Atributos.LeAtributo(_Objeto, prop.Name).BandaAgrupamento))[1])
                                {
                                    //--> O sistema precisa achar pelo nome da banda a banda que ela pertence, (verificar se já existem bandas abertas antes de adicionar novas, pois 
                                    //--> quando eu coloco subbandas deve se apontar para a banda correta).
                                    if (this.Bands[bandafilha] != null)
                                    {
                                        // Only the first existing name is moved; names after it in
                                        // the array are not handled for this column.
                                        objbanda.Children.Add(this.Bands[bandafilha]);
                                        break;
                                    }
                                    // AddBand adds a new, empty child band using the name as its
                                    // caption; no column is placed into it here.
                                    objbanda.Children.AddBand(bandafilha);//-->Ele cria uma banda vazia, para depois ser realocado via código também
                                }
                            }

                            //-->Alinha as banda na ordem em que foram definidas(quando existe mais de uma banda)
                            if (((System.Object[])(Atributos.LeAtributo(_Objeto, prop.Name).BandaAgrupamento))[3] != null)
                                this.Bands.MoveTo((Int32)((System.Object[])(Atributos.LeAtributo(_Objeto, prop.Name).BandaAgrupamento))[3], objbanda);

                            //-->Adiciona dados principais da coluna
                            objcoluna.AutoFillDown = true;
                            // Caption and Name both come from Titulo, so the column's Name is its
                            // display title; the third pass uses that Name to pick the column out
                            // of its band.
                            objcoluna.Caption = Atributos.LeAtributo(_Objeto, prop.Name).Titulo.ToString();
                            objcoluna.Name = Atributos.LeAtributo(_Objeto, prop.Name).Titulo.ToString();
                            // NomePropriedade becomes the FieldName that binds the column to data.
                            // The same FieldName is also the key used below to find or name the
                            // column's editor.
                            objcoluna.FieldName = Atributos.LeAtributo(_Objeto, prop.Name).NomePropriedade.ToString();
                            // Tamanho is converted through its text, so 120 and "120" both give a
                            // width of 120. Text that is not an integer makes Convert.ToInt32
                            // throw, which stops the rebuild midway.
                            objcoluna.Width = Convert.ToInt32(Atributos.LeAtributo(_Objeto, prop.Name).Tamanho.ToString());

                            //-->Aqui verificar para cada tag personalizada se é igual a alguma opção no switch, depois adiciona as opções, e retorna o controle certo no repository abaixo
                            Repositorio = null;
                            // Maps the property's TipoTemplate to a newly created in-place editor.
                            // A template type not listed here leaves Repositorio null, and that
                            // column keeps the grid's default editor for its data.
                            switch (Templates.LeTemplate(_Objeto, prop.Name).TipoTemplate)
                            {
                                // The Name set in each case is temporary: a new editor is renamed
                                // to the column's FieldName once added, and a reused editor
                                // replaces this object entirely.
                                case TiposTemplate.paisEditButton:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
                                    Repositorio.Name = "RepositorioButton";
                                    break;
                                case TiposTemplate.paisCalculadora:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
                                    Repositorio.Name = "RepositorioCalculadora";
                                    break;
                                case TiposTemplate.paisCbxCheck:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
                                    Repositorio.Name = "RepositorioCheckedComboBoxEdit";
                                    break;
                                case TiposTemplate.paisCheckbox:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                                    Repositorio.Name = "RepositorioCheckEdit";
                                    break;

                                case TiposTemplate.paisCorrente:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
                                    Repositorio.Name = "RepositorioColorEdit";
                                    break;

                                case TiposTemplate.paisCbx:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
                                    Repositorio.Name = "RepositorioComboBoxEdit";
                                    break;

                                case TiposTemplate.paisDetalhe:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
                                    Repositorio.Name = "RepositorioGridLookUpEdit";
                                    break;

                                // paisTexto and paisCpf share a plain text editor; the CpfCnpj
                                // field type further down adds a mask to such an editor.
                                case TiposTemplate.paisTexto:
                                case TiposTemplate.paisCpf:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                                    Repositorio.Name = "RepositorioTextEdit";
                                    break;

                                case TiposTemplate.paisData:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
                                    Repositorio.Name = "RepositorioDateEdit";
                                    break;

                                case TiposTemplate.paisHora:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
                                    Repositorio.Name = "RepositorioTimeEdit";
                                    break;

                                case TiposTemplate.paisPainelEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
                                    Repositorio.Name = "RepositorioPopupContainerEdit";
                                    break;

                                case TiposTemplate.paisSpin:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
                                    Repositorio.Name = "RepositorioSpinEdit";
                                    break;

                                case TiposTemplate.paisImagemCombo:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
                                    Repositorio.Name = "RepositorioImageComboBoxEdit";
                                    break;

                                case TiposTemplate.paisImagemMru:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
                                    Repositorio.Name = "RepositorioImageMRUEdit";
                                    break;

                                case TiposTemplate.paisImagemPicture:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
                                    Repositorio.Name = "RepositorioPictureEdit";
                                    break;

                                case TiposTemplate.paisMemo:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
                                    Repositorio.Name = "RepositorioMemoEdit";
                                    break;

                                case TiposTemplate.paisRadiogroup:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
                                    Repositorio.Name = "RepositorioRadioGroup";
                                    break;

                                case TiposTemplate.paisHyperlink:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
                                    Repositorio.Name = "RepositorioHyperLinkEdit";
                                    break;

                                case TiposTemplate.paisImagem:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
                                    Repositorio.Name = "RepositorioImageEdit";
                                    break;

                                case TiposTemplate.paisMemoEx:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
                                    Repositorio.Name = "RepositorioMemoExEdit";
                                    break;

                                case TiposTemplate.paisBarra:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
                                    Repositorio.Name = "RepositorioProgressBarControl";
                                    break;

                                case TiposTemplate.paisMarqee:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
                                    Repositorio.Name = "RepositorioMarqeeProgressBarControl";
                                    break;

                                case TiposTemplate.paisLookup:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                                    Repositorio.Name = "RepositorioLookUpEdit";
                                    break;

                                case TiposTemplate.paisTrackBar:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
                                    Repositorio.Name = "RepositorioTrackBarControl";
                                    break;

                                case TiposTemplate.paisTrackBarRange:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemRangeTrackBar();
                                    Repositorio.Name = "RepositorioRangeTrackBarControl";
                                    break;

                                case TiposTemplate.paisFonteTexto:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
                                    Repositorio.Name = "RepositorioFontEdit";
                                    break;

                                case TiposTemplate.paisZoomTrackBar:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
                                    Repositorio.Name = "RepositorioZoomTrackBar";
                                    break;

                                case TiposTemplate.paisRich:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
                                    Repositorio.Name = "RepositorioRichTextEdit";
                                    break;
                            }

                            // Editor lookup, ReadOnly, registration and Fixed apply only to
                            // columns whose template produced an editor.
                            if (Repositorio != null)
                            {
                                //-->Verifica se o objeto de controle já existe ou não, se não cria ele com base nos dados da coluna
                                MesmoNome = false;
                                // Editors are matched by a Name equal to the column's FieldName.
                                // Every column bound to the same field, in this or an earlier
                                // assignment, therefore shares one editor and its settings, and
                                // the editor just created is dropped.
                                foreach (RepositoryItem obj in this.GridControl.RepositoryItems)
                                {
                                    if (obj.Name == objcoluna.FieldName)
                                    {
                                        // From here on, Repositorio refers to the existing editor,
                                        // so ReadOnly and the masks below change that shared
                                        // editor.
                                        Repositorio = obj;
                                        MesmoNome = true;
                                        break;
                                    }
                                }

                                //-->Verifica se é somente leitura
                                Repositorio.ReadOnly = Templates.LeTemplate(_Objeto, prop.Name).ReadOnly;

                                //-->Caso seja novo adiciona na lista de repository, caso não seja novo ele só associa a coluna do repository novo ao antigo
                                if (!MesmoNome)
                                {
                                    // The editor is registered with the grid first, and its name
                                    // is then set to FieldName so the lookup above finds it for
                                    // later columns and later assignments.
                                    this.GridControl.RepositoryItems.Add(Repositorio);

                                    Repositorio.Name = objcoluna.FieldName;
                                    // AutoHeight is turned off only for newly added editors;
                                    // reused ones keep whatever setting they already have.
                                    Repositorio.AutoHeight = false;
                                }

                                // The shared editor becomes the column's in-place editor, so
                                // EditFormat changes made through ColumnEdit below affect every
                                // column using it.
                                objcoluna.ColumnEdit = Repositorio;
                                // Fixed comes from TravarColuna, pinning the column to one side of
                                // the view unless it is None.
                                objcoluna.Fixed = Templates.LeTemplate(_Objeto, prop.Name).TravarColuna;
                            }

                            //-->Configura Display do grid(formatação de exibição de valores dos campos)
                            if (Atributos.LeAtributo(_Objeto, prop.Name).TipoCampo.Equals(TiposdeCampos.Moeda))
                            {
                                // Moeda: "c" shows the value in the current culture's currency,
                                // for example 1234.5 as $1,234.50 under en-US. Editing uses "n",
                                // so the number is typed without the symbol (1,234.50).
                                objcoluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                objcoluna.DisplayFormat.FormatString = "c";
                                // EditFormat is set only when the column has an editor; columns
                                // without one get the display format alone.
                                if (objcoluna.ColumnEdit != null)
                                {
                                    objcoluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                    objcoluna.ColumnEdit.EditFormat.FormatString = "n";
                                }
                                // The footer summary uses the same currency format, and the group
                                // summary built further down starts from this DisplayFormat.
                                objcoluna.SummaryItem.DisplayFormat = "{0:c}";//Valores sumarizados
                                objcoluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;

                            }
                            else if (Atributos.LeAtributo(_Objeto, prop.Name).TipoCampo.Equals(TiposdeCampos.Moeda_3))
                            {
                                objcoluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                // Moeda_3 works like Moeda with three decimals: 1234.5 shows as
                                // $1,234.500 under en-US and edits as 1,234.500.
                                objcoluna.DisplayFormat.FormatString = "c3";
                                if (objcoluna.ColumnEdit != null)
                                {
                                    objcoluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                    objcoluna.ColumnEdit.EditFormat.FormatString = "n3";
                                }
                                objcoluna.SummaryItem.DisplayFormat = "{0:c3}";
                                objcoluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            }
                            else if (Atributos.LeAtributo(_Objeto, prop.Name).TipoCampo.Equals(TiposdeCampos.Decimal))
                            {
                                objcoluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                // Decimal uses "n" for both display and editing, with group
                                // separators and two decimals, for example 1234.5 becomes 1,234.50
                                // under en-US.
                                objcoluna.DisplayFormat.FormatString = "n";
                                if (objcoluna.ColumnEdit != null)
                                {
                                    objcoluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                    objcoluna.ColumnEdit.EditFormat.FormatString = "n";
                                }
                                objcoluna.SummaryItem.DisplayFormat = "{0:n}";
                                objcoluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            }
                            else if (Atributos.LeAtributo(_Objeto, prop.Name).TipoCampo.Equals(TiposdeCampos.Decimal_3))
                            {
                                objcoluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                // Decimal_3 uses "n3" throughout, so 1234.5 becomes 1,234.500
                                // under en-US.
                                objcoluna.DisplayFormat.FormatString = "n3";
                                if (objcoluna.ColumnEdit != null)
                                {
                                    objcoluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                    objcoluna.ColumnEdit.EditFormat.FormatString = "n3";
                                }
                                objcoluna.SummaryItem.DisplayFormat = "{0:n3}";
                                objcoluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            }
                            else if (Atributos.LeAtributo(_Objeto, prop.Name).TipoCampo.Equals(TiposdeCampos.Int32))
                            {
                                objcoluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                // "d" prints an integer with no group separators or decimals, for
                                // example 1234 stays 1234 and -7 stays -7.
                                objcoluna.DisplayFormat.FormatString = "d";
                                if (objcoluna.ColumnEdit != null)
                                {
                                    objcoluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                    objcoluna.ColumnEdit.EditFormat.FormatString = "d";
                                }
                                objcoluna.SummaryItem.DisplayFormat = "{0:d}";
                                objcoluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            }
                            else if (Atributos.LeAtributo(_Objeto, prop.Name).TipoCampo.Equals(TiposdeCampos.Null))
                            {
                                //Não é formatado 
                                objcoluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                // The Null type keeps the Numeric format type with an empty format
                                // string, so values show in their plain text form. Its summary
                                // DisplayFormat is left unchanged.
                                objcoluna.DisplayFormat.FormatString = "";
                                if (objcoluna.ColumnEdit != null)
                                {
                                    objcoluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                    objcoluna.ColumnEdit.EditFormat.FormatString = "";
                                }
                                objcoluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            }
                            else if (Atributos.LeAtributo(_Objeto, prop.Name).TipoCampo.Equals(TiposdeCampos.Int64))
                            {
                                objcoluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                                // The custom pattern adds group separators and up to four decimals
                                // without trailing zeros: 1234567.25 becomes 1,234,567.25 under
                                // en-US. Zero formats as empty text, because every placeholder is
                                // optional.
                                objcoluna.DisplayFormat.FormatString = "##,###.####";
                                if (objcoluna.ColumnEdit != null)
                                {
                                    objcoluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                                    objcoluna.ColumnEdit.EditFormat.FormatString = "##,###.####";
                                }
                                objcoluna.SummaryItem.DisplayFormat = "{0:##,###.####}";
                                objcoluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            }
                            else if (Atributos.LeAtributo(_Objeto, prop.Name).TipoCampo.Equals(TiposdeCampos.DataHora))
                            {
                                objcoluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                // Day, month, four-digit year and 24-hour time with seconds. None
                                // of the date types set a summary display format.
                                objcoluna.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                                if (objcoluna.ColumnEdit != null)
                                {
                                    objcoluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                    objcoluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                                }
                            }
                            else if(Atributos.LeAtributo(_Objeto, prop.Name).TipoCampo.Equals(TiposdeCampos.UInteger))
                            {
                                // UInteger uses the same "d" format as Int32 but sets no summary
                                // display format.
                                objcoluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                objcoluna.DisplayFormat.FormatString = "d";
                                if (objcoluna.ColumnEdit != null)
                                {
                                    objcoluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                    objcoluna.ColumnEdit.EditFormat.FormatString = "d";
                                }
                            }
                            else if(Atributos.LeAtributo(_Objeto, prop.Name).TipoCampo.Equals(TiposdeCampos.Data))
                            {
                                objcoluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                // Data and DataSmall both show the date only, as
                                // day/month/four-digit year.
                                objcoluna.DisplayFormat.FormatString = "dd/MM/yyyy";
                                if (objcoluna.ColumnEdit != null)
                                {
                                    objcoluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                    objcoluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                                }
                            }
                            else if(Atributos.LeAtributo(_Objeto, prop.Name).TipoCampo.Equals(TiposdeCampos.DataSmall))
                            {
                                objcoluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                objcoluna.DisplayFormat.FormatString = "dd/MM/yyyy";
                                if (objcoluna.ColumnEdit != null)
                                {
                                    objcoluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                    objcoluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                                }
                            }
                            else if (Atributos.LeAtributo(_Objeto, prop.Name).TipoCampo.Equals(TiposdeCampos.CpfCnpj))
                            {
                                // A field with no text editor keeps its editor as it is, without the mask.
                                if (Repositorio is DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)
                                {
                                    ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)Repositorio).Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
                                    ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)Repositorio).Mask.EditMask = @"\d{3}\.\d{3}\.\d{3}-\d{2}|\d{2}\.\d{3}\.\d{3}/\d{4}-\d{2}";
                                    ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)Repositorio).Mask.UseMaskAsDisplayFormat = true;
                                    ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)Repositorio).Mask.SaveLiteral = true;
                                    ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)Repositorio).Mask.IgnoreMaskBlank = true;
                                }
                                // The mask set just above accepts digit groups shaped either
                                // 3.3.3-2 or 2.3.3/4-2, is also used as the display format, stores
                                // the dots, slash and dash with the value and allows blanks. The
                                // right alignment applies whether or not the mask was set.
                                objcoluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            }
                            else if(Atributos.LeAtributo(_Objeto, prop.Name).TipoCampo.Equals(TiposdeCampos.Senha))
                            {
                                ((DevExpress.XtraEditors.Repository.RepositoryItemTextEdit)Repositorio).PasswordChar = '*';
                            }
                            else if(Atributos.LeAtributo(_Objeto, prop.Name).TipoCampo.Equals(TiposdeCampos.Imagem))
                            {
                                // Exact type comparison, so only a plain image editor gets Stretch
                                // sizing; any other editor on an Imagem field is left as it is.
                                if (Repositorio.GetType() == typeof(DevExpress.XtraEditors.Repository.RepositoryItemImageEdit))
                                    ((DevExpress.XtraEditors.Repository.RepositoryItemImageEdit)Repositorio).SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
                            }

                            //-->Configura sumarização(caso exista)
                            if (!(Templates.LeTemplate(_Objeto, prop.Name).TipoSumarizacao == DevExpress.Data.SummaryItemType.None))
                            {
                                // Any column with a summary turns on group footers and the view
                                // footer for the whole view. Nothing in this setter turns them off
                                // again, so they stay on for later columns and later assignments.
                                this.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
                                this.OptionsView.ShowFooter = true;
                                
                                // Average, Max, Min and Sum get a text prefix. Count, Custom and
                                // None keep an empty prefix, so their group format is just the
                                // DisplayFormat.
                                Sumarizacao = string.Empty;

                                switch (Templates.LeTemplate(_Objeto, prop.Name).TipoSumarizacao)
                                {
                                    case DevExpress.Data.SummaryItemType.Average:
                                        Sumarizacao = "Méd=";
                                        break;
                                    case DevExpress.Data.SummaryItemType.Count:
                                        break;
                                    case DevExpress.Data.SummaryItemType.Custom:
                                        break;
                                    case DevExpress.Data.SummaryItemType.Max:
                                        Sumarizacao = "Máx=";
                                        break;
                                    case DevExpress.Data.SummaryItemType.Min:
                                        Sumarizacao = "Mín=";
                                        break;
                                    case DevExpress.Data.SummaryItemType.None:
                                        break;
                                    case DevExpress.Data.SummaryItemType.Sum:
                                        Sumarizacao = "Soma=";
                                        break;
                                }

                                // The footer summary uses SummaryItem.DisplayFormat without the
                                // prefix. The group summary added next appears in this column's
                                // group footer as prefix plus format: Sum on a Moeda column gives
                                // Soma={0:c}, or {0:c} when UsaFormatacaoSumarizacao is false.
                                objcoluna.SummaryItem.SummaryType = Templates.LeTemplate(_Objeto, prop.Name).TipoSumarizacao;

                                /*Summary Types*/
                                this.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[]{ 
                                    new DevExpress.XtraGrid.GridGroupSummaryItem(Templates.LeTemplate(_Objeto, prop.Name).TipoSumarizacao,//Definido em pais
                                        objcoluna.FieldName,
                                        objcoluna,
                                        (_UsaFormatacaoSumarizacao == true ? (Sumarizacao + objcoluna.SummaryItem.DisplayFormat) : objcoluna.SummaryItem.DisplayFormat))});//Define a Mascara em Total do campo
                            }

                            //-->Define se a coluna é visivel, e pode filtrar
                            objcoluna.Visible = (Atributos.LeAtributo(_Objeto, prop.Name).Visivel.ToString().Equals("True") ? true : false);
                            // Visivel is compared as text, so only a value whose ToString is
                            // exactly True makes the column visible, and hidden columns are
                            // skipped by the positioning pass. AllowFilter is taken directly from
                            // PermiteFiltro.
                            objcoluna.OptionsFilter.AllowFilter = Templates.LeTemplate(_Objeto, prop.Name).PermiteFiltro;
                        }
                    }//-->Fim das propriedades

                    //-->Ordena colunas na banda(um laço for só resolve, pois só precisa criar um índice para ordem de exibição)
                    foreach (Object prop1 in _Objeto.GetType().GetProperties())
                    {
                        // Third pass. Runs only after every column exists, because
                        // SetColumnPosition arranges a column relative to the other columns in its
                        // band.
                        prop = (PropertyInfo)prop1;

                        if (!(Atributos.LeAtributo(_Objeto, prop.Name).Campo.ToString().Equals(string.Empty)) && !(Atributos.LeAtributo(_Objeto, prop.Name).NuncaMostrar))//-->Foi informado um nome de campo, logo a propriedade é válida
                        {
                            // The column for this property is fetched from the view's Columns by
                            // the property's name.
                            objcoluna = this.Columns[prop.Name];
                            if (objcoluna.Visible)
                            {
                                // Element 2 is the row inside the band (0 when null), and
                                // OrdemVisualizacao is the position in that row. For example,
                                // element 2 = 1 and OrdemVisualizacao = 3 place the column at row
                                // 1, position 3, of its band.
                                TempNum = ((System.Object[])(Atributos.LeAtributo(_Objeto, prop.Name).BandaAgrupamento))[2] != null ? (Int32)((System.Object[])(Atributos.LeAtributo(_Objeto, prop.Name).BandaAgrupamento))[2] : 0;
                                // The column is passed in through its OwnerBand's Columns, looked
                                // up by Name, which is the Titulo set in the second pass.
                                this.SetColumnPosition(objcoluna.OwnerBand.Columns[objcoluna.Name], TempNum, Convert.ToInt32(Atributos.LeAtributo(_Objeto, prop.Name).OrdemVisualizacao));
                            }
                        }

                    }

                    //-->Calcula Tamanho automático do campo na banda que precisa
                    foreach (Object banda1 in this.Bands)
                    {
                        // Sizes each top-level band to its widest row: column widths are summed
                        // per RowIndex, and the largest sum becomes the band's width.
                        banda = (DevExpress.XtraGrid.Views.BandedGrid.GridBand)banda1;

                        Alinhamento = QtdeAnt = 0;

                        // Columns are copied into a list, so they can be sorted by RowIndex
                        // without changing the band's own collection.
                        objlista = new List<BandedGridColumn>();
                        foreach (Object coluna1 in banda.Columns)
                        {
                            objcoluna = (DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn)coluna1;
                            objlista.Add(objcoluna);
                        }

                        TempNum = 0;
                        // Example: widths 100 and 80 on row 0 and 150 on row 1. Row 0 sums to
                        // QtdeAnt 180; when row 1 starts, Alinhamento becomes 180 and QtdeAnt
                        // restarts at 150; the check after the loop keeps 180 as the band width.
                        foreach (BandedGridColumn cols in (from x in objlista select x).OrderBy(x => x.RowIndex))
                        {
                            objcoluna = cols;
                            // TempNum starts at 0, so the first columns accumulate here only when
                            // they sit on row 0. Otherwise the else branch opens a new sum at the
                            // first column.
                            if (objcoluna.RowIndex == TempNum)
                                QtdeAnt = QtdeAnt + objcoluna.Width;
                            else
                            {
                                if (Alinhamento < QtdeAnt)
                                    Alinhamento = QtdeAnt;

                                // Switching TempNum to the new row means that the following
                                // columns on the same row are added to QtdeAnt.
                                TempNum = objcoluna.RowIndex;
                                QtdeAnt = objcoluna.Width;
                            }
                        }

                        // The last row is compared after the loop, because the else branch closes
                        // a row only when a new one begins. A band with no columns ends with a
                        // width of 0.
                        if (Alinhamento < QtdeAnt)
                            Alinhamento = QtdeAnt;

                        banda.Width = Alinhamento;
                    }

                }
            }


        #endregion
    }
}
