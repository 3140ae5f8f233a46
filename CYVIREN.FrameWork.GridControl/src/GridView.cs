/*
 * Builds a DevExpress grid view's columns, editors, formats and summaries from annotations on a
 * template object each time Template is assigned. The setter clears the existing columns and group
 * summaries, then walks the template's properties. It looks each one up through
 * Atributos.LeAtributo and Templates.LeTemplate, or, when ObjetoCriado is true, reads the
 * attributes on the descriptors returned by the object's own GetProperties method. For every
 * property it includes, it creates a GridColumn, picks or reuses an editor registered in the grid
 * control's RepositoryItems under the column's field name, applies formats, footers, visibility
 * and order, and collects the column in a list. Only after all properties are processed are the
 * columns added, sorted by VisibleIndex. ObjetoCriado and UsaFormatacaoSumarizacao are read only
 * during that assignment, so they must be set before Template.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Linq;
using System.Reflection;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using DevExpress.Data;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;

namespace CYVIREN.FrameWork.GridControl
{
    /// <summary>
    /// Grid view that builds its columns from a template object's property annotations whenever
    /// Template is assigned. Each assignment first clears the current columns, then adds the new
    /// ones.
    /// </summary>
    public class GridView:DevExpress.XtraGrid.Views.Grid.GridView
    {
        #region Variáveis
        /// <summary>
        /// Read only by the Template setter, where it selects how annotations are obtained. False
        /// means each reflected property is looked up through Atributos and Templates; true means
        /// the template's own GetProperties is called and its descriptors' attributes are used.
        /// Changing this flag after Template has been assigned rebuilds nothing; Template has to be
        /// assigned again for the new mode to take effect.
        /// </summary>
        private bool _ObjetoCriado;
        /// <summary>
        /// Decides whether each group summary format gets a prefix such as "Soma=" or "Méd=" in
        /// front of the column's summary format. True by default. Like ObjetoCriado, it is
        /// consulted only while Template is being assigned, so it must be set beforehand to affect
        /// the footers built from that template.
        /// </summary>
        private bool _UsaFormatacaoSumarizacao = true;
        /// <summary>
        /// Editor for the property currently being processed, kept as a field rather than a local.
        /// It is reset to null before each editor switch, then holds either a freshly created item
        /// or an existing one found in the grid control's RepositoryItems. After the setter
        /// finishes it still points at the last processed column's editor, or null.
        /// </summary>
        private RepositoryItem Repositorio;
        /// <summary>
        /// Backing field for Template. It keeps whatever was last assigned, including null, and the
        /// setter reads the template's properties through it.
        /// </summary>
        private object _Objeto=null;
        /// <summary>
        /// Component container created in InitializeComponent and released in Dispose when
        /// disposing is true.
        /// </summary>
        private IContainer components = null;
        #endregion

        #region Construtores
        /// <summary>
        /// Creates the view without an owner grid. The Template setter reaches
        /// GridControl.RepositoryItems on a null template and whenever an editor is created, so
        /// Template should be assigned only once the view belongs to a grid control.
        /// </summary>
        public GridView()
            : base()
        {
            // Both constructors run InitializeComponent, so the container and the placeholder
            // editor exist however the view was created.
            InitializeComponent();
            
        }

        /// <summary>
        /// Passes the owner grid to the base view, so GridControl is already available when
        /// Template is assigned.
        /// </summary>
        public GridView(GridControl ownerGrid)
            : base(ownerGrid)
        {
            // Same setup as the parameterless constructor; the owner grid plays no part in it.
            InitializeComponent();
            
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// The DefaultValue matches the field's initial false, so a designer serializes this
        /// property only when it has been set to true.
        /// </summary>
        [DefaultValue(false)]
        public bool ObjetoCriado
        {
            get { return _ObjetoCriado; }
            set { _ObjetoCriado = value; }
        }

        /// <summary>
        /// The DefaultValue matches the field initializer true, so only a false value is written
        /// out by a designer.
        /// </summary>
        [DefaultValue(true)]
        public bool UsaFormatacaoSumarizacao
        {
            get { return _UsaFormatacaoSumarizacao; }
            set { _UsaFormatacaoSumarizacao = value; }
        }

        
        /// <summary>
        /// Template setter needs the view attached to a grid control, because it reads
        /// this.GridControl.RepositoryItems. Every assignment runs the full rebuild, even when the
        /// same object is assigned again. Columns come back built from the current annotations and
        /// the current ObjetoCriado and UsaFormatacaoSumarizacao values.
        /// </summary>
        [DefaultValue(null)]
        public object Template
        {
            // Returns the stored object as it was assigned; reading it rebuilds nothing.
            get { return _Objeto; }

            // The order is: store the value, clear the columns and group summaries, build the new
            // columns into a private list, and add them to the view last. If anything throws while
            // a property is being processed, such as a failed conversion, the old columns are
            // already gone and none of the new ones reach the view, because the adding loop runs
            // only after every property succeeds.
            set
            {
                // The value is stored before any rebuilding, so the getter returns the new
                // template even if the rebuild below throws.
                _Objeto = value;
                if (_Objeto == null)
                    value = null;

                // Columns are collected here first and added to the view only at the end, ordered
                // by VisibleIndex.
                List<GridColumn> ColunasGrid = new List<GridColumn>();
                // Columns are always cleared before rebuilding, so assigning the same template
                // twice does not duplicate them.
                if (this.Columns.Count > 0)
                    this.Columns.Clear();
                // Group summaries are cleared unconditionally because each item built below holds
                // a reference to a GridColumn of the previous build. Without this, every
                // assignment would append another set of group summary items beside the old ones.
                this.GroupSummary.Clear();

                // A null template leaves the view with no columns. It also empties the grid
                // control's whole RepositoryItems collection, including editors this view did not
                // add.
                if (value == null)
                {
                    // After this clear the name lookup below finds nothing, so the next non-null
                    // assignment creates and registers every editor anew.
                    this.GridControl.RepositoryItems.Clear();
                }
                else
                {
                    // Two ways to read the annotations. When ObjetoCriado is false, each public
                    // property is looked up through Atributos.LeAtributo and Templates.LeTemplate.
                    // When it is true, the object's own GetProperties method is called, so
                    // annotations it already holds are used as they are.
                    if (!ObjetoCriado)
                    {
                        #region Cria por Reflexão
                        ///Captura a Propriedade na Classe
                        foreach (PropertyInfo Propriedade in _Objeto.GetType().GetProperties())
                        {
                            ///Se o Campo não estiver vazio continua procedimento
                            GridColumn Coluna = new GridColumn();
                            // A property becomes a column only when its Campo is non-empty and
                            // NuncaMostrar is not true. Every other property is skipped entirely:
                            // no editor, no filter setting, no summary.
                            if (!Atributos.LeAtributo(_Objeto, Propriedade.Name).Campo.ToString().Equals("")
                                && (!Atributos.LeAtributo(_Objeto, Propriedade.Name).NuncaMostrar.Equals(true) ))
                            {
                                ///Faz o Grid Receber as descrições dos Campos
                                Coluna.Caption = Atributos.LeAtributo(_Objeto, Propriedade.Name).Titulo.ToString();
                                // Name and Caption both come from Titulo, while FieldName comes
                                // from NomePropriedade. For example, a property titled "Valor"
                                // bound to field "Preco" shows the header "Valor", gets the column
                                // name "Valor" and reads data from "Preco". Each setting is
                                // fetched with its own LeAtributo call for the same property.
                                Coluna.Name = Atributos.LeAtributo(_Objeto, Propriedade.Name).Titulo.ToString();
                                
                                ///Seta os nomes das Propriedades na Coluna
                                Coluna.FieldName = Atributos.LeAtributo(_Objeto, Propriedade.Name).NomePropriedade.ToString();

                                ///Seta o tamanho estilo WIDTH de html da coluna
                                Coluna.Width = Convert.ToInt32(Atributos.LeAtributo(_Objeto, Propriedade.Name).Tamanho.ToString());

                                ///Chama o tipo de Repositorio pelo nome da Propriedade que foi enviada
                                Repositorio = null;
                                // Maps the template kind to an editor. An unlisted kind leaves
                                // Repositorio null, and such a column gets no editor, no read-only
                                // flag and no frozen setting.
                                switch (Templates.LeTemplate(_Objeto, Propriedade.Name).TipoTemplate)
                                {
                                    // The editor is chosen from the template annotation,
                                    // independently of TipoCampo, which chooses the formats below.
                                    // A property with TiposTemplate.Calculadora and TipoCampo
                                    // Moeda, for example, gets a calculator editor that displays
                                    // currency. The name given in each case is temporary. It is
                                    // replaced by the FieldName if the editor gets registered, and
                                    // the editor itself is dropped if one with that FieldName
                                    // already exists.
                                    case TiposTemplate.Botao:
                                        Repositorio = new RepositoryItemButtonEdit();
                                        Repositorio.Name = "RepositorioButton";
                                        break;
                                    case TiposTemplate.Calculadora:
                                        Repositorio = new RepositoryItemCalcEdit();
                                        Repositorio.Name = "RepositorioCalculadora";
                                        break;
                                    case TiposTemplate.CheckedComboBox:
                                        Repositorio = new RepositoryItemCheckedComboBoxEdit();
                                        Repositorio.Name = "RepositorioCheckedComboBoxEdit";
                                        break;
                                    case TiposTemplate.CheckEdit:
                                        Repositorio = new RepositoryItemCheckEdit();
                                        Repositorio.Name = "RepositorioCheckEdit";
                                        break;
                                    case TiposTemplate.Cor:
                                        Repositorio = new RepositoryItemColorEdit();
                                        Repositorio.Name = "RepositorioColorEdit";
                                        break;
                                    case TiposTemplate.ComboBoxEdit:
                                        Repositorio = new RepositoryItemComboBox();
                                        Repositorio.Name = "RepositorioComboBoxEdit";
                                        break;
                                    case TiposTemplate.GridPesquisa:
                                        Repositorio = new RepositoryItemGridLookUpEdit();
                                        Repositorio.Name = "RepositorioGridLookUpEdit";
                                        break;
                                    case TiposTemplate.TextEditFaceTime:
                                    // TextEditFaceTime and Texto share the plain text editor. The
                                    // MascaraProcesso and Senha formats below cast Repositorio
                                    // with "as RepositoryItemTextEdit". That cast gives null for
                                    // an editor that is not a RepositoryItemTextEdit or derived
                                    // from it, so those formats rely on a matching TiposTemplate.
                                    case TiposTemplate.Texto:
                                        Repositorio = new RepositoryItemTextEdit();
                                        Repositorio.Name = "RepositorioTextEdit";
                                        break;
                                    // Data here picks the date editor. The TipoCampo.Data
                                    // formatting further down is decided separately, so either one
                                    // can appear without the other.
                                    case TiposTemplate.Data:
                                        Repositorio = new RepositoryItemDateEdit();
                                        Repositorio.Name = "RepositorioDateEdit";
                                        break;
                                    case TiposTemplate.Hora:
                                        Repositorio = new RepositoryItemTimeEdit();
                                        Repositorio.Name = "RepositorioTimeEdit";
                                        break;
                                    case TiposTemplate.PopupContainer:
                                        Repositorio = new RepositoryItemPopupContainerEdit();
                                        Repositorio.Name = "RepositorioPopupContainerEdit";
                                        break;
                                    case TiposTemplate.SpinEdit:
                                        Repositorio = new RepositoryItemSpinEdit();
                                        Repositorio.Name = "RepositorioSpinEdit";
                                        break;
                                    case TiposTemplate.ImageComboBoxEdit:
                                        Repositorio = new RepositoryItemImageComboBox();
                                        Repositorio.Name = "RepositorioImageComboBoxEdit";
                                        break;
                                    case TiposTemplate.MRUEdit:
                                        Repositorio = new RepositoryItemMRUEdit();
                                        Repositorio.Name = "RepositorioImageMRUEdit";
                                        break;
                                    case TiposTemplate.PictureEdit:
                                        Repositorio = new RepositoryItemPictureEdit();
                                        Repositorio.Name = "RepositorioPictureEdit";
                                        break;
                                    case TiposTemplate.MemoEdit:
                                        Repositorio = new RepositoryItemMemoEdit();
                                        Repositorio.Name = "RepositorioMemoEdit";
                                        break;
                                    case TiposTemplate.RadioGroup:
                                        Repositorio = new RepositoryItemRadioGroup();
                                        Repositorio.Name = "RepositorioRadioGroup";
                                        break;
                                    case TiposTemplate.HyperLinkEdit:
                                        Repositorio = new RepositoryItemHyperLinkEdit();
                                        Repositorio.Name = "RepositorioHyperLinkEdit";
                                        break;
                                    // ImageEdit is the only case here that creates exactly a
                                    // RepositoryItemImageEdit. TipoCampo.ImagemEdit switches to
                                    // zoom only for that exact type, so an ImagemEdit field with
                                    // TiposTemplate.PictureEdit gets a picture editor and no
                                    // size-mode change.
                                    case TiposTemplate.ImageEdit:
                                        Repositorio = new RepositoryItemImageEdit();
                                        Repositorio.Name = "RepositorioImageEdit";
                                        break;
                                    case TiposTemplate.MemoExEdit:
                                        Repositorio = new RepositoryItemMemoExEdit();
                                        Repositorio.Name = "RepositorioMemoExEdit";
                                        break;
                                    case TiposTemplate.ProgressBarControl:
                                        Repositorio = new RepositoryItemProgressBar();
                                        Repositorio.Name = "RepositorioProgressBarControl";
                                        break;
                                    case TiposTemplate.MarqeeProgressBarControl:
                                        Repositorio = new RepositoryItemMarqueeProgressBar();
                                        Repositorio.Name = "RepositorioMarqeeProgressBarControl";
                                        break;
                                    case TiposTemplate.LookUpEdit:
                                        Repositorio = new RepositoryItemLookUpEdit();
                                        Repositorio.Name = "RepositorioLookUpEdit";
                                        break;
                                    case TiposTemplate.TrackBarControl:
                                        Repositorio = new RepositoryItemTrackBar();
                                        Repositorio.Name = "RepositorioTrackBarControl";
                                        break;
                                    case TiposTemplate.RangeTrackBarControl:
                                        Repositorio = new RepositoryItemRangeTrackBar();
                                        Repositorio.Name = "RepositorioRangeTrackBarControl";
                                        break;
                                    case TiposTemplate.FontEdit:
                                        Repositorio = new RepositoryItemFontEdit();
                                        Repositorio.Name = "RepositorioFontEdit";
                                        break;
                                    case TiposTemplate.ZoomTrackBar:
                                        Repositorio = new RepositoryItemZoomTrackBar();
                                        Repositorio.Name = "RepositorioZoomTrackBar";
                                        break;
                                    case TiposTemplate.RichTextEdit:
                                        Repositorio = new RepositoryItemRichTextEdit();
                                        Repositorio.Name = "RepositorioRichTextEdit";
                                        break;
                                    default:
                                        break;
                                }

                                ///Se o Repositorio não estiver Nulo, ou seja, o outro Campo nunca foi criado, Cria o Repositorio na Colecao
                                if (Repositorio != null)
                                {
                                    ///Verifica se o grid já não possui o repositorio criado!
                                    bool Criado = false;

                                    // Editors are shared by field name. A new editor is renamed to
                                    // the column's FieldName below, so the next assignment with
                                    // the same field finds it here and reuses it instead of adding
                                    // a duplicate.
                                    foreach (RepositoryItem NomeMetodo in this.GridControl.RepositoryItems)
                                    {
                                        // Case-sensitive exact match on the item's Name. Any item
                                        // in the collection with that name is reused, whatever its
                                        // editor type. For example, if field "Preco" was first
                                        // registered with a calculator editor, a later template
                                        // that maps "Preco" to SpinEdit still gets the calculator
                                        // editor, and the new spin editor is never registered.
                                        if ((NomeMetodo).Name == Coluna.FieldName)
                                        {
                                            // The editor just created in the switch is dropped
                                            // here, and the registered one takes its place. Every
                                            // later setting in this pass, such as ReadOnly,
                                            // EditFormat, masks and size mode, goes to that shared
                                            // instance.
                                            Repositorio = NomeMetodo;
                                            Criado = true;
                                            break;
                                        }
                                    }

                                    // Read-only is applied before the reuse check, so an existing
                                    // editor picks up the flag from the current template. Every
                                    // column sharing that editor sees the change.
                                    Repositorio.ReadOnly = Templates.LeTemplate(_Objeto, Propriedade.Name).ReadOnly;
                                    // Only editors seen for the first time are registered, renamed
                                    // and have AutoHeight turned off. A reused editor keeps the
                                    // name and AutoHeight it already has.
                                    if (!Criado)
                                    {
                                        ///Passa nomes distintos de Repositorio
                                        this.GridControl.RepositoryItems.Add(Repositorio);
                                        // The type name given in the switch is only temporary.
                                        // Once the editor is registered, its name becomes the
                                        // FieldName so the lookup above can find it.
                                        Repositorio.Name = Coluna.FieldName;

                                        // Automatic height is turned off so the editor keeps to
                                        // the grid's row height.
                                        Repositorio.AutoHeight = false;
                                    }
                                    ///Coloca as Colunas no Repositorio   
                                    Coluna.ColumnEdit = Repositorio;

                                    // Freezing is set only inside this block, so a column with no
                                    // editor is never frozen.
                                    Coluna.Fixed = Templates.LeTemplate(_Objeto, Propriedade.Name).TravarColuna; 
                                    
                                }

                                // The filter option is applied to every included column, whether
                                // or not it has an editor.
                                Coluna.OptionsFilter.AllowFilter = Templates.LeTemplate(_Objeto, Propriedade.Name).PermiteFiltro;

                                // The column is listed before formatting, but the list holds the
                                // same object, so the changes made below still appear in the grid.
                                ColunasGrid.Add(Coluna);

                            ///Faz a formatação conforme configurado na propriedade TipoCampo em Atributos das propriedades
                            if (Atributos.LeAtributo(_Objeto, Propriedade.Name).TipoCampo.Equals(TiposdeCampos.Moeda))
                            {
                                // Each formatting branch below that touches ColumnEdit assumes the
                                // template kind produced an editor. A TipoCampo with a format
                                // therefore needs a TiposTemplate that is mapped in the switch.
                                Coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                // "c" shows currency in the current culture, for example 1234.5 as
                                // "$1,234.50" under en-US. Editing uses plain "n", so the same
                                // value appears as "1,234.50".
                                Coluna.DisplayFormat.FormatString = "c";
                                // ColumnEdit is the editor chosen above, possibly shared through
                                // reuse. Setting its EditFormat therefore changes editing for
                                // every column bound to the same item. The last template processed
                                // decides what they all show while editing.
                                Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "n";
                                // This column summary format is read again by the group summary
                                // block below. That is why formatting has to run before the
                                // summary code; reordering them would build group footers from the
                                // format of a previous step.
                                Coluna.SummaryItem.DisplayFormat = "{0:c}";
                                // On this path currency, numeric, date, time, percentage, mask and
                                // progress kinds are centered. The ObjetoCriado path applies the
                                // same formats but centers only Progressbar columns.
                                Coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                            }
                            else if (Atributos.LeAtributo(_Objeto, Propriedade.Name).TipoCampo.Equals(TiposdeCampos.MoedaPrecisao3casas))
                            {
                                Coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                // "c3" and "n3" keep three decimals, for example 1234.5 shows as
                                // "$1,234.500" and edits as "1,234.500" under en-US.
                                Coluna.DisplayFormat.FormatString = "c3";
                                // Same shared-editor effect as for Moeda: the three-decimal edit
                                // format applies to every column using this editor.
                                Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "n3";
                                Coluna.SummaryItem.DisplayFormat = "{0:c3}";
                                Coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                            }
                            else if (Atributos.LeAtributo(_Objeto, Propriedade.Name).TipoCampo.Equals(TiposdeCampos.Numerico))
                            {
                                // "n" uses the culture's default number of decimals, for example
                                // 1234.5 shows as "1,234.50" under en-US. Edit and summary formats
                                // match the display.
                                Coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                Coluna.DisplayFormat.FormatString = "n";
                                Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "n";
                                Coluna.SummaryItem.DisplayFormat = "{0:n}";
                                Coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                            }
                            else if (Atributos.LeAtributo(_Objeto, Propriedade.Name).TipoCampo.Equals(TiposdeCampos.NumericoPrecisao3casas))
                            {
                                Coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                // Three fixed decimals with group separators, for example 1234.5
                                // shows as "1,234.500" under en-US, both in the cell and in the
                                // summary.
                                Coluna.DisplayFormat.FormatString = "n3";
                                Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "n3";
                                Coluna.SummaryItem.DisplayFormat = "{0:n3}";
                                Coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                            }
                            else if (Atributos.LeAtributo(_Objeto, Propriedade.Name).TipoCampo.Equals(TiposdeCampos.Data))
                            {
                                Coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                Coluna.DisplayFormat.FormatString = "d";
                                Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "d";
                                Coluna.SummaryItem.DisplayFormat = "{0:d}";
                                Coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                            }
                            else if (Atributos.LeAtributo(_Objeto, Propriedade.Name).TipoCampo.Equals(TiposdeCampos.Hora))
                            {
                                Coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                Coluna.DisplayFormat.FormatString = "";
                                Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "";
                                Coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                            }
                            else if (Atributos.LeAtributo(_Objeto, Propriedade.Name).TipoCampo.Equals(TiposdeCampos.PercentualPrecisao4casas))
                            {
                                Coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                // In this custom pattern every # is optional, so leading zeros are
                                // dropped and at most four decimals are kept. For example, 0.12345
                                // shows as ".1235" and 1234.5 as "1,234.5" under en-US.
                                Coluna.DisplayFormat.FormatString = "##,###.####";
                                Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "##,###.####";
                                // The summary uses the same optional-digit pattern, so a group sum
                                // of 0.5 appears as ".5", before any prefix.
                                Coluna.SummaryItem.DisplayFormat = "{0:##,###.####}";
                                Coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                            }
                            else if (Atributos.LeAtributo(_Objeto, Propriedade.Name).TipoCampo.Equals(TiposdeCampos.DataHora))
                            {
                                Coluna.DisplayFormat.FormatType = FormatType.DateTime;
                                // The date pattern is fixed day/month/year with 24-hour time,
                                // whatever the current culture, for example "05/03/2024 14:07:09".
                                // Only the separators follow the culture.
                                Coluna.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                                // The edit format repeats the display pattern, so a value shows
                                // the same day/month/year and 24-hour text while being edited.
                                Coluna.ColumnEdit.EditFormat.FormatType = FormatType.DateTime;
                                Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                            }
                            else if (Atributos.LeAtributo(_Objeto, Propriedade.Name).TipoCampo.Equals(TiposdeCampos.DataHoraAteSegundos))
                            {
                                // DataHoraAteSegundos gets exactly the same settings as DataHora,
                                // down to the seconds.
                                Coluna.DisplayFormat.FormatType = FormatType.DateTime;
                                Coluna.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                                Coluna.ColumnEdit.EditFormat.FormatType = FormatType.DateTime;
                                Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                            }
                            else if (Atributos.LeAtributo(_Objeto, Propriedade.Name).TipoCampo.Equals(TiposdeCampos.DataAbreviada))
                            {
                                // Date-only day/month/year pattern; the time part of the value is
                                // not shown. Unlike the numeric kinds, no summary format or
                                // alignment is set.
                                Coluna.DisplayFormat.FormatType = FormatType.DateTime;
                                Coluna.DisplayFormat.FormatString = "dd/MM/yyyy";
                                Coluna.ColumnEdit.EditFormat.FormatType = FormatType.DateTime;
                                Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                            }
                            else if (Atributos.LeAtributo(_Objeto, Propriedade.Name).TipoCampo.Equals(TiposdeCampos.Datinha))
                            {
                                // Datinha receives the same date-only settings as DataAbreviada.
                                Coluna.DisplayFormat.FormatType = FormatType.DateTime;
                                Coluna.DisplayFormat.FormatString = "dd/MM/yyyy";
                                Coluna.ColumnEdit.EditFormat.FormatType = FormatType.DateTime;
                                Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                            }
                            else if (Atributos.LeAtributo(_Objeto, Propriedade.Name).TipoCampo.Equals(TiposdeCampos.MascaraProcesso))
                            {
                                (Repositorio as RepositoryItemTextEdit).Mask.MaskType = MaskType.Numeric;
                                (Repositorio as RepositoryItemTextEdit).Mask.EditMask = "P";
                                (Repositorio as RepositoryItemTextEdit).Mask.UseMaskAsDisplayFormat = true;
                                (Repositorio as RepositoryItemTextEdit).Mask.SaveLiteral = true;
                                (Repositorio as RepositoryItemTextEdit).Mask.IgnoreMaskBlank = true;
                                // The mask settings above go through an "as
                                // RepositoryItemTextEdit" cast on Repositorio. They therefore need
                                // the template to have produced a text-based editor, and they
                                // change that editor for every column sharing it. Only the cell
                                // alignment is set on the column itself.
                                Coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                            }
                            else if (Atributos.LeAtributo(_Objeto, Propriedade.Name).TipoCampo.Equals(TiposdeCampos.Senha))
                                (Repositorio as RepositoryItemTextEdit).PasswordChar = '*';
                            else if (Atributos.LeAtributo(_Objeto, Propriedade.Name).TipoCampo.Equals(TiposdeCampos.ImagemEdit))
                            {
                                // The exact type is checked, so subclasses of
                                // RepositoryItemImageEdit are not switched to zoom mode.
                                if (Repositorio.GetType() == typeof(RepositoryItemImageEdit))
                                    (Repositorio as RepositoryItemImageEdit).SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
                            }
                            else if (Atributos.LeAtributo(_Objeto, Propriedade.Name).TipoCampo.Equals(TiposdeCampos.Progressbar))
                            {
                                Coluna.DisplayFormat.FormatType = FormatType.Custom;
                                Coluna.DisplayFormat.FormatString = "c";
                                Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Custom;
                                Coluna.ColumnEdit.EditFormat.FormatString = "c";
                                Coluna.SummaryItem.DisplayFormat = "{0:hh}:{0:mm}";
                                Coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                            }

                            // Any summary type other than None turns on the footer and
                            // always-visible group footers for the whole view. Once on, they stay
                            // on for later columns too.
                            if (!(Templates.LeTemplate(_Objeto, Propriedade.Name).TipoSumarizacao == SummaryItemType.None))
                            {
                                // These two view-wide settings are switched on by any column with
                                // a summary and are not reset by later columns without one.
                                // Clearing the columns does not turn them off either, so they stay
                                // on across template assignments.
                                this.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
                                this.OptionsView.ShowFooter = true;

                                // The prefix is added only for Average, Max, Min and Sum. Count
                                // and Custom keep the bare format. With a Sum on a Moeda column,
                                // for example, the group footer format becomes "Soma={0:c}" when
                                // UsaFormatacaoSumarizacao is true.
                                string Sum = string.Empty;

                                switch (Templates.LeTemplate(_Objeto, Propriedade.Name).TipoSumarizacao)
                                {
                                    case SummaryItemType.Average:
                                        Sum = "Méd=";

                                        break;
                                    case SummaryItemType.Count:
                                        break;
                                    case SummaryItemType.Custom:
                                        break;
                                    case SummaryItemType.Max:
                                        Sum = "Máx=";
                                        break;
                                    case SummaryItemType.Min:
                                        Sum = "Mín=";
                                        break;
                                    case SummaryItemType.None:
                                        break;
                                    case SummaryItemType.Sum:
                                        Sum = "Soma=";
                                        break;
                                    default:
                                        break;
                                }

                                // The column footer gets the same summary type, but its format
                                // stays without the prefix. Only the group summary below gets
                                // "Soma=" or a similar prefix. A Sum on a Moeda column, for
                                // example, shows the plain "{0:c}" in the view footer and
                                // "Soma={0:c}" in group footers.
                                Coluna.SummaryItem.SummaryType = Templates.LeTemplate(_Objeto, Propriedade.Name).TipoSumarizacao;
                                // Group summary items are appended to GroupSummary, one per
                                // summarised column in each assignment.
                                this.GroupSummary.AddRange(new GridSummaryItem[] {
                                        new GridGroupSummaryItem(
                                                                 Templates.LeTemplate(_Objeto, Propriedade.Name).TipoSumarizacao,
                                                                 Coluna.FieldName,
                                                                 Coluna,
                                                                 UsaFormatacaoSumarizacao ? Sum + Coluna.SummaryItem.DisplayFormat : Coluna.SummaryItem.DisplayFormat) });
                            }

                            // Visivel is compared through its text. bool.ToString() yields "True",
                            // so a true boolean, or any value whose text is exactly "True", makes
                            // the column visible.
                            Coluna.Visible = Atributos.LeAtributo(_Objeto, Propriedade.Name).Visivel.ToString().Equals("True");

                            // Only visible columns get an order. Hidden ones keep VisibleIndex -1,
                            // so the final sort places them first, although they stay hidden.
                            if (Coluna.Visible) Coluna.VisibleIndex = Convert.ToInt32(Atributos.LeAtributo(_Objeto, Propriedade.Name).OrdemVisualizacao.ToString());
                            }

                        }
                        #endregion
                    }
                    else //SE É OBJETO CRIADO, PEGA O OBJETO CRIADO!!!!
                    {
                        #region Cria Objeto já Criado anteriormente pelo objeto Template! Assim as anotácoes nao foram perdidas
                        // Calls a GetProperties method on the template, passing an empty
                        // AtributosdasPropriedades array. The result must be a
                        // PropertyDescriptorCollection, or the cast below throws.
                        object Propriedades = _Objeto.GetType().InvokeMember("GetProperties",
                                    BindingFlags.InvokeMethod, null, _Objeto,
                                    new object[] { new Atributos.AtributosdasPropriedades[0] });

                        // The descriptors come from whatever the template's GetProperties returns,
                        // not from the class's reflected properties. That collection decides which
                        // properties are considered at all.
                        PropertyDescriptorCollection propertyInfoses = (PropertyDescriptorCollection)(Propriedades);

                        // Each descriptor yields at most one column. The order of the descriptors
                        // does not decide the display order; VisibleIndex does, when the list is
                        // sorted at the end.
                        foreach (PropertyDescriptor Propriedade in propertyInfoses)
                        {
                            // Every returned descriptor must carry both attribute types. If either
                            // is missing, the GetType calls below fail on null.
                            Atributos.AtributosdasPropriedades OAtributo = (Atributos.AtributosdasPropriedades)Propriedade.Attributes[typeof(Atributos.AtributosdasPropriedades)];
                            Templates.TemplatesdasPropriedades OTemplate = (Templates.TemplatesdasPropriedades)Propriedade.Attributes[typeof(Templates.TemplatesdasPropriedades)];
                            // Values are read by property name through reflection. Renaming any of
                            // these attribute properties breaks this path at run time, with no
                            // compile-time error.
                            var NomePropriedade = OAtributo.GetType().GetProperty("NomePropriedade").GetValue(OAtributo, null);
                            // All values arrive as plain objects. Campo, Titulo, NomePropriedade,
                            // Tamanho and OrdemVisualizacao later have ToString called on them, so
                            // they need values; the boolean ones go through Convert.ToBoolean,
                            // which treats null as false.
                            var Campo = OAtributo.GetType().GetProperty("Campo").GetValue(OAtributo, null);
                            var Titulo = OAtributo.GetType().GetProperty("Titulo").GetValue(OAtributo, null);
                            var OrdemVisualizacao = OAtributo.GetType().GetProperty("OrdemVisualizacao").GetValue(OAtributo, null);
                            var Tamanho = OAtributo.GetType().GetProperty("Tamanho").GetValue(OAtributo, null);
                            var Visivel = OAtributo.GetType().GetProperty("Visivel").GetValue(OAtributo, null);
                            var TipoCampo = OAtributo.GetType().GetProperty("TipoCampo").GetValue(OAtributo, null);
                            var NAOPermitePesquisaeOrdenacao = OAtributo.GetType().GetProperty("NAOPermitePesquisaeOrdenacao").GetValue(OAtributo, null);
                            var NuncaMostrar = OAtributo.GetType().GetProperty("NuncaMostrar").GetValue(OAtributo, null);
                            var TipoTemplate = OTemplate.GetType().GetProperty("TipoTemplate").GetValue(OTemplate, null);
                            var ReadOnly = OTemplate.GetType().GetProperty("ReadOnly").GetValue(OTemplate, null);
                            var TravarColuna = OTemplate.GetType().GetProperty("TravarColuna").GetValue(OTemplate, null);
                            var TipoSumarizacao = OTemplate.GetType().GetProperty("TipoSumarizacao").GetValue(OTemplate, null);
                            var PermiteFiltro = OTemplate.GetType().GetProperty("PermiteFiltro").GetValue(OTemplate, null);

                            // The column object is created before the inclusion test. For an
                            // excluded property it is simply discarded, and no editor is
                            // registered for it.
                            GridColumn Coluna = new GridColumn();
                            // Convert.ToBoolean turns a null NuncaMostrar into false, so a
                            // property with a non-empty Campo and no NuncaMostrar value is
                            // included.
                            if (!Campo.ToString().Equals("")
                            && !Convert.ToBoolean(NuncaMostrar))
                            {
                                ///Faz o Grid Receber as descrições dos Campos
                                Coluna.Caption = Titulo.ToString();
                                // Width below is parsed from Tamanho's text. A Tamanho of 120
                                // becomes "120" and then 120, while text such as "120.5" makes
                                // Convert.ToInt32 throw and aborts the whole assignment.
                                Coluna.Name = Titulo.ToString();
                                // Sorting is turned off only for columns built on this path.
                                // Columns built by the reflection path keep the default.
                                Coluna.OptionsColumn.AllowSort = DefaultBoolean.False;

                                ///Seta os nomes das Propriedades na Coluna
                                Coluna.FieldName = NomePropriedade.ToString();

                                ///Seta o tamanho estilo WIDTH de html da coluna
                                Coluna.Width = Convert.ToInt32(Tamanho.ToString());

                                ///Chama o tipo de Repositorio pelo nome da Propriedade que foi enviada
                                Repositorio = null;
                                // Unboxing needs the boxed value to be exactly TiposTemplate. The
                                // same holds for the FixedStyle, TiposdeCampos and SummaryItemType
                                // casts below.
                                switch ((TiposTemplate)TipoTemplate)
                                {
                                    // This switch repeats the reflection path's mapping case for
                                    // case. A new TiposTemplate value has to be added to both
                                    // switches for the two modes to give the same editor.
                                    case TiposTemplate.Botao:
                                        Repositorio = new RepositoryItemButtonEdit();
                                        Repositorio.Name = "RepositorioButton";
                                        break;
                                    case TiposTemplate.Calculadora:
                                        Repositorio = new RepositoryItemCalcEdit();
                                        Repositorio.Name = "RepositorioCalculadora";
                                        break;
                                    case TiposTemplate.CheckedComboBox:
                                        Repositorio = new RepositoryItemCheckedComboBoxEdit();
                                        Repositorio.Name = "RepositorioCheckedComboBoxEdit";
                                        break;
                                    case TiposTemplate.CheckEdit:
                                        Repositorio = new RepositoryItemCheckEdit();
                                        Repositorio.Name = "RepositorioCheckEdit";
                                        break;
                                    case TiposTemplate.Cor:
                                        Repositorio = new RepositoryItemColorEdit();
                                        Repositorio.Name = "RepositorioColorEdit";
                                        break;
                                    case TiposTemplate.ComboBoxEdit:
                                        Repositorio = new RepositoryItemComboBox();
                                        Repositorio.Name = "RepositorioComboBoxEdit";
                                        break;
                                    case TiposTemplate.GridPesquisa:
                                        Repositorio = new RepositoryItemGridLookUpEdit();
                                        Repositorio.Name = "RepositorioGridLookUpEdit";
                                        break;
                                    // Same sharing as on the reflection path: both text kinds get
                                    // a RepositoryItemTextEdit, which the MascaraProcesso and
                                    // Senha casts below rely on.
                                    case TiposTemplate.TextEditFaceTime:
                                    case TiposTemplate.Texto:
                                        Repositorio = new RepositoryItemTextEdit();
                                        Repositorio.Name = "RepositorioTextEdit";
                                        break;
                                    case TiposTemplate.Data:
                                        Repositorio = new RepositoryItemDateEdit();
                                        Repositorio.Name = "RepositorioDateEdit";
                                        break;
                                    case TiposTemplate.Hora:
                                        Repositorio = new RepositoryItemTimeEdit();
                                        Repositorio.Name = "RepositorioTimeEdit";
                                        break;
                                    case TiposTemplate.PopupContainer:
                                        Repositorio = new RepositoryItemPopupContainerEdit();
                                        Repositorio.Name = "RepositorioPopupContainerEdit";
                                        break;
                                    case TiposTemplate.SpinEdit:
                                        Repositorio = new RepositoryItemSpinEdit();
                                        Repositorio.Name = "RepositorioSpinEdit";
                                        break;
                                    case TiposTemplate.ImageComboBoxEdit:
                                        Repositorio = new RepositoryItemImageComboBox();
                                        Repositorio.Name = "RepositorioImageComboBoxEdit";
                                        break;
                                    case TiposTemplate.MRUEdit:
                                        Repositorio = new RepositoryItemMRUEdit();
                                        Repositorio.Name = "RepositorioImageMRUEdit";
                                        break;
                                    case TiposTemplate.PictureEdit:
                                        Repositorio = new RepositoryItemPictureEdit();
                                        Repositorio.Name = "RepositorioPictureEdit";
                                        break;
                                    case TiposTemplate.MemoEdit:
                                        Repositorio = new RepositoryItemMemoEdit();
                                        Repositorio.Name = "RepositorioMemoEdit";
                                        break;
                                    case TiposTemplate.RadioGroup:
                                        Repositorio = new RepositoryItemRadioGroup();
                                        Repositorio.Name = "RepositorioRadioGroup";
                                        break;
                                    case TiposTemplate.HyperLinkEdit:
                                        Repositorio = new RepositoryItemHyperLinkEdit();
                                        Repositorio.Name = "RepositorioHyperLinkEdit";
                                        break;
                                    case TiposTemplate.ImageEdit:
                                        Repositorio = new RepositoryItemImageEdit();
                                        Repositorio.Name = "RepositorioImageEdit";
                                        break;
                                    case TiposTemplate.MemoExEdit:
                                        Repositorio = new RepositoryItemMemoExEdit();
                                        Repositorio.Name = "RepositorioMemoExEdit";
                                        break;
                                    case TiposTemplate.ProgressBarControl:
                                        Repositorio = new RepositoryItemProgressBar();
                                        Repositorio.Name = "RepositorioProgressBarControl";
                                        break;
                                    case TiposTemplate.MarqeeProgressBarControl:
                                        Repositorio = new RepositoryItemMarqueeProgressBar();
                                        Repositorio.Name = "RepositorioMarqeeProgressBarControl";
                                        break;
                                    case TiposTemplate.LookUpEdit:
                                        Repositorio = new RepositoryItemLookUpEdit();
                                        Repositorio.Name = "RepositorioLookUpEdit";
                                        break;
                                    case TiposTemplate.TrackBarControl:
                                        Repositorio = new RepositoryItemTrackBar();
                                        Repositorio.Name = "RepositorioTrackBarControl";
                                        break;
                                    case TiposTemplate.RangeTrackBarControl:
                                        Repositorio = new RepositoryItemRangeTrackBar();
                                        Repositorio.Name = "RepositorioRangeTrackBarControl";
                                        break;
                                    case TiposTemplate.FontEdit:
                                        Repositorio = new RepositoryItemFontEdit();
                                        Repositorio.Name = "RepositorioFontEdit";
                                        break;
                                    case TiposTemplate.ZoomTrackBar:
                                        Repositorio = new RepositoryItemZoomTrackBar();
                                        Repositorio.Name = "RepositorioZoomTrackBar";
                                        break;
                                    case TiposTemplate.RichTextEdit:
                                        Repositorio = new RepositoryItemRichTextEdit();
                                        Repositorio.Name = "RepositorioRichTextEdit";
                                        break;
                                    default:
                                        break;
                                }

                                ///Se o Repositorio não estiver Nulo, ou seja, o outro Campo nunca foi criado, Cria o Repositorio na Colecao
                                if (Repositorio != null)
                                {
                                    ///Verifica se o grid já não possui o repositorio criado!
                                    bool Criado = false;

                                    foreach (RepositoryItem NomeMetodo in this.GridControl.RepositoryItems)
                                    {
                                        // Same rule as the reflection path: an editor already
                                        // registered under this FieldName is reused.
                                        if ((NomeMetodo).Name == Coluna.FieldName)
                                        {
                                            Repositorio = NomeMetodo;
                                            Criado = true;
                                            break;
                                        }
                                    }

                                    // Convert.ToBoolean accepts a bool or the texts "True" and
                                    // "False". Other strings throw.
                                    Repositorio.ReadOnly = Convert.ToBoolean(ReadOnly);
                                    // As on the reflection path, only a newly created editor is
                                    // registered, renamed to the FieldName and has automatic
                                    // height turned off.
                                    if (!Criado)
                                    {
                                        ///Passa nomes distintos de Repositorio
                                        this.GridControl.RepositoryItems.Add(Repositorio);
                                        // The rename happens after Add, and from then on the
                                        // field-name lookup matches it, both later in this
                                        // assignment and on later assignments.
                                        Repositorio.Name = Coluna.FieldName;

                                        // Turned off only once, at registration; reused editors
                                        // are not touched here.
                                        Repositorio.AutoHeight = false;

                                    }
                                    ///Coloca as Colunas no Repositorio   
                                    Coluna.ColumnEdit = Repositorio;

                                    // Freezing needs TravarColuna to be a boxed FixedStyle.
                                    Coluna.Fixed = (FixedStyle)TravarColuna;
                                }

                                // A null PermiteFiltro converts to false, so filtering is off for
                                // the column unless the template sets it. Like the reflection
                                // path, this is applied whether or not the column has an editor.
                                Coluna.OptionsFilter.AllowFilter = Convert.ToBoolean(PermiteFiltro);

                                // Listed now and still changed below; the list holds the same
                                // column object, so the formatting reaches the grid.
                                ColunasGrid.Add(Coluna);

                                ///Faz a formatação conforme configurado na propriedade TipoCampo em Atributos das propriedades
                                if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Moeda))
                                {
                                    // Same currency formats as the reflection path, but no cell
                                    // alignment is set on this path.
                                    Coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                    Coluna.DisplayFormat.FormatString = "c";
                                    // ColumnEdit is null when the template kind produced no
                                    // editor, so this line needs a mapped TiposTemplate, just as
                                    // on the reflection path.
                                    Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                    Coluna.ColumnEdit.EditFormat.FormatString = "n";
                                    // Stored here so the summary block below can build the group
                                    // format from it; the order of the two blocks matters.
                                    Coluna.SummaryItem.DisplayFormat = "{0:c}";
                                }
                                else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.MoedaPrecisao3casas))
                                {
                                    Coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                    Coluna.DisplayFormat.FormatString = "c3";
                                    Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                    Coluna.ColumnEdit.EditFormat.FormatString = "n3";
                                    Coluna.SummaryItem.DisplayFormat = "{0:c3}";
                                }
                                else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Numerico))
                                {
                                    Coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                    // Default-precision numbers, for example 1234.5 as "1,234.50"
                                    // under en-US, with matching edit and summary formats.
                                    Coluna.DisplayFormat.FormatString = "n";
                                    Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                    Coluna.ColumnEdit.EditFormat.FormatString = "n";
                                    Coluna.SummaryItem.DisplayFormat = "{0:n}";
                                }
                                else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.NumericoPrecisao3casas))
                                {
                                    Coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                    // Three decimals everywhere, for example 1234.5 as "1,234.500"
                                    // under en-US.
                                    Coluna.DisplayFormat.FormatString = "n3";
                                    Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                    Coluna.ColumnEdit.EditFormat.FormatString = "n3";
                                    Coluna.SummaryItem.DisplayFormat = "{0:n3}";
                                }
                                else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Data))
                                {
                                    Coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                    Coluna.DisplayFormat.FormatString = "d";
                                    Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                    Coluna.ColumnEdit.EditFormat.FormatString = "d";
                                    Coluna.SummaryItem.DisplayFormat = "{0:d}";
                                }
                                else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Hora))
                                {
                                    Coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                    Coluna.DisplayFormat.FormatString = "";
                                    Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                    Coluna.ColumnEdit.EditFormat.FormatString = "";
                                }
                                else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.PercentualPrecisao4casas))
                                {
                                    Coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                    // Same optional-digit pattern as the reflection path, for
                                    // example 0.12345 as ".1235" under en-US.
                                    Coluna.DisplayFormat.FormatString = "##,###.####";
                                    Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                    Coluna.ColumnEdit.EditFormat.FormatString = "##,###.####";
                                    Coluna.SummaryItem.DisplayFormat = "{0:##,###.####}";
                                }
                                else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.DataHora))
                                {
                                    Coluna.DisplayFormat.FormatType = FormatType.DateTime;
                                    // Fixed day/month/year with 24-hour time, independent of the
                                    // culture's date order.
                                    Coluna.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                                    Coluna.ColumnEdit.EditFormat.FormatType = FormatType.DateTime;
                                    Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                                }
                                else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.DataHoraAteSegundos))
                                {
                                    Coluna.DisplayFormat.FormatType = FormatType.DateTime;
                                    Coluna.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                                    Coluna.ColumnEdit.EditFormat.FormatType = FormatType.DateTime;
                                    Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                                }
                                else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.DataAbreviada))
                                {
                                    Coluna.DisplayFormat.FormatType = FormatType.DateTime;
                                    // Date-only pattern, same as DataAbreviada on the reflection
                                    // path.
                                    Coluna.DisplayFormat.FormatString = "dd/MM/yyyy";
                                    Coluna.ColumnEdit.EditFormat.FormatType = FormatType.DateTime;
                                    Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                                }
                                else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Datinha))
                                {
                                    Coluna.DisplayFormat.FormatType = FormatType.DateTime;
                                    Coluna.DisplayFormat.FormatString = "dd/MM/yyyy";
                                    Coluna.ColumnEdit.EditFormat.FormatType = FormatType.DateTime;
                                    Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                                }
                                else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.MascaraProcesso))
                                {
                                    (Repositorio as RepositoryItemTextEdit).Mask.MaskType = MaskType.Numeric;
                                    (Repositorio as RepositoryItemTextEdit).Mask.EditMask = "P";
                                    (Repositorio as RepositoryItemTextEdit).Mask.UseMaskAsDisplayFormat = true;
                                    (Repositorio as RepositoryItemTextEdit).Mask.SaveLiteral = true;
                                    (Repositorio as RepositoryItemTextEdit).Mask.IgnoreMaskBlank = true;
                                }
                                else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Senha))
                                    (Repositorio as RepositoryItemTextEdit).PasswordChar = '*';
                                else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.ImagemEdit))
                                {
                                    // Exact type check, as on the other path: only a
                                    // RepositoryItemImageEdit created by TiposTemplate.ImageEdit,
                                    // or one registered earlier under this field name, is switched
                                    // to zoom.
                                    if (Repositorio.GetType() == typeof(RepositoryItemImageEdit))
                                        (Repositorio as RepositoryItemImageEdit).SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
                                }
                                else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Progressbar))
                                {
                                    Coluna.DisplayFormat.FormatType = FormatType.Custom;
                                    Coluna.DisplayFormat.FormatString = "c";
                                    Coluna.ColumnEdit.EditFormat.FormatType = FormatType.Custom;
                                    Coluna.ColumnEdit.EditFormat.FormatString = "c";
                                    Coluna.SummaryItem.DisplayFormat = "{0:hh}:{0:mm}";
                                    Coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                                }

                                // Same rule as the reflection path: a summary on any one column
                                // turns the footer and the always-visible group footers on for the
                                // whole view.
                                if (!((SummaryItemType)TipoSumarizacao == SummaryItemType.None))
                                {
                                    this.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
                                    this.OptionsView.ShowFooter = true;

                                    // Starts empty, so Count, Custom and any unlisted type add no
                                    // prefix.
                                    string Sum = string.Empty;

                                    switch ((SummaryItemType)TipoSumarizacao)
                                    {
                                        case SummaryItemType.Average:
                                            Sum = "Méd=";

                                            break;
                                        case SummaryItemType.Count:
                                            break;
                                        case SummaryItemType.Custom:
                                            break;
                                        case SummaryItemType.Max:
                                            Sum = "Máx=";
                                            break;
                                        case SummaryItemType.Min:
                                            Sum = "Mín=";
                                            break;
                                        case SummaryItemType.None:
                                            break;
                                        case SummaryItemType.Sum:
                                            Sum = "Soma=";
                                            break;
                                        default:
                                            break;
                                    }

                                    // The view footer uses this type with the unprefixed column
                                    // format; only the group summary item below carries the
                                    // prefix.
                                    Coluna.SummaryItem.SummaryType = (SummaryItemType)TipoSumarizacao;
                                    // One group summary item is appended per summarised column.
                                    // Together with the Clear at the top, each assignment leaves
                                    // exactly one set.
                                    this.GroupSummary.AddRange(new GridSummaryItem[] {
                                        new GridGroupSummaryItem(
                                                                 (SummaryItemType)TipoSumarizacao,
                                                                 Coluna.FieldName,
                                                                 Coluna,
                                                                 UsaFormatacaoSumarizacao ? Sum + Coluna.SummaryItem.DisplayFormat : Coluna.SummaryItem.DisplayFormat) });
                                }

                                // Convert.ToBoolean already gives the visibility, and comparing
                                // its text with "True" yields the same result.
                                Coluna.Visible = Convert.ToBoolean(Visivel).ToString().Equals("True");

                                // OrdemVisualizacao is parsed from its text, so 3 becomes "3" and
                                // then VisibleIndex 3. Hidden columns keep -1. OrderBy in the
                                // final loop is stable, so two columns with the same order value
                                // keep the order in which their properties were processed.
                                if (Coluna.Visible) Coluna.VisibleIndex = Convert.ToInt32(OrdemVisualizacao.ToString());

                            }


                        }
                        #endregion
                    }

                    // Adding in VisibleIndex order lets each column land in the position given by
                    // OrdemVisualizacao. Hidden columns (-1) are added first.
                    foreach (var KcC in ColunasGrid.OrderBy(c => c.VisibleIndex).ToList())
                        this.Columns.Add(KcC);
                }
            }
        }
        #endregion

        #region Componentes
        /// <summary>
        /// Disposes the component container only when called from Dispose(); the base view is
        /// always disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When called from a finalizer, disposing is false and the container is left alone;
            // only an explicit Dispose releases it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs in both cases so the base view always releases its own resources, after the
            // container.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Repositorio starts as an empty placeholder and is replaced for each property while the
        /// template is processed.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Repositorio = new RepositoryItem();
        }
        #endregion
    }
}
