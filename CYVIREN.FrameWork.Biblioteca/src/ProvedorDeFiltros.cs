/*
 * Builds a hidden DevExpress grid view whose columns mirror the attribute-described public
 * properties of an IObjeto. It then opens that view's filter editor for the user and turns the
 * resulting filter into a list of GrupoBusca through PredicadoDinamico. All state is static: one
 * GridView, the last error text and the last template object are shared by every caller, so the
 * columns and any filter set in the editor carry over from one call to the next. Columns are
 * rebuilt only when the template's runtime type changes; a call with the same type reuses the
 * existing columns and filter. When a call returns null, the caller reads pErro for the message,
 * and can read pFiltrosAplicados for the filter text afterwards.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using System.Reflection;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using DevExpress.Utils;
using CYVIREN.FrameWork.Biblioteca.Templates;
using DevExpress.XtraCharts;
using CYVIREN.FrameWork.Biblioteca.Dynamic;
using DevExpress.XtraGrid.Views.Grid;

namespace CYVIREN.FrameWork.Biblioteca
{
   public static class ProvedorDeFiltros
    {
        #region Variáveis
        /// <summary>
        /// The single view kept for the life of the process. It has no GridControl until the first
        /// build attaches one, and it holds the columns, repository items and filter between calls.
        /// </summary>
        private static GridView gridView = new GridView();
        /// <summary>
        /// Empty after a call that succeeds and holding the exception message after one that fails;
        /// every MostraEditorFiltros call clears it first.
        /// </summary>
        private static string aErro = "";
        /// <summary>
        /// The template the current columns were built from, null until the first build starts. It
        /// is compared by runtime type only, so a different instance of the same class reuses the
        /// columns, and the earlier instance is still the one handed to PredicadoDinamico.
        /// </summary>
        private static IObjeto _ObjetoTemplate = null;

        #endregion

        #region Propriedades
        /// <summary>
        /// Meaningful right after MostraEditorFiltros returns: empty when the call worked,
        /// otherwise the message of the exception that stopped it.
        /// </summary>
        public static string pErro
        {
            get
            {
                return aErro;
            }
        }
        /// <summary>
        /// The text the grid shows for its active filter, which is whatever the filter editor left
        /// on the shared view. It stays set until the next edit, including across calls with the
        /// same template type.
        /// </summary>
        public static string pFiltrosAplicados
        {
            get
            { 
                return gridView.FilterPanelText;
            }
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Returns the search groups built from the filter the user composes in the editor, or null
        /// when anything in the call throws, with the message left in pErro. An object of a new
        /// type replaces every column, while the same type again opens the editor over the columns
        /// and filter already in place.
        /// </summary>
        public static List<GrupoBusca> MostraEditorFiltros(IObjeto ObjetoTemplate)
        {
            aErro = "";
            try
            {
                // A null template is turned into an exception so it takes the same path as every
                // other failure: message in pErro, null returned.
                if (ObjetoTemplate == null) throw new Exception("Informe um objeto com colunas válidas para filtar.");

                // Rebuild when nothing is cached yet or when the runtime type differs from the
                // cached one. Otherwise the whole block is skipped and the previous columns,
                // editors and filter stay as they are.
                if (_ObjetoTemplate == null || ObjetoTemplate.GetType() != _ObjetoTemplate.GetType())
                {
                    // Stored before the columns are built, so both the type check on later calls
                    // and the conversion at the end use this instance.
                    _ObjetoTemplate = ObjetoTemplate;

                    // The view is created on its own without a control, and repository items are
                    // held by a GridControl, so one is attached before any editor is registered.
                    if (gridView.GridControl == null) gridView.GridControl = new DevExpress.XtraGrid.GridControl();
                    // Items and columns from the previous template type are dropped so they don't
                    // mix with the new type's columns.
                    if (gridView.GridControl.RepositoryItems.Count > 0) gridView.GridControl.RepositoryItems.Clear();

                    if (gridView.Columns.Count > 0) gridView.Columns.Clear();
                    List<GridColumn> listacolunas = new List<GridColumn>();
                    // Every public property is examined. Each LeAtributo call below reads the
                    // attribute data again for the same property name.
                    foreach (PropertyInfo pi in _ObjetoTemplate.GetType().GetProperties())
                    {
                        // A column is created for every property but is only kept when the
                        // attribute check below passes.
                        GridColumn coluna = new GridColumn();

                        // A property is skipped when its attribute's Campo renders as empty text
                        // or when it is marked NuncaMostrar.
                        if (!Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).Campo.ToString().Equals("") && !Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).NuncaMostrar)
                        {
                            coluna.Caption = Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).Titulo.ToString();
                            // Caption and Name both come from Titulo, so two properties with the
                            // same title produce columns with the same name.
                            coluna.Name = Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).Titulo.ToString();
                            // FieldName binds the column to the property and is what the filter
                            // refers to; it is also reused below as the repository item's name.
                            coluna.FieldName = Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).NomePropriedade.ToString();
                            // Tamanho is converted through its text form, so a value that doesn't
                            // parse as an integer throws and sends the whole call to the catch.
                            coluna.Width = Convert.ToInt32(Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).Tamanho.ToString());

                            /////Aqui entra os templates
                            DevExpress.XtraEditors.Repository.RepositoryItem repositorio = null;
                            // Picks the in-place editor type from the property's template. Nenhum
                            // falls through to the same plain text editor as TextEdit, and a
                            // template value not listed here leaves repositorio null, so the
                            // column gets no editor.
                            switch (Templates.Templates.LeTemplate(_ObjetoTemplate, pi.Name).TipoTemplate)
                            {
                                case Templates.TiposTemplate.ButtonEdit:
                                    repositorio = new RepositoryItemButtonEdit();
                                    repositorio.Name = "RepositorioButton";
                                    break;
                                case Templates.TiposTemplate.CalcEdit:
                                    repositorio = new RepositoryItemCalcEdit();
                                    repositorio.Name = "RepositorioCalculadora";
                                    break;
                                case Templates.TiposTemplate.CheckedComboBoxEdit:
                                    repositorio = new RepositoryItemCheckedComboBoxEdit();
                                    repositorio.Name = "RepositorioCheckedComboBoxEdit";
                                    break;
                                case Templates.TiposTemplate.CheckEdit:
                                    repositorio = new RepositoryItemCheckEdit();
                                    repositorio.Name = "RepositorioCheckEdit";
                                    break;
                                case Templates.TiposTemplate.ColorEdit:
                                    repositorio = new RepositoryItemColorEdit();
                                    repositorio.Name = "RepositorioColorEdit";
                                    break;
                                case Templates.TiposTemplate.ComboBoxEdit:
                                    repositorio = new RepositoryItemComboBox();
                                    repositorio.Name = "RepositorioComboBoxEdit";
                                    break;
                                case Templates.TiposTemplate.GridLookUpEdit:
                                    repositorio = new RepositoryItemGridLookUpEdit();
                                    repositorio.Name = "RepositorioGridLookUpEdit";
                                    break;
                                case Templates.TiposTemplate.Nenhum:
                                case Templates.TiposTemplate.TextEdit:
                                    repositorio = new RepositoryItemTextEdit();
                                    repositorio.Name = "RepositorioTextEdit";
                                    break;
                                case Templates.TiposTemplate.DateEdit:
                                    repositorio = new RepositoryItemDateEdit();
                                    repositorio.Name = "RepositorioDateEdit";
                                    break;
                                case Templates.TiposTemplate.TimeEdit:
                                    repositorio = new RepositoryItemTimeEdit();
                                    repositorio.Name = "RepositorioTimeEdit";
                                    break;
                                case Templates.TiposTemplate.PopupContainerEdit:
                                    repositorio = new RepositoryItemPopupContainerEdit();
                                    repositorio.Name = "RepositorioPopupContainerEdit";
                                    break;
                                case Templates.TiposTemplate.SpinEdit:
                                    repositorio = new RepositoryItemSpinEdit();
                                    repositorio.Name = "RepositorioSpinEdit";
                                    break;
                                case Templates.TiposTemplate.ImageComboBoxEdit:
                                    repositorio = new RepositoryItemImageComboBox();
                                    repositorio.Name = "RepositorioImageComboBoxEdit";
                                    break;
                                case Templates.TiposTemplate.MRUEdit:
                                    repositorio = new RepositoryItemMRUEdit();
                                    repositorio.Name = "RepositorioImageMRUEdit";
                                    break;
                                case Templates.TiposTemplate.PictureEdit:
                                    repositorio = new RepositoryItemPictureEdit();
                                    repositorio.Name = "RepositorioPictureEdit";
                                    break;
                                case Templates.TiposTemplate.MemoEdit:
                                    repositorio = new RepositoryItemMemoEdit();
                                    repositorio.Name = "RepositorioMemoEdit";
                                    break;
                                case Templates.TiposTemplate.RadioGroup:
                                    repositorio = new RepositoryItemRadioGroup();
                                    repositorio.Name = "RepositorioRadioGroup";
                                    break;
                                case Templates.TiposTemplate.HyperLinkEdit:
                                    repositorio = new RepositoryItemHyperLinkEdit();
                                    repositorio.Name = "RepositorioHyperLinkEdit";
                                    break;
                                case Templates.TiposTemplate.ImageEdit:
                                    repositorio = new RepositoryItemImageEdit();
                                    repositorio.Name = "RepositorioImageEdit";
                                    break;
                                case Templates.TiposTemplate.MemoExEdit:
                                    repositorio = new RepositoryItemMemoExEdit();
                                    repositorio.Name = "RepositorioMemoExEdit";
                                    break;
                                case Templates.TiposTemplate.ProgressBarControl:
                                    repositorio = new RepositoryItemProgressBar();
                                    repositorio.Name = "RepositorioProgressBarControl";
                                    break;
                                case Templates.TiposTemplate.MarqeeProgressBarControl:
                                    repositorio = new RepositoryItemMarqueeProgressBar();
                                    repositorio.Name = "RepositorioMarqeeProgressBarControl";
                                    break;
                                case Templates.TiposTemplate.LookpUpEdit:
                                    repositorio = new RepositoryItemLookUpEdit();
                                    repositorio.Name = "RepositorioLookUpEdit";
                                    break;
                                case Templates.TiposTemplate.TrackBarControl:
                                    repositorio = new RepositoryItemTrackBar();
                                    repositorio.Name = "RepositorioTrackBarControl";
                                    break;
                                case Templates.TiposTemplate.RangeTrackBarControl:
                                    repositorio = new RepositoryItemRangeTrackBar();
                                    repositorio.Name = "RepositorioRangeTrackBarControl";
                                    break;
                                case Templates.TiposTemplate.FontEdit:
                                    repositorio = new RepositoryItemFontEdit();
                                    repositorio.Name = "RepositorioFontEdit";
                                    break;
                                case Templates.TiposTemplate.ZoomTrackBarControl:
                                    repositorio = new RepositoryItemZoomTrackBar();
                                    repositorio.Name = "RepositorioZoomTrackBar";
                                    break;
                            }

                            // Only when an editor was created is it registered, bound to the
                            // column and given the template's read-only and fixed settings.
                            if(repositorio != null)
                            {
                                // Read-only comes from the template, so the editor follows that
                                // setting for this column.
                                repositorio.ReadOnly = Templates.Templates.LeTemplate(_ObjetoTemplate, pi.Name).ReadOnly;
                                RepositoryItem[] repositoryItem = new RepositoryItem[] { repositorio };
                                // Registering the item on the GridControl lets the view and its
                                // filter editor resolve it through the column's ColumnEdit.
                                gridView.GridControl.RepositoryItems.AddRange(repositoryItem);
                                // Renames the item after the field, replacing the name set in the
                                // switch, so each registered item carries its own column's field
                                // name.
                                repositoryItem[0].Name = coluna.FieldName;
                                repositorio.AutoHeight = false;
                                coluna.ColumnEdit = repositorio;
                                // The template's TravarColuna decides whether the column is pinned
                                // and to which side.
                                coluna.Fixed = Templates.Templates.LeTemplate(_ObjetoTemplate, pi.Name).TravarColuna;
                            }
                            //Fim da parte do template
                            listacolunas.Add(coluna);


                            // The TipoCampo chain sets display, edit and summary formats for each
                            // kind of value, and only the first matching kind applies. These
                            // branches write through coluna.ColumnEdit, which is set only when the
                            // switch produced an editor. For money with two decimals, display uses
                            // the culture's currency format "c", while editing uses "n", so under
                            // en-US 1234.5 is typed and edited as 1,234.50 with no currency
                            // symbol.
                            if (Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).TipoCampo.Equals(Atributos.TiposdeCampos.ValorMonetario2CasasDecimais))
                            {
                                coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                coluna.DisplayFormat.FormatString = "c";

                                coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "n";
                                coluna.SummaryItem.DisplayFormat = "{0:c}";
                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).TipoCampo.Equals(Atributos.TiposdeCampos.ValorMonetario3CasasDecimais))
                            {
                                coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                // The three-decimal variant: under en-US, 1234.5 edits as
                                // 1,234.500 with "n3", and "c3" adds the culture's currency symbol
                                // for display.
                                coluna.DisplayFormat.FormatString = "c3";

                                coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "n3";
                                coluna.SummaryItem.DisplayFormat = "{0:c3}";
                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).TipoCampo.Equals(Atributos.TiposdeCampos.NumeroFormatado2Decimais))
                            {
                                coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                // Plain numbers with two decimals use "n" for display, editing and
                                // summaries, so 1234.5 becomes 1,234.50 under en-US.
                                coluna.DisplayFormat.FormatString = "n";

                                coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "n";
                                coluna.SummaryItem.DisplayFormat = "{0:n}";
                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).TipoCampo.Equals(Atributos.TiposdeCampos.NumeroFormatado3Decimais))
                            {
                                coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                coluna.DisplayFormat.FormatString = "n3";

                                coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "n3";
                                coluna.SummaryItem.DisplayFormat = "{0:n3}";
                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).TipoCampo.Equals(Atributos.TiposdeCampos.NumeroInteiro))
                            {
                                coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                // "d" writes integers with no group separators, so 1234 shows as
                                // 1234.
                                coluna.DisplayFormat.FormatString = "d";

                                coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "d";
                                coluna.SummaryItem.DisplayFormat = "{0:d}";
                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).TipoCampo.Equals(Atributos.TiposdeCampos.NumeroSemFormatacaoDecimais))
                            {
                                coluna.DisplayFormat.FormatType = FormatType.Numeric;
                                // A numeric format type with an empty string leaves values in
                                // their default text form. No summary format is set for this kind.
                                coluna.DisplayFormat.FormatString = "";

                                coluna.ColumnEdit.EditFormat.FormatType = FormatType.Numeric;
                                coluna.ColumnEdit.EditFormat.FormatString = "";

                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).TipoCampo.Equals(Atributos.TiposdeCampos.NumeroFormatadoComDecimaisSeHouver))
                            {
                                coluna.DisplayFormat.FormatType = FormatType.Custom;
                                // The custom pattern uses only # placeholders. Under en-US, 1234.5
                                // shows as 1,234.5, 1234567.123456 as 1,234,567.1235 (rounded to
                                // four decimals), and zero as empty text, because no digit is
                                // required.
                                coluna.DisplayFormat.FormatString = "##,###.####";

                                coluna.ColumnEdit.EditFormat.FormatType = FormatType.Custom;
                                coluna.ColumnEdit.EditFormat.FormatString = "##,###.####";
                                coluna.SummaryItem.DisplayFormat = "{0:##,###.####}";
                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).TipoCampo.Equals(Atributos.TiposdeCampos.Data))
                            {
                                coluna.DisplayFormat.FormatType = FormatType.DateTime;
                                // Both the plain and the nullable date kinds share one day-first
                                // pattern with a 24-hour time. Date branches set no summary format
                                // and no alignment.
                                coluna.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";

                                coluna.ColumnEdit.EditFormat.FormatType = FormatType.DateTime;
                                coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                            }
                            else if(Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).TipoCampo.Equals(Atributos.TiposdeCampos.DataAnulavel))
                            {
                                coluna.DisplayFormat.FormatType = FormatType.DateTime;
                                coluna.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";

                                coluna.ColumnEdit.EditFormat.FormatType = FormatType.DateTime;
                                coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
                            }
                            else if (Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).TipoCampo.Equals(Atributos.TiposdeCampos.DataSemHora))
                            {
                                coluna.DisplayFormat.FormatType = FormatType.DateTime;
                                // Both date-only kinds use the day-first date with no time part,
                                // for display and for editing.
                                coluna.DisplayFormat.FormatString = "dd/MM/yyyy";

                                coluna.ColumnEdit.EditFormat.FormatType = FormatType.DateTime;
                                coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                            }
                            else if(Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).TipoCampo.Equals(Atributos.TiposdeCampos.DataSemHoraAnulavel))
                            {
                                coluna.DisplayFormat.FormatType = FormatType.DateTime;
                                coluna.DisplayFormat.FormatString = "dd/MM/yyyy";

                                coluna.ColumnEdit.EditFormat.FormatType = FormatType.DateTime;
                                coluna.ColumnEdit.EditFormat.FormatString = "dd/MM/yyyy";
                            }
                            else if(Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).TipoCampo.Equals(Atributos.TiposdeCampos.Percentual))
                            {
                                ((RepositoryItemTextEdit)repositorio).Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                                ((RepositoryItemTextEdit)repositorio).Mask.EditMask = "P";
                                ((RepositoryItemTextEdit)repositorio).Mask.UseMaskAsDisplayFormat = true;
                                ((RepositoryItemTextEdit)repositorio).Mask.SaveLiteral = true;
                                ((RepositoryItemTextEdit)repositorio).Mask.IgnoreMaskBlank = true;
                                // The percent branch casts the editor to RepositoryItemTextEdit,
                                // so the property's template must yield a text-based editor. The
                                // numeric mask "P" also serves as the display format, and the
                                // values are right-aligned like the other numeric kinds.
                                coluna.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            }
                            else if (Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).TipoCampo.Equals(Atributos.TiposdeCampos.Senha))
                                ((RepositoryItemTextEdit)repositorio).PasswordChar = '*';
                            else if (Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).TipoCampo.Equals(Atributos.TiposdeCampos.Imagem))
                            {
                                // Clip size mode is applied only when the editor is an image or
                                // picture editor; any other template leaves the size mode as it
                                // was.
                                if (repositorio is RepositoryItemImageEdit)
                                    ((RepositoryItemImageEdit)repositorio).SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
                                else if (repositorio is RepositoryItemPictureEdit)
                                    ((RepositoryItemPictureEdit)repositorio).SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
                            }


                            // Visivel is compared through its text form with "True", which is the
                            // text a bool true produces, so any other value hides the column.
                            coluna.Visible = Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).Visivel.ToString().Equals("True");
                            // Only visible columns take an order from OrdemVisualizacao, and
                            // hidden ones keep the default index of -1. The columns are then added
                            // in ascending index order, and ties keep property order. For example,
                            // visible indexes 2 and 0 plus one hidden column are added as hidden,
                            // 0, 2.
                            if (coluna.Visible)
                                coluna.VisibleIndex = Convert.ToInt32(Atributos.Atributos.LeAtributo(_ObjetoTemplate, pi.Name).OrdemVisualizacao.ToString());
                        }
                    }

                    //Aqui coloca de acordo com a ordem de visualização certa.
                    foreach (GridColumn coluna in from c in listacolunas orderby c.VisibleIndex select c) gridView.Columns.Add(coluna);

                }
                // Opens the view's filter editor with a new empty column that doesn't belong to
                // the view. The filter is read right after, so the conversion sees whatever the
                // editor left on the view.
                gridView.ShowFilterEditor(new GridColumn { });
                // The conversion receives the cached template, which can be an earlier instance of
                // the same type rather than the object passed in.
                List<GrupoBusca> buscas = PredicadoDinamico.DevolveGrupoBuscaFiltrosGridDevExpress(gridView, _ObjetoTemplate);
                return buscas;
            }
            catch(Exception ex)
            {
                // Any exception ends here, whether from the null check, a bad attribute value or
                // the conversion. Its message is kept for pErro, and null is returned instead of
                // an empty list.
                aErro = ex.Message;
                return null;
            }
        }
        #endregion
    }
}
