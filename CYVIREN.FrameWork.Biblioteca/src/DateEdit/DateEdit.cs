using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYVIREN.FrameWork.DateEdit
{
    /// <summary>
    /// Períodos que SetaPeriodo sabe preencher.
    /// </summary>
    public enum Periodo
    {
        Mes_Atual
    }

    /// <summary>
    /// Editor de período: data inicial e data final, escolhidas pelo usuário ou por SetaPeriodo.
    /// </summary>
    public class DateEdit : UserControl, ISupportInitialize
    {
        #region Variáveis Locais...
        private readonly DateTimePicker aDataInicial = new DateTimePicker { Name = "dtInicial", Format = DateTimePickerFormat.Short, Dock = DockStyle.Top };
        private readonly DateTimePicker aDataFinal = new DateTimePicker { Name = "dtFinal", Format = DateTimePickerFormat.Short, Dock = DockStyle.Top };
        #endregion

        #region Construtores
        public DateEdit()
        {
            Controls.Add(aDataFinal);
            Controls.Add(aDataInicial);
            MinimumSize = new Size(0, aDataInicial.PreferredSize.Height * 2);
        }
        #endregion

        #region Propriedades
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public DateTime pDataInicial
        {
            get { return aDataInicial.Value; }
            set { aDataInicial.Value = value; }
        }

        public DateTime pDataFinal
        {
            get { return aDataFinal.Value; }
            set { aDataFinal.Value = value; }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Preenche as datas com o período pedido, a partir de hoje: Mes_Atual vai do dia 1 ao
        /// último dia do mês.
        /// </summary>
        public void SetaPeriodo(Periodo Periodo)
        {
            DateTime lHoje = DateTime.Today;
            pDataInicial = new DateTime(lHoje.Year, lHoje.Month, 1);
            pDataFinal = pDataInicial.AddMonths(1).AddDays(-1);
        }

        public void BeginInit() { }

        public void EndInit() { }
        #endregion
    }
}
