using System;
using DevExpress.XtraCharts;

namespace CYVIREN.FrameWork.Grafico
{
    public class MedidorSemana : MedidorBase
    {
        public override string Nome
        {
            get
            {
                // Shown name of this grouping.
                return "Semana";
            }
        }

        public override void ConfigAxisX(AxisX3D axisX)
        {
            base.ConfigAxisX(axisX);
            axisX.DateTimeOptions.Format = DateTimeFormat.Custom;
            axisX.DateTimeOptions.FormatString = "d MMMM yyyy";
            // A gridline every four weeks keeps the long date labels apart.
            axisX.GridSpacing = 4;
            axisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Week;
            axisX.Label.Angle = -45;
            axisX.Label.Antialiasing = true;
        }

        public override void ConfigAxisX(AxisX axisX)
        {
            base.ConfigAxisX(axisX);
            axisX.DateTimeOptions.Format = DateTimeFormat.Custom;
            axisX.DateTimeOptions.FormatString = "d MMMM yyyy";
            axisX.GridSpacing = 4;
            // Minor tickmarks are turned back on here, after the base turned them off, for the
            // weekly ticks between labels.
            axisX.Tickmarks.MinorVisible = true;
            axisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Week;
            axisX.Label.Angle = -45;
            axisX.Label.Antialiasing = true;
        }

        /// <summary>
        /// Método que retorna o valor DataChave, esse valor sera para agrupar os totais
        /// </summary>
        /// <param name="data">Data contendo o parametro para ser agrupado pela respectiva semana</param>
        protected override Int32 DataChave(DateTime data)
        {
            //Ano multiplicado pela quantidade máxima de semanas do ano (53: os dias 365 e 366 caem na 53ª), acrescentado da semana do ano
            return (data.Year * 53) + ((data.DayOfYear - 1) / 7 + 1);
        }
    }
}
