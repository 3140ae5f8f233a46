using System;
using DevExpress.XtraCharts;

namespace CYVIREN.FrameWork.Grafico
{
    public class MedidorDia : MedidorBase
    {
        public override string Nome
        {
            get
            {
                // Shown name of this grouping.
                return "Dia";
            }
        }

        public override void ConfigAxisX(AxisX3D axisX)
        {
            base.ConfigAxisX(axisX);
            axisX.DateTimeOptions.Format = DateTimeFormat.Custom;
            axisX.DateTimeOptions.FormatString = "d MMMM yyyy";
            // One gridline per day.
            axisX.GridSpacing = 1;
            axisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Day;
            axisX.Label.Angle = -45;
            axisX.Label.Antialiasing = true;
        }

        public override void ConfigAxisX(AxisX axisX)
        {
            base.ConfigAxisX(axisX);
            axisX.DateTimeOptions.Format = DateTimeFormat.Custom;
            axisX.DateTimeOptions.FormatString = "d MMMM yyyy";
            axisX.GridSpacing = 1;
            // Minor tickmarks are turned back on here, after the base turned them off.
            axisX.Tickmarks.MinorVisible = true;
            axisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Day;
            axisX.Label.Angle = -45;
            axisX.Label.Antialiasing = true;
        }

        /// <summary>
        /// Método que retorna o valor DataChave, esse valor sera para agrupar os totais
        /// </summary>
        /// <param name="data">Data contendo o parametro para ser agrupado pelo respectivo Dia</param>
        protected override Int32 DataChave(DateTime data)
        {
            //Ano multiplicado pela quantidade máxima de dias do ano, acrescentado do dia do ano
            return (data.Year * 366) + data.DayOfYear;
        }
    }
}
