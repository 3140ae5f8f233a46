/*
 * Builds the columns, bands, in-cell editors, display formats and group summaries of a DevExpress
 * banded grid view from metadata attached to the properties of whatever object is assigned to
 * Template. The Template setter is the single entry point. It clears the view's columns and group
 * summaries, then reads each property's attribute data, either by plain reflection or, when
 * ObjetoCriado is true, through a GetProperties method the object itself exposes. It builds a
 * column for each property that has a field name and is not marked never-show. Editors are shared
 * through the owning grid's RepositoryItems, keyed by field name. ObjetoCriado and
 * UsaFormatacaoSumarizacao are read during that rebuild, so they must be set before Template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYVIREN.FrameWork.Biblioteca.Templates;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Reflection;
using DevExpress.XtraEditors.Repository;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Mask;
using DevExpress.Utils;

namespace CYVIREN.FrameWork.GridControl
{
    /// <summary>
    /// Derives from the DevExpress banded view so it can be placed on a grid like the stock view;
    /// the added behaviour sits in the Template setter, which rewrites the view's Columns, Bands
    /// and GroupSummary collections in place.
    /// </summary>
    public class BandedGridView : DevExpress.XtraGrid.Views.BandedGrid.BandedGridView
    {
        /// <summary>
        /// Last object given to Template, handed back unchanged by the getter; null here means
        /// either nothing was assigned yet or a null assignment left the columns cleared.
        /// </summary>
        private object _Objeto = null;
        /// <summary>
        /// Picks which of the two metadata-reading branches the Template setter runs: false reads
        /// attributes by reflection over the object's type, true calls the object's own
        /// GetProperties method.
        /// </summary>
        private bool _ObjetoCriado = false;
        /// <summary>
        /// Working slot for the editor of the column being built. It is shared across loop
        /// iterations and reset to null per column, so code after the switch sees only the current
        /// column's editor; the placeholder created in InitializeComponent is overwritten before
        /// the setter attaches anything.
        /// </summary>
        RepositoryItem Repositorio;
        /// <summary>
        /// When true, group summary formats get a short prefix naming the aggregate, e.g. a Sum
        /// over a currency column yields "Soma={0:c}"; when false the column's plain summary format
        /// "{0:c}" is used.
        /// </summary>
        private bool _UsaFormatacaoSumarizacao = true;

        /// <summary>
        /// Container created in InitializeComponent and released in Dispose; nothing is added to it
        /// in this class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Parameterless form; like the other constructor it runs InitializeComponent, so
        /// components and the placeholder editor exist from the start.
        /// </summary>
        public BandedGridView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Attaches the view to the given grid through the base constructor before
        /// InitializeComponent runs. The Template setter reads this.GridControl.RepositoryItems
        /// whenever a column gets an editor, so the view needs an owner grid by then.
        /// </summary>
        public BandedGridView(GridControl ownerGrid) : base(ownerGrid)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Informa se o objeto foi criado usando o bibliote de atributos
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool ObjetoCriado
        {
            get
            {
                return _ObjetoCriado;
            }
            // Read only when Template is assigned, so set this first; changing it afterwards has
            // no effect until the next Template assignment.
            set
            {
                _ObjetoCriado = value;
            }
        }

        /// <summary>
        /// Informa se o sistema deve mostrar o texto de acordo com o tipo de sumarizacao (Soma, Media, Minimo, Maximo,..)
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool UsaFormatacaoSumarizacao
        {
            get
            {
                return _UsaFormatacaoSumarizacao;
            }
            // Consulted only while Template builds group summaries: summaries already added keep
            // their format, so a change takes effect on the next Template assignment.
            set
            {
                _UsaFormatacaoSumarizacao = value;
            }
        }

        /// <summary>
        /// Contera o template usado para preencher as coulunas
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public object Template
        {
            // Rebuilds every column from the assigned object. It clears the columns, builds a list
            // of new ones from the metadata, and adds them back sorted by VisibleIndex. Assigning
            // null only clears the columns.
            set 
            {
                // The object is stored before any work, so the getter returns it even if building
                // the columns throws part way.
                _Objeto = value;
                // A null template clears only the columns: bands, group summaries and the footer
                // settings from a previous build stay as they were.
                if (_Objeto == null) { this.Columns.Clear(); return; }

                // Columns are collected here rather than added to the view at once, so they can be
                // added in VisibleIndex order at the end; a property that fails the show test
                // never reaches this list.
                List<BandedGridColumn> colunas = new List<BandedGridColumn>();

                // Old columns go first so the rebuilt set replaces, rather than extends, the
                // previous one.
                if (this.Columns.Count > 0)
                    this.Columns.Clear();
                // Group summaries are rebuilt from scratch each time, otherwise reassigning a
                // template would stack duplicate summaries. Bands are not cleared, so bands from
                // earlier templates remain and are reused by name.
                this.GroupSummary.Clear();

                // Reflection branch: walks the public properties of the object's runtime type and
                // reads each one's metadata through Atributos.LeAtributo and Templates.LeTemplate,
                // keyed by property name.
                if (!_ObjetoCriado)
                {
                    //Dependendo do tipo do objeto podem ter um PropertyInfo diferente
                    foreach (PropertyInfo obj in _Objeto.GetType().GetProperties())
                    {
                        //Cria as colunas
                        BandedGridColumn coluna = new BandedGridColumn();

                        //Cria as bands
                        string nomeBand = "BandaNaoInformada";

                        // An empty band name falls back to "BandaNaoInformada", so properties
                        // without a band share one default band.
                        if (Atributos.LeAtributo(_Objeto, obj.Name).BandaAgrupamento.ToString() != "")
                            nomeBand = Atributos.LeAtributo(_Objeto, obj.Name).BandaAgrupamento.ToString();

                        // A candidate band is built on each pass but only added when no band of
                        // that name exists yet; the check below compares by Name.
                        GridBand band = new GridBand();
                        band.Caption = nomeBand;
                        band.Name = nomeBand;

                        bool existeband = false;

                        // Linear search over the bands by Name; a match, including one left from
                        // an earlier template, is reused instead of adding a second band with the
                        // same name.
                        foreach (GridBand b in this.Bands)
                        {
                            if (b.Name == band.Name)
                            {
                                existeband = true;
                                break;
                            }
                        }

                        if (!existeband)
                            this.Bands.Add(band);

                        // The band is created and the column joined to it before the field-name
                        // and never-show test below, so a band can appear for a property whose
                        // column is then left out of the Columns list.
                        this.Bands[nomeBand].Columns.Add(coluna);

                        // A column is only configured and kept when its metadata gives a non-empty
                        // Campo and NuncaMostrar is false; otherwise the property adds nothing to
                        // the Columns list.
                        if (!Atributos.LeAtributo(_Objeto, obj.Name).Campo.ToString().Equals("") &&
                            !Atributos.LeAtributo(_Objeto, obj.Name).NuncaMostrar)
                        {
                            // Caption and Name both take the Titulo text, while FieldName, the
                            // binding key, takes NomePropriedade; the shared-editor lookup below
                            // also keys on FieldName.
                            coluna.Caption = Atributos.LeAtributo(_Objeto, obj.Name).Titulo.ToString();
                            coluna.Name = Atributos.LeAtributo(_Objeto, obj.Name).Titulo.ToString();
                            coluna.FieldName = Atributos.LeAtributo(_Objeto, obj.Name).NomePropriedade.ToString();
                            // Tamanho is turned into text and parsed, so it must read as a whole
                            // number (e.g. 120); anything else makes Convert.ToInt32 throw and
                            // stops the rebuild midway.
                            coluna.Width = Convert.ToInt32(Atributos.LeAtributo(_Objeto, obj.Name).Tamanho.ToString());                            

                            // Cleared per column so a template type not listed in the switch
                            // leaves the column with no editor instead of the previous column's
                            // one.
                            Repositorio = null;
                            //Repositorios
                            switch (Templates.LeTemplate(_Objeto, obj.Name).TipoTemplate)
                            {
                                // Each case makes a fresh editor of the matching DevExpress type
                                // and gives it a temporary name. That name is replaced by the
                                // field name when the editor is new and registered with the grid;
                                // if an existing item is reused, this new one is dropped.
                                case TiposTemplate.ButtonEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
                                    Repositorio.Name = "RepositorioButton";
                                    break;
                                case TiposTemplate.CalcEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
                                    Repositorio.Name = "RepositorioCalculadora";
                                    break;
                                case TiposTemplate.CheckedComboBoxEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
                                    Repositorio.Name = "RepositorioCheckedComboBoxEdit";
                                    break;
                                case TiposTemplate.CheckEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                                    Repositorio.Name = "RepositorioCheckEdit";
                                    break;
                                case TiposTemplate.ColorEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
                                    Repositorio.Name = "RepositorioColorEdit";
                                    break;
                                case TiposTemplate.ComboBox:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
                                    Repositorio.Name = "RepositorioComboBoxEdit";
                                    break;
                                case TiposTemplate.GridLookUpEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
                                    Repositorio.Name = "RepositorioGridLookUpEdit";
                                    break;
                                // TextEdit and MaskedEdit both map to a plain text editor; any
                                // masking is applied later from the field type, in the Cpf branch.
                                case TiposTemplate.TextEdit:
                                case TiposTemplate.MaskedEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                                    Repositorio.Name = "RepositorioTextEdit";
                                    break;
                                case TiposTemplate.DataEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
                                    Repositorio.Name = "RepositorioDateEdit";
                                    break;
                                case TiposTemplate.DataHoraEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
                                    Repositorio.Name = "RepositorioTimeEdit";
                                    break;
                                case TiposTemplate.DropdDown:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
                                    Repositorio.Name = "RepositorioPopupContainerEdit";
                                    break;
                                case TiposTemplate.ImageComboBoxEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
                                    Repositorio.Name = "RepositorioImageComboBoxEdit";
                                    break;
                                case TiposTemplate.ImageMRUEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
                                    Repositorio.Name = "RepositorioImageMRUEdit";
                                    break;
                                case TiposTemplate.PictureEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
                                    Repositorio.Name = "RepositorioPictureEdit";
                                    break;
                                case TiposTemplate.MemoEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
                                    Repositorio.Name = "RepositorioMemoEdit";
                                    break;
                                case TiposTemplate.RadioGroup:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
                                    Repositorio.Name = "RepositorioRadioGroup";
                                    break;
                                case TiposTemplate.HyperLinkEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
                                    Repositorio.Name = "RepositorioHyperLinkEdit";
                                    break;
                                case TiposTemplate.ImageEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
                                    Repositorio.Name = "RepositorioImageEdit";
                                    break;
                                case TiposTemplate.MemoExEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
                                    Repositorio.Name = "RepositorioMemoExEdit";
                                    break;
                                case TiposTemplate.ProgressBarControl:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
                                    Repositorio.Name = "RepositorioProgressBarControl";
                                    break;
                                case TiposTemplate.MarqueeProgressBarControl:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
                                    Repositorio.Name = "RepositorioMarqeeProgressBarControl";
                                    break;
                                case TiposTemplate.SpinEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
                                    Repositorio.Name = "RepositorioSpinEdit";
                                    break;
                                case TiposTemplate.LockupEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                                    Repositorio.Name = "RepositorioLookUpEdit";
                                    break;
                                case TiposTemplate.TrackBarControl:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
                                    Repositorio.Name = "RepositorioTrackBarControl";
                                    break;
                                case TiposTemplate.RangeTrackBarControl:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemRangeTrackBar();
                                    Repositorio.Name = "RepositorioRangeTrackBarControl";
                                    break;
                                case TiposTemplate.FontEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
                                    Repositorio.Name = "RepositorioFontEdit";
                                    break;
                                case TiposTemplate.ZoomTrackBar:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
                                    Repositorio.Name = "RepositorioZoomTrackBar";
                                    break;
                                case TiposTemplate.RichTextEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
                                    Repositorio.Name = "RepositorioRichTextEdit";
                                    break;
                            }

                            // Only columns whose template type produced an editor go through the
                            // shared-editor lookup; ReadOnly and TravarColuna are applied only
                            // here, so a column without an editor keeps its default Fixed state
                            // and gets no editor-level ReadOnly.
                            if (Repositorio != null)
                            {
                                bool exProp = false;
                                //Procura se uma propiedade com este nome já existe (Caso exista vai estar em memória)
                                foreach (RepositoryItem prop in this.GridControl.RepositoryItems)
                                {
                                    // Registered editors are renamed to their column's FieldName,
                                    // so a match means an earlier build, possibly by another view
                                    // on the same grid, already made an editor for this field;
                                    // that existing item replaces the new one and keeps its own
                                    // type.
                                    if (prop.Name == coluna.FieldName)
                                    {
                                        Repositorio = prop;
                                        exProp = true;
                                        break;
                                    }
                                }

                                // ReadOnly is set on whichever editor is used, new or reused, so a
                                // shared editor takes the value from the latest template read and
                                // it applies to every column bound to it.
                                Repositorio.ReadOnly = Templates.LeTemplate(_Objeto, obj.Name).ReadOnly;
                                // A new editor is registered and then renamed; the rename to
                                // FieldName is what lets the lookup above find it on the next
                                // rebuild. Example: field "Valor" first gets an item renamed
                                // "Valor", and the next Template assignment reuses that item.
                                if (!exProp)
                                {
                                    this.GridControl.RepositoryItems.Add(Repositorio);
                                    Repositorio.Name = coluna.FieldName;
                                    Repositorio.AutoHeight = false;
                                }

                                // The column uses the shared editor instance, so settings applied
                                // to it below (masks, edit formats, password char) reach every
                                // column bound to the same item.
                                coluna.ColumnEdit = Repositorio;
                                // TravarColuna is a FixedStyle value that pins the column to the
                                // left or right edge or leaves it scrolling with the others.
                                coluna.Fixed = Templates.LeTemplate(_Objeto, obj.Name).TravarColuna;
                            }

                            // The column joins the output list before its formatting is done;
                            // later steps change the same object, so the list still ends up
                            // holding the finished column.
                            colunas.Add(coluna);

                            //Verfica o tipo da coluna
                            if (Atributos.LeAtributo(_Objeto, obj.Name).TipoCampo.Equals(TiposdeCampos.Moeda))
                            {
                                // Currency fields display with the culture's currency pattern but
                                // edit as a plain number, so no symbol is typed; e.g. 1234.5 under
                                // en-US shows "$1,234.50" and edits as "1,234.50".
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.DisplayFormat.FormatString = "c";

                                // EditFormat is set on the column's editor, the shared repository
                                // item, so this step depends on the template type having produced
                                // an editor.
                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "n";
                                
                                // The summary format set here is what the group summary built
                                // further down copies, so these type branches have to run before
                                // the summary block.
                                coluna.SummaryItem.DisplayFormat ="{0:c}";
                                // Numeric-like types are right-aligned in the cell; this
                                // reflection branch sets alignment, while the GetProperties branch
                                // below does not.
                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.LeAtributo(_Objeto, obj.Name).TipoCampo.Equals(TiposdeCampos.Moeda3))
                            {
                                // Same as currency but fixed to three decimals: 1234.5 shows
                                // "$1,234.500" under en-US and edits as "1,234.500".
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.DisplayFormat.FormatString = "c3";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "n3";

                                coluna.SummaryItem.DisplayFormat = "{0:c3}";
                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.LeAtributo(_Objeto, obj.Name).TipoCampo.Equals(TiposdeCampos.Numerico))
                            {
                                // Plain number with group separators and the culture's default two
                                // decimals, e.g. 1234.5 as "1,234.50" under en-US; display and
                                // edit share the format.
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.DisplayFormat.FormatString = "n";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "n";

                                coluna.SummaryItem.DisplayFormat = "{0:n}";
                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.LeAtributo(_Objeto, obj.Name).TipoCampo.Equals(TiposdeCampos.Numerico3))
                            {
                                // Three-decimal number for both display and edit: 1234.5 becomes
                                // "1,234.500" under en-US.
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.DisplayFormat.FormatString = "n3";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "n3";

                                coluna.SummaryItem.DisplayFormat = "{0:n3}";
                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.LeAtributo(_Objeto, obj.Name).TipoCampo.Equals(TiposdeCampos.Inteiro))
                            {
                                // The "d" format prints integral values with no separators or
                                // decimals, e.g. 1234 as "1234".
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.DisplayFormat.FormatString = "d";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "d";

                                coluna.SummaryItem.DisplayFormat = "{0:d}";
                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.LeAtributo(_Objeto, obj.Name).TipoCampo.Equals(TiposdeCampos.Descricao))
                            {
                                // Description fields get an empty format string, so values show as
                                // the data source gives them; no summary format is set in this
                                // branch.
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.DisplayFormat.FormatString = "";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "";

                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.LeAtributo(_Objeto, obj.Name).TipoCampo.Equals(TiposdeCampos.Porcentagem))
                            {
                                // Custom pattern with group separators and up to four decimals,
                                // trailing zeros dropped: 1234.5 under en-US shows "1,234.5", and
                                // 0.1234 shows ".1234" since "#" forces no leading digit.
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                                coluna.DisplayFormat.FormatString = "##,###.####";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                                coluna.ColumnEdit.EditFormat.FormatString = "##,###.####";

                                coluna.SummaryItem.DisplayFormat = "{0:##,###.####}";
                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.LeAtributo(_Objeto, obj.Name).TipoCampo.Equals(TiposdeCampos.DataAnoAtual))
                            {
                                // DataAnoAtual shows and edits day, month, four-digit year and
                                // 24-hour time to the second.
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                            }
                            else if (Atributos.LeAtributo(_Objeto, obj.Name).TipoCampo.Equals(TiposdeCampos.Hora))
                            {
                                // Hora uses the same full date-and-time pattern as DataAnoAtual
                                // rather than a time-only one.
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                            }
                            else if (Atributos.LeAtributo(_Objeto, obj.Name).TipoCampo.Equals(TiposdeCampos.Data))
                            {
                                // Date only, day first, with no time part.
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.DisplayFormat.FormatString = "dd/MM/yyyy";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                            }
                            else if (Atributos.LeAtributo(_Objeto, obj.Name).TipoCampo.Equals(TiposdeCampos.DataMes))
                            {
                                // DataMes shares the plain day/month/year pattern of Data.
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.DisplayFormat.FormatString = "dd/MM/yyyy";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                            }
                            else if (Atributos.LeAtributo(_Objeto, obj.Name).TipoCampo.Equals(TiposdeCampos.Cpf))
                            {
                                // The mask needs a RepositoryItemTextEdit or a subclass (a TextEdit
                                // or MaskedEdit template); a field with another editor, or none,
                                // keeps it as it is, without the mask.
                                if (Repositorio is RepositoryItemTextEdit)
                                {
                                    ((RepositoryItemTextEdit)Repositorio).Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
                                    ((RepositoryItemTextEdit)Repositorio).Mask.EditMask = @"\d{3}\.\d{3}\.\d{3}-\d{2}|\d{2}\.\d{3}\.\d{3}/\d{4}-\d{2}";
                                    ((RepositoryItemTextEdit)Repositorio).Mask.UseMaskAsDisplayFormat = true;
                                    ((RepositoryItemTextEdit)Repositorio).Mask.SaveLiteral = true;
                                    ((RepositoryItemTextEdit)Repositorio).Mask.IgnoreMaskBlank = true;
                                }
                                // Right alignment is set for Cpf fields whatever editor they have,
                                // including when the mask above was not applied.
                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.LeAtributo(_Objeto, obj.Name).TipoCampo.Equals(TiposdeCampos.Senha))
                                ((RepositoryItemTextEdit)Repositorio).PasswordChar = '*';
                            else if (Atributos.LeAtributo(_Objeto, obj.Name).TipoCampo.Equals(TiposdeCampos.Imagem))
                            {
                                // Exact type comparison: only a RepositoryItemImageEdit itself,
                                // not a subclass, is switched to stretch its picture to the cell,
                                // whereas the Cpf branch uses "is" and so also accepts subclasses.
                                if (Repositorio.GetType() == typeof(RepositoryItemImageEdit))
                                    ((RepositoryItemImageEdit)Repositorio).SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
                            }

                            //Ao filtrar as colunas vao mostrar os totalizadores

                            if (Templates.LeTemplate(_Objeto, obj.Name).TipoSumarizacao != DevExpress.Data.SummaryItemType.None)
                            {
                                // Any column with a summary turns on the group footers and the
                                // view footer; nothing in this setter turns them off, so they stay
                                // on after a later template without summaries.
                                this.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
                                this.OptionsView.ShowFooter = true;

                                // Prefix label for the aggregate; it stays empty for Count and
                                // Custom, so those summaries show just the value.
                                string nomeSumarizacao = string.Empty;

                                switch (Templates.LeTemplate(_Objeto, obj.Name).TipoSumarizacao)
                                {
                                    case DevExpress.Data.SummaryItemType.Average:
                                        nomeSumarizacao = "Méd=";
                                        break;
                                    case DevExpress.Data.SummaryItemType.Count:
                                        break;
                                    case DevExpress.Data.SummaryItemType.Custom:
                                        break;
                                    case DevExpress.Data.SummaryItemType.Max:
                                        nomeSumarizacao = "Máx=";
                                        break;
                                    case DevExpress.Data.SummaryItemType.Min:
                                        nomeSumarizacao = "Mín=";
                                        break;
                                    case DevExpress.Data.SummaryItemType.None:
                                        break;
                                    case DevExpress.Data.SummaryItemType.Sum:
                                        nomeSumarizacao = "Soma=";
                                        break;
                                }

                                // The column's own SummaryItem drives the view footer total, while
                                // the GridGroupSummaryItem added next drives the per-group footer;
                                // both use the same aggregate.
                                coluna.SummaryItem.SummaryType = Templates.LeTemplate(_Objeto, obj.Name).TipoSumarizacao;
                                // The group summary is tied to this column so it appears under it
                                // in group footers. Its format is the prefix plus the column's
                                // summary format when UsaFormatacaoSumarizacao is true: Average on
                                // a Numerico3 column gives "Méd={0:n3}".
                                this.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridGroupSummaryItem(Templates.LeTemplate(_Objeto, obj.Name).TipoSumarizacao, coluna.FieldName, coluna, _UsaFormatacaoSumarizacao ? nomeSumarizacao + coluna.SummaryItem.DisplayFormat : coluna.SummaryItem.DisplayFormat) });
                            }

                            // Visivel is compared through its text, so only a value whose ToString
                            // is exactly "True", as a bool true gives, makes the column visible.
                            coluna.Visible = Atributos.LeAtributo(_Objeto, obj.Name).Visivel.ToString().Equals("True") ? true : false;

                            // Only visible columns get an order position; hidden ones keep the -1
                            // index DevExpress gives hidden columns, so they come first in the
                            // final sort.
                            if (coluna.Visible)
                                coluna.VisibleIndex = Convert.ToInt32(Atributos.LeAtributo(_Objeto, obj.Name).OrdemVisualizacao.ToString());

                            // Column filtering follows PermiteFiltro from the template metadata.
                            coluna.OptionsFilter.AllowFilter = Templates.LeTemplate(_Objeto, obj.Name).PermiteFiltro;
                        }
                    }
                }
                else
                {
                    //Método para captura de atributos e template
                    object propriedades = _Objeto.GetType().InvokeMember("GetProperties", BindingFlags.InvokeMethod, null, _Objeto, new object[] { new Atributos.AtributosdasPropriedades[] { } });

                    // The object's own GetProperties method was invoked by name with an empty
                    // attribute filter, so the property list comes from the object rather than
                    // from its compiled type; the result is cast to a PropertyDescriptorCollection
                    // and each entry read for its two metadata attributes.
                    foreach (System.ComponentModel.PropertyDescriptor Prop in (System.ComponentModel.PropertyDescriptorCollection)propriedades)
                    {
                        // Both attributes are looked up by type on the descriptor; the reads below
                        // assume each descriptor carries both.
                        Atributos.AtributosdasPropriedades att = (Atributos.AtributosdasPropriedades)Prop.Attributes[typeof(Atributos.AtributosdasPropriedades)];
                        Templates.TemplatesdasPropriedades temp = (Templates.TemplatesdasPropriedades)Prop.Attributes[typeof(Templates.TemplatesdasPropriedades)];

                        // Each metadata value is read by property name through reflection and kept
                        // as object, then converted where used with Convert or a cast, so the
                        // attribute's property names and types must match these strings and casts.
                        object NomePropriedade = att.GetType().GetProperty("NomePropriedade").GetValue(att, null);
                        object Campo = att.GetType().GetProperty("Campo").GetValue(att, null);
                        object Caption = att.GetType().GetProperty("Titulo").GetValue(att, null);
                        object Visualizacao = att.GetType().GetProperty("OrdemVisualizacao").GetValue(att, null);
                        object Tamanho = att.GetType().GetProperty("Tamanho").GetValue(att, null);
                        object Visivel = att.GetType().GetProperty("Visivel").GetValue(att, null);
                        object TipoCampo = att.GetType().GetProperty("TipoCampo").GetValue(att, null);
                        object Pesquisa = att.GetType().GetProperty("NAOPermitePesquisaeOrdenacao").GetValue(att, null);
                        object Nunca = att.GetType().GetProperty("NuncaMostrar").GetValue(att, null);
                        object Filtro = att.GetType().GetProperty("PermiteFiltro").GetValue(att, null);

                        //templte

                        object Template = temp.GetType().GetProperty("TipoTemplate").GetValue(temp, null);
                        // Template-side values: read-only flag, pinning and aggregate, together
                        // with the editor type above, cast later to bool, FixedStyle,
                        // SummaryItemType and TiposTemplate.
                        object Travado = temp.GetType().GetProperty("ReadOnly").GetValue(temp, null);
                        object TravarColuna = temp.GetType().GetProperty("TravarColuna").GetValue(temp, null);
                        object TipoSumarizacao = temp.GetType().GetProperty("TipoSumarizacao").GetValue(temp, null);

                        // Unlike the reflection path, every shown column goes to the
                        // "BandaNaoInformada" band here.
                        BandedGridColumn coluna = new BandedGridColumn();

                        // Same show test as the reflection branch, but here the band and column
                        // are only touched for shown fields, so no band is made for skipped
                        // properties.
                        if (!Campo.ToString().Equals("") && !Convert.ToBoolean(Nunca))
                        {
                            // The default band is created once per view and reused on later
                            // rebuilds, since bands are never cleared.
                            if (!this.Bands.Cast<GridBand>().Any(b => b.Name == "BandaNaoInformada"))
                                this.Bands.Add(new GridBand() { Caption = "BandaNaoInformada", Name = "BandaNaoInformada" });
                            this.Bands["BandaNaoInformada"].Columns.Add(coluna);

                            coluna.Caption = Caption.ToString();
                            coluna.Name = Caption.ToString();
                            // Sorting is enabled explicitly in this branch only.
                            coluna.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                            coluna.FieldName = NomePropriedade.ToString();
                            coluna.Width = Convert.ToInt32(Tamanho.ToString());
                            // Filtering is switched off here and later set from PermiteFiltro, so
                            // the final value is whatever the metadata says.
                            coluna.OptionsFilter.AllowFilter = false;
                            // Reset per column, as in the reflection branch, so an unlisted
                            // template type yields no editor.
                            Repositorio = null;
                            //Repositorios
                            switch ((TiposTemplate)Template)
                            {
                                // Same mapping from template type to editor as the reflection
                                // branch, with the cases in a different order; a new template type
                                // has to be added to both switches to behave the same in both
                                // modes.
                                case TiposTemplate.ButtonEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
                                    Repositorio.Name = "RepositorioButton";
                                    break;
                                case TiposTemplate.CalcEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
                                    Repositorio.Name = "RepositorioCalculadora";
                                    break;
                                case TiposTemplate.CheckedComboBoxEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
                                    Repositorio.Name = "RepositorioCheckedComboBoxEdit";
                                    break;
                                case TiposTemplate.CheckEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                                    Repositorio.Name = "RepositorioCheckEdit";
                                    break;
                                case TiposTemplate.ColorEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
                                    Repositorio.Name = "RepositorioColorEdit";
                                    break;
                                case TiposTemplate.ComboBox:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
                                    Repositorio.Name = "RepositorioComboBoxEdit";
                                    break;
                                case TiposTemplate.GridLookUpEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
                                    Repositorio.Name = "RepositorioGridLookUpEdit";
                                    break;
                                case TiposTemplate.TextEdit:
                                case TiposTemplate.MaskedEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                                    Repositorio.Name = "RepositorioTextEdit";
                                    break;
                                case TiposTemplate.DataEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
                                    Repositorio.Name = "RepositorioDateEdit";
                                    break;
                                case TiposTemplate.DataHoraEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
                                    Repositorio.Name = "RepositorioTimeEdit";
                                    break;
                                case TiposTemplate.DropdDown:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
                                    Repositorio.Name = "RepositorioPopupContainerEdit";
                                    break;
                                case TiposTemplate.SpinEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
                                    Repositorio.Name = "RepositorioSpinEdit";
                                    break;
                                case TiposTemplate.ImageComboBoxEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
                                    Repositorio.Name = "RepositorioImageComboBoxEdit";
                                    break;
                                case TiposTemplate.ImageMRUEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
                                    Repositorio.Name = "RepositorioImageMRUEdit";
                                    break;
                                case TiposTemplate.PictureEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
                                    Repositorio.Name = "RepositorioPictureEdit";
                                    break;
                                case TiposTemplate.MemoEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
                                    Repositorio.Name = "RepositorioMemoEdit";
                                    break;
                                case TiposTemplate.RadioGroup:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
                                    Repositorio.Name = "RepositorioRadioGroup";
                                    break;
                                case TiposTemplate.HyperLinkEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
                                    Repositorio.Name = "RepositorioHyperLinkEdit";
                                    break;
                                case TiposTemplate.ImageEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
                                    Repositorio.Name = "RepositorioImageEdit";
                                    break;
                                case TiposTemplate.MemoExEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
                                    Repositorio.Name = "RepositorioMemoExEdit";
                                    break;
                                case TiposTemplate.ProgressBarControl:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
                                    Repositorio.Name = "RepositorioProgressBarControl";
                                    break;
                                case TiposTemplate.MarqueeProgressBarControl:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
                                    Repositorio.Name = "RepositorioMarqeeProgressBarControl";
                                    break;
                                case TiposTemplate.LockupEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
                                    Repositorio.Name = "RepositorioLookUpEdit";
                                    break;
                                case TiposTemplate.TrackBarControl:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
                                    Repositorio.Name = "RepositorioTrackBarControl";
                                    break;
                                case TiposTemplate.RangeTrackBarControl:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemRangeTrackBar();
                                    Repositorio.Name = "RepositorioRangeTrackBarControl";
                                    break;
                                case TiposTemplate.FontEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
                                    Repositorio.Name = "RepositorioFontEdit";
                                    break;
                                case TiposTemplate.ZoomTrackBar:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
                                    Repositorio.Name = "RepositorioZoomTrackBar";
                                    break;
                                case TiposTemplate.RichTextEdit:
                                    Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
                                    Repositorio.Name = "RepositorioRichTextEdit";
                                    break;
                            }

                            // Shared-editor reuse works as in the reflection branch: a grid item
                            // named after the FieldName takes the place of the new editor.
                            if (Repositorio != null)
                            {
                                bool exProp = false;
                                //Procura se uma propiedade com este nome já existe (Caso exista vai estar em memória)
                                foreach (RepositoryItem prop in this.GridControl.RepositoryItems)
                                {
                                    if (prop.Name == coluna.FieldName)
                                    {
                                        Repositorio = prop;
                                        exProp = true;
                                        break;
                                    }
                                }

                                // Travado is the template's ReadOnly flag converted with
                                // Convert.ToBoolean; it is applied to the shared item, so it
                                // affects every column using that item.
                                Repositorio.ReadOnly = Convert.ToBoolean(Travado);
                                if (!exProp)
                                {
                                    this.GridControl.RepositoryItems.Add(Repositorio);
                                    Repositorio.Name = coluna.FieldName;
                                    Repositorio.AutoHeight = false;
                                }
                                coluna.ColumnEdit = Repositorio;
                                // TravarColuna arrives as object and is unboxed directly to
                                // FixedStyle, so the boxed value must be a FixedStyle or its
                                // underlying integer type.
                                coluna.Fixed = (FixedStyle)TravarColuna;
                            }

                            // Replaces the false set earlier with the metadata's PermiteFiltro.
                            coluna.OptionsFilter.AllowFilter = Convert.ToBoolean(Filtro);
                            // Added before formatting, as in the reflection branch; the list holds
                            // the same column object that the later steps change.
                            colunas.Add(coluna);

                            //Verfica o tipo da coluna
                            if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Moeda))
                            {
                                // These format branches mirror the reflection branch but leave
                                // cell alignment untouched.
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.DisplayFormat.FormatString = "c";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "n";

                                coluna.SummaryItem.DisplayFormat = "{0:c}";
                            }
                            else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Moeda3))
                            {
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.DisplayFormat.FormatString = "c3";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "n3";

                                coluna.SummaryItem.DisplayFormat = "{0:c3}";
                            }
                            else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Numerico))
                            {
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.DisplayFormat.FormatString = "n";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "n";

                                coluna.SummaryItem.DisplayFormat = "{0:n}";
                            }
                            else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Numerico3))
                            {
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.DisplayFormat.FormatString = "n3";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "n3";

                                coluna.SummaryItem.DisplayFormat = "{0:n3}";
                            }
                            else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Inteiro))
                            {
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.DisplayFormat.FormatString = "d";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "d";

                                coluna.SummaryItem.DisplayFormat = "{0:d}";
                            }
                            else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Descricao))
                            {
                                // As in the reflection branch, description fields get an empty
                                // format and no summary format.
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.DisplayFormat.FormatString = "";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "";
                            }
                            else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Porcentagem))
                            {
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                                coluna.DisplayFormat.FormatString = "##,###.####";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                                coluna.ColumnEdit.EditFormat.FormatString = "##,###.####";

                                coluna.SummaryItem.DisplayFormat = "{0:##,###.####}";
                            }
                            else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.DataAnoAtual))
                            {
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                            }
                            else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Hora))
                            {
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                            }
                            else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Data))
                            {
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.DisplayFormat.FormatString = "dd/MM/yyyy";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                            }
                            else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.DataMes))
                            {
                                coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.DisplayFormat.FormatString = "dd/MM/yyyy";

                                coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                            }
                            else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Cpf))
                            {
                                // The mask accepts either 000.000.000-00 or 00.000.000/0000-00,
                                // shows the masked text in cells, keeps the punctuation in the
                                // stored value and lets the field stay empty; only a text-based
                                // editor receives it.
                                if (Repositorio is RepositoryItemTextEdit)
                                {
                                    ((RepositoryItemTextEdit)Repositorio).Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
                                    ((RepositoryItemTextEdit)Repositorio).Mask.EditMask = @"\d{3}\.\d{3}\.\d{3}-\d{2}|\d{2}\.\d{3}\.\d{3}/\d{4}-\d{2}";
                                    ((RepositoryItemTextEdit)Repositorio).Mask.UseMaskAsDisplayFormat = true;
                                    ((RepositoryItemTextEdit)Repositorio).Mask.SaveLiteral = true;
                                    ((RepositoryItemTextEdit)Repositorio).Mask.IgnoreMaskBlank = true;
                                }
                            }
                            else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Senha))
                                ((RepositoryItemTextEdit)Repositorio).PasswordChar = '*';
                            else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Imagem))
                            {
                                // Exact-type check again; a subclass of RepositoryItemImageEdit
                                // keeps its default size mode.
                                if (Repositorio.GetType() == typeof(RepositoryItemImageEdit))
                                    ((RepositoryItemImageEdit)Repositorio).SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
                            }

                            //Ao filtrar as colunas vao mostrar os totalizadores

                            if ((DevExpress.Data.SummaryItemType)TipoSumarizacao != DevExpress.Data.SummaryItemType.None)
                            {
                                // Footers are switched on as in the reflection branch and likewise
                                // never switched off by this setter.
                                this.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
                                this.OptionsView.ShowFooter = true;

                                string nomeSumarizacao = string.Empty;

                                switch ((DevExpress.Data.SummaryItemType)TipoSumarizacao)
                                {
                                    case DevExpress.Data.SummaryItemType.Average:
                                        nomeSumarizacao = "Méd=";
                                        break;
                                    case DevExpress.Data.SummaryItemType.Count:
                                        break;
                                    case DevExpress.Data.SummaryItemType.Custom:
                                        break;
                                    case DevExpress.Data.SummaryItemType.Max:
                                        nomeSumarizacao = "Máx=";
                                        break;
                                    case DevExpress.Data.SummaryItemType.Min:
                                        nomeSumarizacao = "Mín=";
                                        break;
                                    case DevExpress.Data.SummaryItemType.None:
                                        break;
                                    case DevExpress.Data.SummaryItemType.Sum:
                                        nomeSumarizacao = "Soma=";
                                        break;
                                }

                                // The boxed TipoSumarizacao is cast to SummaryItemType each time
                                // it is used; footer total and group summary share that aggregate.
                                coluna.SummaryItem.SummaryType = (DevExpress.Data.SummaryItemType)TipoSumarizacao;
                                // Group summary format is the prefix plus the column's summary
                                // format, e.g. Min on an Inteiro column gives "Mín={0:d}", or just
                                // "{0:d}" when UsaFormatacaoSumarizacao is false.
                                this.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] { new DevExpress.XtraGrid.GridGroupSummaryItem((DevExpress.Data.SummaryItemType)TipoSumarizacao, coluna.FieldName, coluna, _UsaFormatacaoSumarizacao ? nomeSumarizacao + coluna.SummaryItem.DisplayFormat : coluna.SummaryItem.DisplayFormat) });
                            }

                            // Visivel is converted to bool, turned to text and compared with
                            // "True", which gives the same result as the bool itself.
                            coluna.Visible = Convert.ToBoolean(Visivel).ToString().Equals("True") ? true : false;
                            // Only visible columns take a position from OrdemVisualizacao, which
                            // is parsed from its text and so must be a whole number.
                            if (coluna.Visible)
                                coluna.VisibleIndex = Convert.ToInt32(Visualizacao.ToString());
                        }
                    }
                }

                //Ordena as Colunas de Acordo com seu indice
                foreach (GridColumn coluna in colunas.OrderBy(c => c.VisibleIndex))
                {
                    // Columns are added in ascending VisibleIndex order; OrderBy is stable, so
                    // equal indexes keep metadata order. Example: indexes 2, 0, 1 are added as 0,
                    // 1, 2, with hidden columns ahead of them.
                    this.Columns.Add(coluna);
                }
            }
            // Returns the stored object itself; nothing is read back from the built columns.
            get
            {
                return _Objeto;
            }
        }


        #region DefaultComponent
        /// <summary>
        /// Releases the components container when disposing from code, then hands off to the base
        /// view's cleanup in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called by both constructors: creates the components container and a placeholder editor
        /// in Repositorio, which the Template setter resets per column before use.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItem();
        }
        #endregion

    }
}
