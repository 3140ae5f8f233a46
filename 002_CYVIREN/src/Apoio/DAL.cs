using System.ComponentModel;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Acesso aos dados do Assistente.
    /// </summary>
    public class DAL
    {
        #region Propriedades
        /// <summary>
        /// Informes do equipamento: o serviço os carrega e o plug-in os recebe pela fila e os lista.
        /// </summary>
        public static BindingList<ENT_Informes> ListaInformes = new BindingList<ENT_Informes>();
        #endregion
    }
}
