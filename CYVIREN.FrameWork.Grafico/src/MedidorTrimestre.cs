using System;
using DevExpress.XtraCharts;

namespace CYVIREN.FrameWork.Grafico
{
    public class MedidorTrimestre : MedidorBase
    {
        public override string Nome
        {
            get
            {
                // Shown name of this grouping.
                return "Trimestre";
            }
        }

        public override void ConfigAxisX(AxisX3D axisX)
        {
            base.ConfigAxisX(axisX);
            // The axis unit matches the key, so each quarter's point gets one label.
            axisX.DateTimeOptions.Format = DateTimeFormat.QuarterAndYear;
            axisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Quarter;
        }

        public override void ConfigAxisX(AxisX axisX)
        {
            base.ConfigAxisX(axisX);
            axisX.DateTimeOptions.Format = DateTimeFormat.QuarterAndYear;
            axisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Quarter;
        }

        /// <summary>
        /// Método que retorna o valor DataChave, esse valor sera para agrupar os totais
        /// </summary>
        /// <param name="data">Data contendo o parametro para ser agrupado pelo respectivo Trimestre</param>
        protected override Int32 DataChave(DateTime data)
        {
            //Ex.: (((data.Year *4)   Ano  + Trimestre
            return (data.Year * 4) + ((data.Month - 1) / 3 + 1);
        }
    }
}
