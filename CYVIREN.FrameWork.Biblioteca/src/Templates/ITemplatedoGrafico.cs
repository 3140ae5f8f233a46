/*
 * Declares a property's chart settings: label overlap handling, numeric format, chart role through
 * TipoDadoGrafico, scale type and a DataMember flag, using DevExpress chart types.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using DevExpress.XtraLayout;
using DevExpress.XtraCharts;

namespace CYVIREN.FrameWork.Biblioteca.Templates
{
    interface ITemplatedoGrafico
    {
        Boolean ResolveSobrePosicaoLabel { get; set; }
        DevExpress.XtraCharts.NumericFormat FormatacaoNumerica { get; set; }
        TipoDadoGrafico TipoTemplate { get; set; }
        ScaleType TipoEscala { get; set; }
        Boolean DataMember { get; set; }
    }
}
