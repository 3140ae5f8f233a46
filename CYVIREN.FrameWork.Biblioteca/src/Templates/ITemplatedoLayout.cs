/*
 * Declares a field's layout settings: group name, sub-order, horizontal alignment, size constraint
 * kind, width and height, using DevExpress layout types.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using DevExpress.XtraLayout;

namespace CYVIREN.FrameWork.Biblioteca.Templates
{
    interface ITemplatedoLayout
    {
        string Agrupamento { get; set; }
        int SubOrdemVisualizacao { get; set; }
        HorzAlignment HAlinhamento { get; set; }
        SizeConstraintsType TipoTamanhoCampo { get; set; }
        int LarguraCampo { get; set; }
        int AlturaCampo { get; set; }
    }
}
