/*
 * Builds the columns of a DevExpress card view from a template object assigned to the Template
 * property. The setter reads the object's metadata twice. The first pass goes through the public
 * properties of its runtime type, using the Atributos and Templates helpers. The second pass goes
 * through a GetProperties method invoked on the object, whose property descriptors carry the same
 * attribute types. Each field marked for display becomes a GridColumn with caption, width, bound
 * field, optional editor, formats and visibility, and is added to the view only at the end, sorted
 * by visible index. Editors are repository items registered in the owner GridControl under the
 * column's field name, so later assignments find and reuse them instead of adding new ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Reflection;
using System.Linq;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using DevExpress.XtraGrid.Columns;

// Implementa Nova propriedade, agora esta classe recebe o objeto Template por parametros e preenche a Tabela
namespace CYVIREN.FrameWork.GridControl
{
    /// <summary>
    /// Card view whose columns are rebuilt on every assignment to Template; the grid reached
    /// through the inherited GridControl property holds the editors that the setter creates.
    /// </summary>
    public class CardView : DevExpress.XtraGrid.Views.Card.CardView
    {
        #region Propriedades
        /// <summary>
        /// Template object last assigned; the getter returns it as is, and null stands for a view
        /// with no columns.
        /// </summary>
        private object _Objeto=null;
        /// <summary>
        /// Repositorio is scratch state for the setter: it is reset to null for each displayed
        /// field, set to a new or reused editor, and then read by the format branches of that same
        /// field. components holds the container released in Dispose.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItem Repositorio;		private System.ComponentModel.IContainer components = null;
        #endregion

        #region Construtores

        /// <summary>
        /// Called by both constructors; it creates the container disposed in Dispose and a plain
        /// repository item that the Template setter overwrites with null before any column could
        /// use it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItem();
        }
        /// <summary>
        /// The setter reads this.GridControl when it registers editors, so this.GridControl must
        /// refer to a grid by the time a template that yields editors is assigned.
        /// </summary>
        public CardView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes the owner grid to the base constructor; the Template setter later adds editors to
        /// that grid's RepositoryItems collection.
        /// </summary>
        public CardView(CYVIREN.FrameWork.GridControl.GridControl ownerGrid)
            : base(ownerGrid)
        {
            InitializeComponent();
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Releases the components container only on an explicit dispose, then always lets the base
        /// view release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Tells the designer that null is the default value, so a null Template is treated as
        /// unchanged and not serialized.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public object Template
        {
            get { return _Objeto; }
            // Any assignment rebuilds every column from scratch; assigning the same object again
            // repeats the whole build and reuses the editors registered by the earlier run.
            set
            {
                // Stored before the null check so the getter reports null once the view has been
                // emptied.
                _Objeto = value;

                // Null template: remove all columns and stop; editors already added to the grid's
                // RepositoryItems stay there.
                if (_Objeto == null)
                {
                    this.Columns.Clear();
                    return;
                }

                // Columns from both passes are collected here rather than added at once, so the
                // final loop can add them ordered by VisibleIndex. OrderBy is stable, so columns
                // with equal indexes keep their build order. Example: columns built with indexes
                // 2, 0 and 1 are added in the order 0, 1, 2.
                List<GridColumn> OrdenaColuna = new List<GridColumn>();

                // Old columns are removed before the new ones are built; the repository items they
                // used stay registered and are found again by name further down.
                if (this.Columns.Count > 0)
                    this.Columns.Clear();

                //CARREGA COLUNAS ATRAVES DE PROPRIEDADES
                foreach (var Campos in _Objeto.GetType().GetProperties())
                {
                    // A column object is created for every public property, but only the ones that
                    // pass the display test below are configured and kept; the rest are discarded.
                    DevExpress.XtraGrid.Columns.GridColumn Coluna = new DevExpress.XtraGrid.Columns.GridColumn();

                    // Display test: the property's Campo metadata must be non-empty and
                    // NuncaMostrar must be false. Each LeAtributo call in this block reads the
                    // metadata again for the same property name.
                    if (!CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).Campo.ToString().Equals("") && !CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).NuncaMostrar)
                    {
                        // Caption and Name both come from Titulo, so two fields with the same
                        // title get the same column Name.
                        Coluna.Caption = CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).Titulo.ToString();
                        Coluna.Name = CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).Titulo.ToString();
                        // NomePropriedade becomes the bound field and is also the key under which
                        // this column's editor is looked up and registered in the grid.
                        Coluna.FieldName = CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).NomePropriedade.ToString();
                        // Tamanho is converted through its string form. A value of 120 gives a
                        // width of 120, while text that is not an integer makes Convert.ToInt32
                        // throw FormatException and stops the rest of the build.
                        Coluna.Width = Convert.ToInt32(CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).Tamanho.ToString());

                        // Cleared so that a field whose TipoTemplate matches no case gets no
                        // custom editor, instead of inheriting the previous field's editor.
                        Repositorio = null;

                        // Maps the template kind to a new DevExpress repository item. The name set
                        // in each case does not last: registration replaces it with the field
                        // name, or the new item is dropped when one is already registered.
                        switch (CYVIREN.FrameWork.Biblioteca.Templates.Templates.LeTemplate(_Objeto, Campos.Name).TipoTemplate)
                        {
                            case TiposTemplate.Button:
                                Repositorio = new RepositoryItemButtonEdit();
                                Repositorio.Name = "RepositorioButton";
                                break;
                            case TiposTemplate.Calculadora:
                                Repositorio = new RepositoryItemCalcEdit();
                                Repositorio.Name = "RepositorioCalculadora";
                                break;
                            case TiposTemplate.CheckedComboBoxEdit:
                                Repositorio = new RepositoryItemCheckedComboBoxEdit();
                                Repositorio.Name = "RepositorioCheckedComboBoxEdit";
                                break;
                            case TiposTemplate.CheckEdit:
                                Repositorio = new RepositoryItemCheckEdit();
                                Repositorio.Name = "RepositorioCheckEdit";
                                break;
                            case TiposTemplate.ColorEdit:
                                Repositorio = new RepositoryItemColorEdit();
                                Repositorio.Name = "RepositorioColorEdit";
                                break;
                            case TiposTemplate.ComboBoxEdit:
                                Repositorio = new RepositoryItemComboBox();
                                Repositorio.Name = "RepositorioComboBoxEdit";
                                break;
                            case TiposTemplate.GridLookUpEdit:
                                Repositorio = new RepositoryItemGridLookUpEdit();
                                Repositorio.Name = "RepositorioGridLookUpEdit";
                                break;
                            case TiposTemplate.TextEdit:
                            // TextEditPassWord gets the same plain text editor; the '*' password
                            // character is applied only through the SenhaTexto field type further
                            // down.
                            case TiposTemplate.TextEditPassWord:
                                Repositorio = new RepositoryItemTextEdit();
                                Repositorio.Name = "RepositorioTextEdit";
                                break;
                            case TiposTemplate.DateEdit:
                                Repositorio = new RepositoryItemDateEdit();
                                Repositorio.Name = "RepositorioDateEdit";
                                break;
                            case TiposTemplate.TimeEdit:
                                Repositorio = new RepositoryItemTimeEdit();
                                Repositorio.Name = "RepositorioTimeEdit";
                                break;
                            case TiposTemplate.PopupContainerEdit:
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
                            case TiposTemplate.ImageMRUEdit:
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
                        }

                        // Editor setup runs only when the switch produced one; otherwise
                        // ColumnEdit stays null and the ColumnEdit checks in the numeric branches
                        // skip the edit formats.
                        if (Repositorio != null)
                        {
                            // Records whether an editor for this field is already registered in
                            // the grid.
                            bool blExisteRepositorio = false;
                            //CRIA COMPONENTE DE RESPOSITORIO
                            foreach (RepositoryItem Item in this.GridControl.RepositoryItems)
                            {
                                // The lookup is by field name. Example: the first assignment of a
                                // template with field Valor registers a new item named Valor. A
                                // later assignment finds that item and uses it, discarding the
                                // instance just created, even if that instance's editor type
                                // differs.
                                if (Item.Name == Coluna.FieldName)
                                {
                                    Repositorio = Item;
                                    blExisteRepositorio = true;
                                    break;
                                }
                            }



                            // Set on whichever item is used. For a reused item, the latest
                            // template's ReadOnly value replaces the earlier one for every column
                            // bound to it.
                            Repositorio.ReadOnly = CYVIREN.FrameWork.Biblioteca.Templates.Templates.LeTemplate(_Objeto, Campos.Name).ReadOnly;

                            // Only a new item is registered and renamed to the field name; the
                            // renaming is what lets the lookup above find it on the next
                            // assignment.
                            if (!blExisteRepositorio)
                            {
                                this.GridControl.RepositoryItems.Add(Repositorio);
                                Repositorio.Name = Coluna.FieldName;
                                // Turned off only for newly registered items; a reused item keeps
                                // its current AutoHeight.
                                Repositorio.AutoHeight = false;
                            }

                            // The column shares the registered item, so mask and password changes
                            // made to Repositorio below also affect every other column that uses
                            // the same item.
                            Coluna.ColumnEdit = Repositorio;
                            // TravarColuna from the template metadata decides whether the column
                            // is fixed, and on which side.
                            Coluna.Fixed=CYVIREN.FrameWork.Biblioteca.Templates.Templates.LeTemplate(_Objeto, Campos.Name).TravarColuna;
                        }

                        // The list holds a reference to the column, so formatting and visibility
                        // set after this line still reach the column that is finally added.
                        OrdenaColuna.Add(Coluna);

                        //COLOCA TIPO DE CAMPO MAIS COMUM
                        if (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).TipoCampo.Equals(TiposdeCampos.Moeda))
                        {
                            // Moeda: display uses the currency format "c" while editing uses "n",
                            // so the currency symbol appears only outside editing. With the en-US
                            // culture, 1234.5 displays as $1,234.50 and edits as 1,234.50.
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            Coluna.DisplayFormat.FormatString = "c";
                            if (Coluna.ColumnEdit != null)
                            {
                                Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "n";
                            }
                            // The column's summary text follows the same currency pattern as its
                            // cells.
                            Coluna.SummaryItem.DisplayFormat = "{0:c}";
                            // In this pass, numeric kinds are right-aligned; the second pass sets
                            // no alignment.
                            Coluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        }
                        else if (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).TipoCampo.Equals(TiposdeCampos.Moeda_3D))
                        {
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            // Moeda_3D: same as Moeda with three decimals, so 1234.5 displays as
                            // $1,234.500 and edits as 1,234.500 under en-US.
                            Coluna.DisplayFormat.FormatString = "c3";
                            if (Coluna.ColumnEdit != null)
                            {
                                Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "n3";
                            }
                            Coluna.SummaryItem.DisplayFormat = "{0:c3}";
                            Coluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        }
                        else if (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).TipoCampo.Equals(TiposdeCampos.Numerico_2D))
                        {
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            // Numerico_2D: "n" uses the culture's default number of decimals,
                            // which is two under en-US, so 1234.5 shows as 1,234.50.
                            Coluna.DisplayFormat.FormatString = "n";
                            if (Coluna.ColumnEdit != null)
                            {
                                Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "n";
                            }
                            Coluna.SummaryItem.DisplayFormat = "{0:n}";
                            Coluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        }
                        else if (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).TipoCampo.Equals(TiposdeCampos.Numerico_3D))
                        {
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            // Numerico_3D: grouped number with three decimals, so 1234.5 shows as
                            // 1,234.500 under en-US.
                            Coluna.DisplayFormat.FormatString = "n3";
                            if (Coluna.ColumnEdit != null)
                            {
                                Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "n3";
                            }
                            Coluna.SummaryItem.DisplayFormat = "{0:n3}";
                            Coluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        }
                        else if (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).TipoCampo.Equals(TiposdeCampos.Numerico_0D))
                        {
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            // Numerico_0D: the "d" pattern is used for display, edit and summary
                            // alike, so an integer 1234 shows as 1234 with no group separator.
                            Coluna.DisplayFormat.FormatString = "d";
                            if (Coluna.ColumnEdit != null)
                            {
                                Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "d";
                            }
                            Coluna.SummaryItem.DisplayFormat = "{0:d}";
                            Coluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        }
                        else if (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).TipoCampo.Equals(TiposdeCampos.Texto))
                        {
                            // Texto: sets empty format strings for display and edit and no summary
                            // format; the cell is still right-aligned below.
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            Coluna.DisplayFormat.FormatString = "";
                            if (Coluna.ColumnEdit != null)
                            {
                                Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "";
                            }
                            Coluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        }
                        else if (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).TipoCampo.Equals(TiposdeCampos.Numerico))
                        {
                            // Numerico: custom pattern with grouping and up to four optional
                            // decimals. Because every digit placeholder is optional, under en-US
                            // 1234.5 shows as 1,234.5 and 0.5 shows as .5.
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                            Coluna.DisplayFormat.FormatString = "##,###.####";
                            if (Coluna.ColumnEdit != null)
                            {
                                Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                                Coluna.ColumnEdit.EditFormat.FormatString = "##,###.####";
                            }
                            Coluna.SummaryItem.DisplayFormat = "{0:##,###.####}";
                            Coluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        }
                        else if (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).TipoCampo.Equals(TiposdeCampos.DataHora))
                        {
                            // DataHora: day/month/year with 24-hour time to the second, used for
                            // both display and edit.
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                            Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                        }
                        else if (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).TipoCampo.Equals(TiposdeCampos.DataHoraSemFormatarParaExibicao))
                        {
                            // DataHoraSemFormatarParaExibicao is formatted exactly like DataHora
                            // in this setter.
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                            Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                        }
                        else if (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).TipoCampo.Equals(TiposdeCampos.Data))
                        {
                            // Data: date only, day/month/year, for both display and edit.
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.DisplayFormat.FormatString = "dd/MM/yyyy";
                            Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                        }
                        else if (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).TipoCampo.Equals(TiposdeCampos.DataInglesaSemFormatarParaExibicao))
                        {
                            // DataInglesaSemFormatarParaExibicao gets the same day/month/year
                            // pattern as Data.
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.DisplayFormat.FormatString = "dd/MM/yyyy";
                            Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                        }
                        else if (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).TipoCampo.Equals(TiposdeCampos.Porcentagem))
                        {
                            // Porcentagem: the is test accepts any editor derived from
                            // RepositoryItemTextEdit, and the numeric mask "P" then also serves as
                            // the display format. Because the item may be shared by field name,
                            // the mask stays on it for later assignments.
                            if (Repositorio is RepositoryItemTextEdit)
                            {
                                ((RepositoryItemTextEdit)Repositorio).Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                                ((RepositoryItemTextEdit)Repositorio).Mask.EditMask = "P";
                                ((RepositoryItemTextEdit)Repositorio).Mask.UseMaskAsDisplayFormat = true;
                                ((RepositoryItemTextEdit)Repositorio).Mask.SaveLiteral = true;
                                ((RepositoryItemTextEdit)Repositorio).Mask.IgnoreMaskBlank = true;
                            }
                            // Right alignment is set even when the editor was not a text editor
                            // and no mask was applied.
                            Coluna.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        }
                        else if (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).TipoCampo.Equals(TiposdeCampos.SenhaTexto) && Repositorio is RepositoryItemTextEdit)
                            ((RepositoryItemTextEdit)Repositorio).PasswordChar = '*';
                        else if (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).TipoCampo.Equals(TiposdeCampos.Imagem))
                        {
                            // Stretch applies only when the editor's exact type is
                            // RepositoryItemImageEdit; the GetType comparison rejects subclasses.
                            if (Repositorio != null && Repositorio.GetType() == typeof(DevExpress.XtraEditors.Repository.RepositoryItemImageEdit))
                                ((RepositoryItemImageEdit)Repositorio).SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
                        }

                        // The string comparison makes the column visible only when Visivel's text
                        // is exactly True; any other text, including False, hides it.
                        Coluna.Visible = (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).Visivel.ToString().Equals("True"))?true:false;
                        // Only visible columns get an index from OrdemVisualizacao, and that index
                        // drives the final sort.
                        if (Coluna.Visible)
                            Coluna.VisibleIndex = Convert.ToInt32(CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.LeAtributo(_Objeto, Campos.Name).OrdemVisualizacao.ToString());
                    }
                }

                // Second pass: calls a public method named GetProperties on the template object
                // itself, passing an empty AtributosdasPropriedades array, and treats the result
                // as a PropertyDescriptorCollection. If the object has no such method,
                // InvokeMember throws MissingMethodException. A property reported both here and in
                // the first pass yields two columns with the same field name that share one
                // editor.
                object Propriedades = _Objeto.GetType().InvokeMember("GetProperties",
                                                          BindingFlags.InvokeMethod,
                                                          null,
                                                          _Objeto,
                                                          new object[] { new CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades[0] });

                // The direct cast throws InvalidCastException if the invoked method returns
                // anything other than a PropertyDescriptorCollection.
                foreach (PropertyDescriptor propriedades in (PropertyDescriptorCollection)Propriedades)
                {
                    // Both metadata attributes are taken from the descriptor's attribute
                    // collection by type. The reads below call GetType on them, so each descriptor
                    // is expected to carry both attributes.
                    CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades atributosPropriedades = (CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades)propriedades.Attributes[typeof(CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades)];
                    CYVIREN.FrameWork.Biblioteca.Templates.Templates.TemplatesdasPropriedades templatePropriedades = (CYVIREN.FrameWork.Biblioteca.Templates.Templates.TemplatesdasPropriedades)propriedades.Attributes[typeof(CYVIREN.FrameWork.Biblioteca.Templates.Templates.TemplatesdasPropriedades)];

                    // Each value is fetched by property name through reflection and kept as
                    // object; it is converted only where it is used, through ToString, Convert or
                    // an enum cast.
                    object NomeCompletoPropriedade = atributosPropriedades.GetType().GetProperty("NomePropriedade").GetValue(atributosPropriedades, null);
                    object Campo = atributosPropriedades.GetType().GetProperty("Campo").GetValue(atributosPropriedades, null);
                    object Titulo = atributosPropriedades.GetType().GetProperty("Titulo").GetValue(atributosPropriedades, null);
                    object OrdemVisualizacao = atributosPropriedades.GetType().GetProperty("OrdemVisualizacao").GetValue(atributosPropriedades, null);
                    object Tamanho = atributosPropriedades.GetType().GetProperty("Tamanho").GetValue(atributosPropriedades, null);
                    object Visivel = atributosPropriedades.GetType().GetProperty("Visivel").GetValue(atributosPropriedades, null);
                    object TipoCampo = atributosPropriedades.GetType().GetProperty("TipoCampo").GetValue(atributosPropriedades, null);
                    object NAOPermitePesquisaeOrdenacao = atributosPropriedades.GetType().GetProperty("NAOPermitePesquisaeOrdenacao").GetValue(atributosPropriedades, null);
                    object NuncaMostrar = atributosPropriedades.GetType().GetProperty("NuncaMostrar").GetValue(atributosPropriedades, null);

                    // Template metadata is read the same way; TipoTemplate and TravarColuna are
                    // cast later to TiposTemplate and FixedStyle.
                    object TipoTemplate = templatePropriedades.GetType().GetProperty("TipoTemplate").GetValue(templatePropriedades, null);
                    object ReadOnly = templatePropriedades.GetType().GetProperty("ReadOnly").GetValue(templatePropriedades, null);
                    object TravarColuna = templatePropriedades.GetType().GetProperty("TravarColuna").GetValue(templatePropriedades, null);
                    object TipoSumarizacao = templatePropriedades.GetType().GetProperty("TipoSumarizacao").GetValue(templatePropriedades, null);

                    // As in the first pass, a column is created for every descriptor and kept only
                    // if it passes the display test.
                    DevExpress.XtraGrid.Columns.GridColumn Coluna = new DevExpress.XtraGrid.Columns.GridColumn();

                    // Same display test as the first pass, with NuncaMostrar converted through
                    // Convert.ToBoolean.
                    if (!Campo.ToString().Equals("") && !Convert.ToBoolean(NuncaMostrar))
                    {
                        Coluna.Caption = Titulo.ToString();
                        Coluna.Name = Titulo.ToString();
                        // Unlike the first pass, columns from this pass explicitly allow sorting
                        // and turn filtering off.
                        Coluna.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                        Coluna.FieldName = NomeCompletoPropriedade.ToString();
                        // Width conversion follows the first pass: a Tamanho of 80 gives 80, and
                        // text that is not an integer throws FormatException.
                        Coluna.Width = Convert.ToInt32(Tamanho.ToString());
                        Coluna.OptionsFilter.AllowFilter = false;

                        // Cleared for each field, as in the first pass, so an unmatched
                        // TipoTemplate leaves the column without a custom editor.
                        Repositorio = null;

                        // Same mapping as the first pass, driven by the unboxed TipoTemplate
                        // value.
                        switch ((TiposTemplate)TipoTemplate)
                        {
                            case TiposTemplate.Button:
                                Repositorio = new RepositoryItemButtonEdit();
                                Repositorio.Name = "RepositorioButton";
                                break;
                            case TiposTemplate.Calculadora:
                                Repositorio = new RepositoryItemCalcEdit();
                                Repositorio.Name = "RepositorioCalculadora";
                                break;
                            case TiposTemplate.CheckedComboBoxEdit:
                                Repositorio = new RepositoryItemCheckedComboBoxEdit();
                                Repositorio.Name = "RepositorioCheckedComboBoxEdit";
                                break;
                            case TiposTemplate.CheckEdit:
                                Repositorio = new RepositoryItemCheckEdit();
                                Repositorio.Name = "RepositorioCheckEdit";
                                break;
                            case TiposTemplate.ColorEdit:
                                Repositorio = new RepositoryItemColorEdit();
                                Repositorio.Name = "RepositorioColorEdit";
                                break;
                            case TiposTemplate.ComboBoxEdit:
                                Repositorio = new RepositoryItemComboBox();
                                Repositorio.Name = "RepositorioComboBoxEdit";
                                break;
                            case TiposTemplate.GridLookUpEdit:
                                Repositorio = new RepositoryItemGridLookUpEdit();
                                Repositorio.Name = "RepositorioGridLookUpEdit";
                                break;
                            case TiposTemplate.TextEdit:
                            case TiposTemplate.TextEditPassWord:
                                Repositorio = new RepositoryItemTextEdit();
                                Repositorio.Name = "RepositorioTextEdit";
                                break;
                            case TiposTemplate.DateEdit:
                                Repositorio = new RepositoryItemDateEdit();
                                Repositorio.Name = "RepositorioDateEdit";
                                break;
                            case TiposTemplate.TimeEdit:
                                Repositorio = new RepositoryItemTimeEdit();
                                Repositorio.Name = "RepositorioTimeEdit";
                                break;
                            case TiposTemplate.PopupContainerEdit:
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
                            case TiposTemplate.ImageMRUEdit:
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
                        }

                        // Registration and reuse by field name work exactly as in the first pass;
                        // an item found here may be one the first pass registered earlier in this
                        // same assignment.
                        if (Repositorio != null)
                        {
                            bool blExisteRepositorio = false;
                            //CRIA COMPONENTE DE RESPOSITORIO
                            foreach (RepositoryItem Item in this.GridControl.RepositoryItems)
                            {
                                if (Item.Name == Coluna.FieldName)
                                {
                                    Repositorio = Item;
                                    blExisteRepositorio = true;
                                    break;
                                }
                            }



                            // ReadOnly is converted with Convert.ToBoolean. On a reused item, this
                            // overwrites the value set by any earlier column with the same field
                            // name.
                            Repositorio.ReadOnly = Convert.ToBoolean(ReadOnly);

                            if (!blExisteRepositorio)
                            {
                                this.GridControl.RepositoryItems.Add(Repositorio);
                                Repositorio.Name = Coluna.FieldName;
                                Repositorio.AutoHeight = false;
                            }

                            Coluna.ColumnEdit = Repositorio;
                            // TravarColuna is unboxed to FixedStyle, so the template metadata must
                            // hold a FixedStyle value.
                            Coluna.Fixed = (FixedStyle)TravarColuna; ;
                        }

                        // Added to the list before formatting, as in the first pass; later changes
                        // still reach the listed column.
                        OrdenaColuna.Add(Coluna);

                        //COLOCA TIPO DE CAMPO MAIS COMUM
                        if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Moeda))
                        {
                            // Formats in this pass repeat the first pass's patterns but set no
                            // right alignment. Moeda: currency display and plain number editing.
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            Coluna.DisplayFormat.FormatString = "c";
                            if (Coluna.ColumnEdit != null)
                            {
                                Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "n";
                            }
                            Coluna.SummaryItem.DisplayFormat = "{0:c}";
                        }
                        else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Moeda_3D))
                        {
                            // Moeda_3D: three-decimal currency display and three-decimal number
                            // editing.
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            Coluna.DisplayFormat.FormatString = "c3";
                            if (Coluna.ColumnEdit != null)
                            {
                                Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "n3";
                            }
                            Coluna.SummaryItem.DisplayFormat = "{0:c3}";
                        }
                        else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Numerico_2D))
                        {
                            // Numerico_2D: culture-default decimals, so 1234.5 shows as 1,234.50
                            // under en-US.
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            Coluna.DisplayFormat.FormatString = "n";
                            if (Coluna.ColumnEdit != null)
                            {
                                Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "n";
                            }
                            Coluna.SummaryItem.DisplayFormat = "{0:n}";
                        }
                        else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Numerico_3D))
                        {
                            // Numerico_3D: three decimals for display, edit and summary.
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            Coluna.DisplayFormat.FormatString = "n3";
                            if (Coluna.ColumnEdit != null)
                            {
                                Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "n3";
                            }
                            Coluna.SummaryItem.DisplayFormat = "{0:n3}";
                        }
                        else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Numerico_0D))
                        {
                            // Numerico_0D: the "d" pattern for display, edit and summary, as in
                            // the first pass.
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            Coluna.DisplayFormat.FormatString = "d";
                            if (Coluna.ColumnEdit != null)
                            {
                                Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "d";
                            }
                            Coluna.SummaryItem.DisplayFormat = "{0:d}";
                        }
                        else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Texto))
                        {
                            // Texto: empty format strings and no summary format, as in the first
                            // pass.
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            Coluna.DisplayFormat.FormatString = "";
                            if (Coluna.ColumnEdit != null)
                            {
                                Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                Coluna.ColumnEdit.EditFormat.FormatString = "";
                            }
                        }
                        else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Numerico))
                        {
                            // Numerico: same optional-digit custom pattern, so 1234.5 shows as
                            // 1,234.5 under en-US.
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                            Coluna.DisplayFormat.FormatString = "##,###.####";
                            if (Coluna.ColumnEdit != null)
                            {
                                Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                                Coluna.ColumnEdit.EditFormat.FormatString = "##,###.####";
                            }
                            Coluna.SummaryItem.DisplayFormat = "{0:##,###.####}";
                        }
                        else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.DataHora))
                        {
                            // The date kinds from here on use the same day/month/year patterns as
                            // in the first pass.
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                            Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                        }
                        else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.DataHoraSemFormatarParaExibicao))
                        {
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                            Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                        }
                        else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Data))
                        {
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.DisplayFormat.FormatString = "dd/MM/yyyy";
                            Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                        }
                        else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.DataInglesaSemFormatarParaExibicao))
                        {
                            Coluna.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.DisplayFormat.FormatString = "dd/MM/yyyy";
                            Coluna.ColumnEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            Coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                        }
                        else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Porcentagem))
                        {
                            // Porcentagem: same mask as the first pass, and the same sharing of
                            // the masked item across columns with the same field name.
                            if (Repositorio is RepositoryItemTextEdit)
                            {
                                ((RepositoryItemTextEdit)Repositorio).Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                                ((RepositoryItemTextEdit)Repositorio).Mask.EditMask = "P";
                                ((RepositoryItemTextEdit)Repositorio).Mask.UseMaskAsDisplayFormat = true;
                                ((RepositoryItemTextEdit)Repositorio).Mask.SaveLiteral = true;
                                ((RepositoryItemTextEdit)Repositorio).Mask.IgnoreMaskBlank = true;
                            }
                        }
                        else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.SenhaTexto) && Repositorio is RepositoryItemTextEdit)
                        {
                            ((RepositoryItemTextEdit)Repositorio).PasswordChar = '*';
                        }
                        else if (((TiposdeCampos)TipoCampo).Equals(TiposdeCampos.Imagem))
                        {
                            // Exact-type test as in the first pass, so subclasses of
                            // RepositoryItemImageEdit are not stretched.
                            if (Repositorio.GetType() == typeof(DevExpress.XtraEditors.Repository.RepositoryItemImageEdit))
                                ((RepositoryItemImageEdit)Repositorio).SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
                        }

                        // Convert.ToBoolean turns Visivel into a bool before the text comparison,
                        // so true shows the column and false hides it.
                        Coluna.Visible = (Convert.ToBoolean(Visivel).ToString().Equals("True")) ? true : false;
                        // The index set here is what the final OrderBy loop sorts on when it adds
                        // the collected columns from both passes to the view.
                        if (Coluna.Visible)
                            Coluna.VisibleIndex = Convert.ToInt32(OrdemVisualizacao.ToString());
                    }
                }


                //ORDENAÇÃO DAS COLUNAS
                foreach (GridColumn Coluna in OrdenaColuna.OrderBy(c => c.VisibleIndex))
                    this.Columns.Add(Coluna);

            }
        }
    }
}
