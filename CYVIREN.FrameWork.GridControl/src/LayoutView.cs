/*
 * Builds a DevExpress card layout view from the public properties of whatever object is assigned
 * to Template. Setting Template clears the columns and then reads each property's attributes and
 * layout templates. It uses them to add a column, size its card field and attach an editor, which
 * is shared through the owner grid's RepositoryItems under the field name. Visible columns are
 * collected as Ordenacao entries holding an order, a sub-order and a group name. Once all columns
 * exist, these entries are sorted and each field is moved inside the card: a new order stacks
 * vertically, a new sub-order goes side by side, and a group name places the field in a named
 * group.
 */
using System;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using System.Reflection;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.Utils;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraGrid;
using System.Drawing;

namespace CYVIREN.FrameWork.GridControl {
    public class LayoutView : DevExpress.XtraGrid.Views.Layout.LayoutView {
        /// <summary>
        /// Object whose public properties define the columns; the Template getter returns it
        /// unchanged.
        /// </summary>
        private object _Objeto = null;
        /// <summary>
        /// Editor being built for the current property. It is reset to null per property, so a
        /// property whose template type is not handled gets no editor.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItem Repositorio;

        public LayoutView() {
            InitializeComponent();
        }

        /// <summary>
        /// The cast passes the grid to the base view as its owner, which is what
        /// GridControl.RepositoryItems refers to when the Template setter registers editors.
        /// </summary>
        public LayoutView( GridControl ownerGrid ) : base( ( DevExpress.XtraGrid.GridControl ) ownerGrid ) {
            InitializeComponent();
        }

