/*
 * Lets the user choose which inventory categories to collect and sends the choice as one command
 * string through the main form's message queue. The constructor stores the main form, and the
 * button handler reads its pMQComandosPlugin at click time, so the queue may still be missing.
 */
using System;
using System.Windows.Forms;

namespace CYVIREN.Assistente.PlugIn
{
    public partial class FRM_Configuracao : Form
    {
        FRM_Principal frm_Principal = null;
        
        public FRM_Configuracao(FRM_Principal formPrincipal)
        {
            InitializeComponent();
            frm_Principal = formPrincipal;
        }

        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            try
            {
                if (frm_Principal.pMQComandosPlugin != null)
                {
                    // When no box is checked, nothing is sent and no message is shown.
                    if (cbInicializacao.Checked || cbCompartilhamento.Checked || cbMapeamentos.Checked ||
                        cbFirewall.Checked || cbAntiVirus.Checked || cbAntiSypware.Checked || cbSoftware.Checked ||
                        cbImpressoras.Checked || cbDiscos.Checked || cbLogEventos.Checked|| cbEmail.Checked || cbWindowsUpdate.Checked)
                    {
                        // Twelve True/False values in checkbox order joined by '|', e.g. only
                        // first and last checked gives True|False|…|False|True; appended directly
                        // after the command name.
                        String parametros = cbInicializacao.Checked.ToString() + "|" + cbCompartilhamento.Checked.ToString() + "|" + cbMapeamentos.Checked.ToString() + "|" +
                            cbFirewall.Checked.ToString() + "|" + cbAntiVirus.Checked.ToString() + "|" + cbAntiSypware.Checked.ToString() + "|" + cbSoftware.Checked.ToString() + "|" +
                            cbImpressoras.Checked.ToString() + "|" + cbDiscos.Checked.ToString() + "|" + cbLogEventos.Checked.ToString() + "|" + cbEmail.Checked.ToString()+ "|" + cbWindowsUpdate.Checked.ToString();

                        // Envia comando para execução do inventário completo
                        frm_Principal.pMQComandosPlugin.Send("RealizaInventarioCompleto" + parametros);
                    }
                }
                else
                {
                    MessageBox.Show("Enfileiramento de Mensagens não preparado ainda. Aguarde 15 segundos e tente novamente.");
                }
            }
            catch (Exception ex)
            {
                // Also catches a failing Send or a null main form.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
