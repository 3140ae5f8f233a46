using System;
using System.Windows.Forms;

namespace CYVIREN.FrameWork.Biblioteca.Funcoes.Outras
{
    /// <summary>
    /// Funções que não pertencem a outro grupo.
    /// </summary>
    public class FuncoesOutras
    {
        /// <summary>
        /// Guarda o Erro ao invocar a função.
        /// </summary>
        public static string pErro = "";

        #region "Janelas"

        /// <summary>
        /// Restores and brings to the front the window of this program that owns the handle. A
        /// handle of no window here returns false and leaves pErro empty.
        /// </summary>
        /// <param name="aHandle">Handle da janela, por exemplo Form.Handle</param>
        public static bool ForceActivate(IntPtr aHandle)
        {
            pErro = "";
            try
            {
                Control lControle = Control.FromHandle(aHandle);
                if (lControle == null || lControle.IsDisposed)
                    return false;

                // A child control's handle activates the form that holds it.
                Form lForm = (lControle as Form) ?? lControle.FindForm();
                if (lForm == null)
                {
                    lControle.BringToFront();
                    return true;
                }

                // Activation must run on the thread that created the window.
                if (lForm.InvokeRequired)
                    lForm.Invoke(new MethodInvoker(delegate { TrazParaFrente(lForm); }));
                else
                    TrazParaFrente(lForm);
                return true;
            }
            catch (Exception ex)
            {
                pErro = ex.Message;
                return false;
            }
        }

        private static void TrazParaFrente(Form aForm)
        {
            if (aForm.WindowState == FormWindowState.Minimized)
                aForm.WindowState = FormWindowState.Normal;
            aForm.BringToFront();
            aForm.Activate();
        }

        #endregion
    }
}
