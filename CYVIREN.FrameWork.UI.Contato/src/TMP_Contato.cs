/*
 * Adds DevExpress validation to the contact entity so bound editors flag a missing contact
 * description.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using CYVIREN.FrameWork.Contato;

namespace CYVIREN.FrameWork.UI.Contato
{
    public class TMP_Contato : ENT_Contato, IDXDataErrorInfo
    {
        public TMP_Contato() { }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // Only null fails; an empty string passes, and other properties leave info untouched.
            if (propertyName == "pCon_Descricao" && pCon_Descricao == null)
            {
                info.ErrorText = "O campo dados de contato não pode ficar vazio";
            }
        }

        /// <summary>
        /// Reports no object-level error.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
        }
    }
}
