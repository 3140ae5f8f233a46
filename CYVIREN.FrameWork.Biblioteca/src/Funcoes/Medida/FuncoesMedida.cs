/*
 * Declares an abstract measure with a name and a date-to-key mapping. A nested total accumulates a
 * decimal value for either a date or a label and reports it divided by a chosen divisor.
 */
using System;
using System.Windows.Forms;
using System.Data.Linq;
using System.Transactions;
using System.Data.SqlClient;

namespace CYVIREN.FrameWork.Biblioteca.Funcoes.Medida
{
    public abstract class FuncoesMedida
    {
        public abstract string Nome { get; }

        protected abstract int DataChave(DateTime data);

        public class Total
        {
            private DateTime aData;
            private decimal aValor;
            private string aQualitativo;
            private PosicaoDivididaEm af;

            public DateTime pData
            {
                get { return (aData); }
            }

            public string pQualitativo
            {
                get { return (aQualitativo); }
            }

            public PosicaoDivididaEm pPosicaoDivididaEm
            {
                get { return af; }
                set { af = value; }
            }

            /// <summary>
            /// Divides the accumulated value by the divisor's integer value and rounds to two
            /// decimals using Math.Round's default to-even rule. For a divisor value of 10 and
            /// 1234.567, the result is 123.46. A divisor value of 0 throws DivideByZeroException.
            /// </summary>
            public decimal pValor
            {
                get { return ((Math.Round((aValor / (int)this.pPosicaoDivididaEm), 2))); }
            }

            /// <summary>
            /// Each constructor sets either the date or the label, and the other keeps its default.
            /// </summary>
            public Total(DateTime adata, decimal avalor, PosicaoDivididaEm aposicaodivididaem)
            {
                this.aData = adata; this.aValor = avalor; this.pPosicaoDivididaEm = aposicaodivididaem;
            }

            public Total(string aqualitativo, decimal avalor, PosicaoDivididaEm aposicaodivididaem)
            {
                this.aQualitativo = aqualitativo; this.aValor = avalor; this.pPosicaoDivididaEm = aposicaodivididaem;
            }

            public void AddValor(decimal value)
            {
                this.aValor += value;
            }
        }
    }
}
