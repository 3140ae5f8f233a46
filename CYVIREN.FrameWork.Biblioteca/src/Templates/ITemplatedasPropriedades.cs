/*
 * Declares the editor kind, read-only flag, filter flag, column pinning and summary type that a
 * grid column template carries, using DevExpress grid types.
 */
using System;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;


namespace CYVIREN.FrameWork.Biblioteca.Templates
{
    interface ITemplatedasPropriedades
    {
        TiposTemplate TipoTemplate{ get; set; }
        Boolean ReadOnly { get; set; }   
        Boolean PermiteFiltro { get; set; }  
        FixedStyle TravarColuna { get; set; }
        SummaryItemType TipoSumarizacao { get; set; }  
    }
}
