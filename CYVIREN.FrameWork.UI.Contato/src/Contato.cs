/*
 * Declares contact data-access and business-layer classes that add nothing beyond a parameterless
 * constructor.
 */
using CYVIREN.FrameWork.Contato;

namespace CYVIREN.FrameWork.UI.Contato
{
    public class DAL_Contato : IDAL_Contato
    {
        public DAL_Contato() { }
    }

    public class BLL_Contato : IBLL_Contato
    {
        public BLL_Contato() { }
    }
}
