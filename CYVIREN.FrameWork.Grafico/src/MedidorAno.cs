using System;
using DevExpress.XtraCharts;

namespace CYVIREN.FrameWork.Grafico
{
    public class MedidorAno : MedidorBase
    {
        public override string Nome
        {
            get
            {
                // Shown name of this grouping.
                return "Ano";
            }
        }

        public override void ConfigAxisX(AxisX3D axisX)
        {
            base.ConfigAxisX(axisX);
            // Labels show only the year, matching the one-point-per-year key.
            axisX.DateTimeOptions.Format = DateTimeFormat.Custom;
            axisX.DateTimeOptions.FormatString = "yyyy";
            axisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Year;
        }

        public override void ConfigAxisX(AxisX axisX)
        {
            base.ConfigAxisX(axisX);
            axisX.DateTimeOptions.Format = DateTimeFormat.Custom;
            axisX.DateTimeOptions.FormatString = "yyyy";
            axisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Year;
        }

        /// <summary>
        /// Método que retorna o valor DataChave, esse valor sera para agrupar os totais
        /// </summary>
        /// <param name="data">Data contendo o parametro para ser agrupado pelo respectivo ano</param>
        protected override Int32 DataChave(DateTime data)
        {
            // One key per calendar year, e.g. every date in 2023 gives 2023.
            return data.Year;
        }
    }
}
