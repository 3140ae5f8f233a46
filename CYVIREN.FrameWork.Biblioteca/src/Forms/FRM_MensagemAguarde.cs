/*
 * Shows an "Aguarde" dialog with a marquee bar only after a delay. MostraTela starts a
 * BackgroundWorker that sleeps pTempoTimer milliseconds, and the worker's completion handler then
 * shows the form modally if it has not been disposed. FinalizaTela requests cancellation, disposes
 * the worker and closes the form. Errors inside the worker handlers are written to the Windows
 * event log instead of reaching the caller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraEditors;

namespace CYVIREN.FrameWork.Biblioteca.Forms
{
    public partial class FRM_MensagemAguarde : XtraForm
    {
        private IContainer components = null;

        private BackgroundWorker backgroundWorker1 = new BackgroundWorker();
        /// <summary>
        /// Delay in milliseconds before the dialog appears. It starts at 3000, and the setter
        /// refuses anything below 100.
        /// </summary>
        private int aTempoTimer = 3000;

        public FRM_MensagemAguarde()
        {
            InitializeComponent();
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            //Indicates that the background worker can report progress.
            backgroundWorker1.WorkerReportsProgress = true;
            //Indicates that the background worker supports cancellation.
            backgroundWorker1.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Tempo de espera (em ms) antes de exibir a tela; deve ser de no mínimo 100
        /// </summary>
        public int pTempoTimer
        {
            get { return aTempoTimer; }
            set 
            {
                // A value under 100, such as 50, throws a plain Exception and keeps the previous
                // delay. Exactly 100 is accepted.
                if (value < 100)
                    throw new Exception("Selecione um tempo válido (acima de 100 ml/s)");
                else
                    aTempoTimer = value; 
            }
        }

        #region Métodos Privados da Classe
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                // The cancellation flag is checked only once, before sleeping, so CancelAsync
                // called during the sleep does not shorten the wait.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                }
                else
                {
                    System.Threading.Thread.Sleep(pTempoTimer);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.EventLog.WriteEntry("Sistema CYVIREN Brasil", "Erro Evento backgroundWorker1_DoWork: " + ex.Message + (ex.InnerException != null ? "\r\n" + ex.InnerException : ""));
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // ShowDialog blocks until the form closes, so Activate runs only after that. A
                // form already disposed is not shown.
                if (this != null && this.IsDisposed == false)
                {
                    this.ShowDialog();
                    this.Activate();
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.EventLog.WriteEntry("Sistema CYVIREN Brasil", "Erro Evento backgroundWorker1_RunWorkerCompleted: " + ex.Message + (ex.InnerException != null ? "\r\n" + ex.InnerException : ""));
            }
        }
        #endregion

        #region Métodos Públicos da Classe

        public void MostraTela()
        {
            try
            {
                // A call made while the worker is still running is ignored, so only one delayed
                // show is pending at a time. Any exception from starting the worker is swallowed.
                if (backgroundWorker1.IsBusy == false)
                    backgroundWorker1.RunWorkerAsync();
            }
            catch(Exception)
            {}
        }

        public void FinalizaTela()
        {
            if (backgroundWorker1.WorkerSupportsCancellation == true)
            {
                // Cancel the asynchronous operation.
                backgroundWorker1.CancelAsync();
            }

            backgroundWorker1.Dispose();
            this.Close();
        }

        #endregion

        private void FRM_MensagemAguarde_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