        /// <summary>
        /// Every assignment rebuilds all columns from scratch; assigning null leaves the view with
        /// no columns.
        /// </summary>
        [DefaultValue( null )]
        public object Template {
            get { return _Objeto; }
            set {
                _Objeto = value;
                if ( Columns.Count > 0 )
                    Columns.Clear();
                if ( _Objeto == null ) return;

                // Only visible columns get an entry here, so hidden columns still get a column and
                // an editor but are never repositioned by the layout loop.
                BindingList<Ordenacao> aOrdenacao = new BindingList<Ordenacao>();
                Ordenacao oOrdenacao = null;

                // Properties are visited in reflection order, and attribute and template values
                // are read again by property name for each use.
                foreach ( PropertyInfo oPropertyInfo in _Objeto.GetType().GetProperties() ) {
                    // A property becomes a column only when its Campo attribute is non-empty and
                    // NuncaMostrar is false.
                    if ( !Atributos.LeAtributo( _Objeto, oPropertyInfo.Name ).Campo.ToString().Equals( "" ) && !Atributos.LeAtributo( _Objeto, oPropertyInfo.Name ).NuncaMostrar ) {
                        oOrdenacao = new Ordenacao();
                        // The column is added under its title, but FieldName is then set to the
                        // property name, and that is the key used later by Columns[...] and by the
                        // editor lookup.
                        DevExpress.XtraGrid.Columns.LayoutViewColumn oColunaObjeto = Columns.AddField( Atributos.LeAtributo( _Objeto, oPropertyInfo.Name ).Titulo.ToString() );
                        oColunaObjeto.Caption = Atributos.LeAtributo( _Objeto, oPropertyInfo.Name ).Titulo.ToString();
                        oColunaObjeto.Name = Atributos.LeAtributo( _Objeto, oPropertyInfo.Name ).Titulo.ToString();
                        oColunaObjeto.FieldName = Atributos.LeAtributo( _Objeto, oPropertyInfo.Name ).NomePropriedade.ToString();
                        // Tamanho is converted through its string form, so a non-numeric value
                        // throws FormatException and ends the rebuild with the earlier columns
                        // already added.
                        oColunaObjeto.Width = System.Convert.ToInt32( Atributos.LeAtributo( _Objeto, oPropertyInfo.Name ).Tamanho.ToString() );
                        // Visivel is compared to the text True, which is what a boolean true gives
                        // from ToString.
                        oColunaObjeto.Visible = Atributos.LeAtributo( _Objeto, oPropertyInfo.Name ).Visivel.ToString().Equals( "True" );
                        if ( Atributos.LeAtributo( _Objeto, oPropertyInfo.Name ).Visivel.ToString().Equals( "True" ) ) {
                            oOrdenacao.pNomePropriedade = Atributos.LeAtributo( _Objeto, oPropertyInfo.Name ).NomePropriedade.ToString();
                            oOrdenacao.pOrdemCampo = Atributos.LeAtributo( _Objeto, oPropertyInfo.Name ).OrdemVisualizacao;
                            oOrdenacao.pSubOrdemCampo = Templates.LeTemplateLayout( _Objeto, oPropertyInfo.Name ).SubOrdemVisualizacao;
                            oOrdenacao.pAgrupamento = Templates.LeTemplateLayout( _Objeto, oPropertyInfo.Name ).Agrupamento;
                            aOrdenacao.Add( oOrdenacao );
                        }
                        // Size constraint type and minimum size come from the layout template; for
                        // example, LarguraCampo 120 and AlturaCampo 20 give a minimum field size
                        // of 120 by 20.
                        oColunaObjeto.LayoutViewField.SizeConstraintsType = Templates.LeTemplateLayout( _Objeto, oPropertyInfo.Name ).TipoTamanhoCampo;
                        oColunaObjeto.LayoutViewField.MinSize = new Size( Templates.LeTemplateLayout( _Objeto, oPropertyInfo.Name ).LarguraCampo, Templates.LeTemplateLayout( _Objeto, oPropertyInfo.Name ).AlturaCampo );
                        // UseTextOptions has to be on for the HAlignment set below to take effect
                        // on the cell.
                        oColunaObjeto.AppearanceCell.Options.UseTextOptions = true;
                        oColunaObjeto.AppearanceCell.TextOptions.HAlignment = Templates.LeTemplateLayout( _Objeto, oPropertyInfo.Name ).HAlinhamento;
                        // Cleared so that a template type missing from the switch leaves the
                        // column without a custom editor instead of reusing the previous
                        // property's one.
                        Repositorio = null;
                        // Each template type creates a fresh editor; Text and TextEdit share one
                        // kind. The Name given here is replaced by the field name when a new
                        // editor is registered.
                        switch ( Templates.LeTemplate( _Objeto, oPropertyInfo.Name ).TipoTemplate ) {
                            case TiposTemplate.Button:
                                Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
                                Repositorio.Name = "RepositorioButton";
                                break;
                            case TiposTemplate.Calc:
                                Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
                                Repositorio.Name = "RepositorioCalculadora";
                                break;
                            case TiposTemplate.CheckComboBox:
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
                            case TiposTemplate.Lookup:
                                Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
                                Repositorio.Name = "RepositorioGridLookUpEdit";
                                break;
                            case TiposTemplate.Text:
                            case TiposTemplate.TextEdit:
                                Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                                Repositorio.Name = "RepositorioTextEdit";
                                break;
                            case TiposTemplate.Date:
                                Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
                                Repositorio.Name = "RepositorioDateEdit";
                                break;
                            case TiposTemplate.Time:
                                Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
                                Repositorio.Name = "RepositorioTimeEdit";
                                break;
                            case TiposTemplate.PopupContainerEdit:
                                Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
                                Repositorio.Name = "RepositorioPopupContainerEdit";
                                break;
                            case TiposTemplate.SpinEdit:
                                Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
                                Repositorio.Name = "RepositorioSpinEdit";
                                break;
                            case TiposTemplate.ImageComboBox:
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
                            case TiposTemplate.Memo:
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
                            case TiposTemplate.MarqeeProgressBarControl:
                                Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
                                Repositorio.Name = "RepositorioMarqeeProgressBarControl";   
                                break;
                            case TiposTemplate.LookUpEdit:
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

                        // An editor already registered on the grid under this field name replaces
                        // the fresh one, so assigning the same template again reuses the earlier
                        // editor instead of adding another.
                        if ( Repositorio != null ) {
                            bool bExiste = false;
                            foreach ( DevExpress.XtraEditors.Repository.RepositoryItem Item in GridControl.RepositoryItems ) {
                                if ( Item.Name == oColunaObjeto.FieldName ) {
                                    Repositorio = Item;
                                    bExiste = true;
                                    break;
                                }
                            }
                            // ReadOnly is applied to a reused editor as well, so the current
                            // template's value always wins.
                            Repositorio.ReadOnly = Templates.LeTemplate( _Objeto, oPropertyInfo.Name ).ReadOnly;
                            // New editors are registered and renamed to the field name, which is
                            // what the search above matches next time; a property named Preco, for
                            // instance, gets an editor named Preco.
                            if ( !bExiste ) {
                                GridControl.RepositoryItems.Add( Repositorio );
                                Repositorio.Name = oColunaObjeto.FieldName;
                                Repositorio.AutoHeight = false;
                            }
                            oColunaObjeto.ColumnEdit = Repositorio;
                            // TravarColuna decides the column's Fixed state, set only on columns
                            // that received an editor.
                            oColunaObjeto.Fixed = Templates.LeTemplate( _Objeto, oPropertyInfo.Name ).TravarColuna;
                        }
                    }
                }

                // Any failure is rethrown unchanged; columns added and fields moved before it stay
                // as they are.
                try {
                    // Deferred query, so each Where in the loop sorts aOrdenacao again. OrderBy is
                    // stable, so entries with equal order and sub-order keep property order, and a
                    // null order sorts before any number.
                    var Lista = aOrdenacao.OrderBy( c => c.pOrdemCampo ).ThenBy( c => c.pSubOrdemCampo );

                    // -1 means there is no previous entry, so the first entry takes the new-order
                    // branch unless its own order is -1.
                    int iOrdem = -1;
                    int iSubOrdem = -1;
                    string sNomeProriedade = string.Empty;
                    LayoutControlGroup group = null;

                    foreach ( Ordenacao oOrdenacao1 in Lista ) {
                        // First entry with a strictly greater order, that is the head of the next
                        // row; null when the current entry has the highest order.
                        Ordenacao oOrdenacaoTmp = Lista.Where( c => c.pOrdemCampo > oOrdenacao1.pOrdemCampo ).Take( 1 ).FirstOrDefault();

                        // Entries with a group name are added to a group of that name inside the
                        // card; the group is looked up first so that later fields with the same
                        // name join it.
                        if ( oOrdenacao1.pAgrupamento != null ) {
                            LayoutControlGroup group1 = Items.FindByName( oOrdenacao1.pAgrupamento ) as LayoutControlGroup;
                            if ( group1 == null ) {
                                group = TemplateCard.AddGroup( oOrdenacao1.pAgrupamento );
                                // Naming the group after the grouping value is what lets
                                // FindByName return it for the next field of that group.
                                group.Name = oOrdenacao1.pAgrupamento;
                            } else
                                group = group1;

                            if ( group != null )
                                group.AddItem( Columns[oOrdenacao1.pNomePropriedade].LayoutViewField );
                        }

                        // A new order starts a row, and the head of the next row is moved below
                        // this field. With A(1,0), B(1,1) and C(2,0), visiting A moves C below A.
                        // Visiting C finds no higher order, so C is passed as both the moved item
                        // and the target.
                        if ( oOrdenacao1.pOrdemCampo != iOrdem ) {
                            Columns[oOrdenacaoTmp == null ? oOrdenacao1.pNomePropriedade : oOrdenacaoTmp.pNomePropriedade].LayoutViewField.Move( new LayoutItemDragController( Columns[oOrdenacaoTmp == null ? oOrdenacao1.pNomePropriedade : oOrdenacaoTmp.pNomePropriedade].LayoutViewField, Columns[oOrdenacao1.pNomePropriedade].LayoutViewField, DevExpress.XtraLayout.Utils.InsertLocation.After, DevExpress.XtraLayout.Utils.LayoutType.Vertical ) );
                        } else {
                            // Same order but a new sub-order: the field goes to the right of a
                            // field in the same row with a lower sub-order. LastOrDefault makes
                            // this the last such field in sort order.
                            if ( oOrdenacao1.pSubOrdemCampo != iSubOrdem ) {
                                // With sub-orders 0, 1, 2 in one row, the field with 1 is placed
                                // after the field with 0 and the field with 2 after the field with 1.
                                Ordenacao oOrdenacaoTmp2 = Lista.Where( c => ( c.pOrdemCampo == oOrdenacao1.pOrdemCampo ) && ( c.pSubOrdemCampo < oOrdenacao1.pSubOrdemCampo ) ).LastOrDefault();
                                // The Horizontal layout type puts the field beside its neighbour
                                // rather than below it. When the row has no lower sub-order, the
                                // field is its own target.
                                Columns[oOrdenacao1.pNomePropriedade].LayoutViewField.Move( new LayoutItemDragController( Columns[oOrdenacao1.pNomePropriedade].LayoutViewField, Columns[oOrdenacaoTmp2 == null ? oOrdenacao1.pNomePropriedade : oOrdenacaoTmp2.pNomePropriedade].LayoutViewField, DevExpress.XtraLayout.Utils.InsertLocation.After, DevExpress.XtraLayout.Utils.LayoutType.Horizontal ) );
                            } else {
                                // Same order and sub-order as the previous entry: the field goes
                                // below the first other entry sharing both, stacking them within
                                // one slot of the row. Take(1) makes LastOrDefault return that
                                // first match.
                                Ordenacao oOrdenacaoTmp2 = Lista.Where( c => ( c.pOrdemCampo == oOrdenacao1.pOrdemCampo ) && ( c.pSubOrdemCampo == oOrdenacao1.pSubOrdemCampo ) && ( c.pNomePropriedade != oOrdenacao1.pNomePropriedade ) ).Take( 1 ).LastOrDefault();
                                Columns[oOrdenacao1.pNomePropriedade].LayoutViewField.Move( new LayoutItemDragController( Columns[oOrdenacao1.pNomePropriedade].LayoutViewField, Columns[oOrdenacaoTmp2 == null ? oOrdenacao1.pNomePropriedade : oOrdenacaoTmp2.pNomePropriedade].LayoutViewField, DevExpress.XtraLayout.Utils.InsertLocation.After, DevExpress.XtraLayout.Utils.LayoutType.Vertical ) );
                            }
                        }

                        // Value throws InvalidOperationException for an entry without an order,
                        // which reaches the caller through the rethrow above.
                        iOrdem = oOrdenacao1.pOrdemCampo.Value;
                        iSubOrdem = oOrdenacao1.pSubOrdemCampo;
                        sNomeProriedade = oOrdenacao1.pNomePropriedade;
                    }
                } catch { throw; }
            }
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The designer container is disposed only on an explicit dispose; the base view then
            // releases its own resources in either case.
            if ( disposing && ( components != null ) )
                components.Dispose();

            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates a placeholder editor. The Template setter sets Repositorio to null before each
        /// property, so the setter never attaches this instance to a column.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.Repositorio = new DevExpress.XtraEditors.Repository.RepositoryItem();
             
        }

        #endregion
    }

    /// <summary>
    /// Sort record for one visible column: property name, order (row), sub-order (position within
    /// the row) and optional group name. The Template setter fills these records and its layout
    /// loop consumes them.
    /// </summary>
    class Ordenacao {
        private string aAgrupamento;
        private string aNomePropriedade;
        /// <summary>
        /// Nullable, and LINQ ordering places a null value before every number.
        /// </summary>
        private int? aOrdemCampo;
        /// <summary>
        /// Defaults to 0 when the template sets nothing, which places the field first in its row.
        /// </summary>
        private int aSubOrdemCampo;


        public Ordenacao() {        
        }

        public string pAgrupamento {
            get { return aAgrupamento; }
            set { aAgrupamento = value; }
        }

        public string pNomePropriedade {
            get { return aNomePropriedade; }
            set { aNomePropriedade = value; }
        }

        public int? pOrdemCampo {
            get { return aOrdemCampo; }
            set { aOrdemCampo = value; }
        }

        public int pSubOrdemCampo {
            get { return aSubOrdemCampo; }
            set { aSubOrdemCampo = value; }
        }
    }
}
