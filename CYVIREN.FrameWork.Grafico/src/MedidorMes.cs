using System;
using DevExpress.XtraCharts;

namespace CYVIREN.FrameWork.Grafico
{
    public class MedidorMes : MedidorBase
    {
        public override string Nome
        {
            get
            {
                // Shown name of this grouping.
                return "Mês";
            }
        }

        public override void ConfigAxisX(AxisX3D axisX)
        {
            base.ConfigAxisX(axisX);
            axisX.DateTimeOptions.Format = DateTimeFormat.MonthAndYear;
            axisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Month;
            // Labels tilted because month-and-year text is wide; antialiasing smooths the tilted
            // text.
            axisX.Label.Angle = -45;
            axisX.Label.Antialiasing = true;
        }

        public override void ConfigAxisX(AxisX axisX)
        {
            base.ConfigAxisX(axisX);
            axisX.DateTimeOptions.Format = DateTimeFormat.MonthAndYear;
            axisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Month;
            axisX.Label.Angle = -45;
            axisX.Label.Antialiasing = true;
        }

        /// <summary>
        /// Método que retorna o valor DataChave, esse valor sera para agrupar os totais
        /// </summary>
        /// <param name="data">Data contendo o parametro para ser agrupado pelo respectivo mês</param>
        protected override Int32 DataChave(DateTime data)
        {
            //Ex.: (((data.Year)*12)   Ano  + (data.Month))    Mês
            return (data.Year * 12) + (data.Month);
        }
    }
}
