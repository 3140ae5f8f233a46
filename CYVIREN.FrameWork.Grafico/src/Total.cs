/*
 * Running sum for one chart point, keyed by either a date or a text label, with the value read
 * back divided by a PosicaoDivididaEm.
 */
using CYVIREN.FrameWork.Biblioteca.Funcoes.Medida;
using System;

namespace CYVIREN.FrameWork.Grafico
{
    public class Total
    {
        private DateTime aData;
        public DateTime pData { get { return this.aData; } }

        private decimal aValor;

        private String aQualitativo;

        public String pQualitativo{ get { return this.aQualitativo; } }

        public PosicaoDivididaEm pPosicaoDivididaEm { get; set; }

        /// <summary>
        /// The raw sum is divided only when read and is rounded to 2 places. For example, a sum of
        /// 15 with a divisor of 2 reads 7.50. The enum's integer value must be nonzero.
        /// </summary>
        public decimal pValor { get { return Math.Round(aValor / (Int32)pPosicaoDivididaEm, 2); } }

        public Total(DateTime adata, decimal avalor, PosicaoDivididaEm aposicaodivididaem)
        {
            this.aData = adata;
            this.aValor = avalor;
            this.pPosicaoDivididaEm = aposicaodivididaem;
        }

        /// <summary>
        /// This overload leaves pData at DateTime.MinValue.
        /// </summary>
        public Total(String aqualitativo, decimal avalor, PosicaoDivididaEm aposicaodivididaem)
        {
            this.aQualitativo = aqualitativo;
            this.aValor = avalor;
            this.pPosicaoDivididaEm = aposicaodivididaem;
        }

        public void AddValor(decimal value)
        {
            this.aValor += value;
        }
    }
}
