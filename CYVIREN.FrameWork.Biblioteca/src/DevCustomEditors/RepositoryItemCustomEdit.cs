using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace CYVIREN.FrameWork.Biblioteca.DevCustomEditors
{
    /// <summary>
    /// Repositório (configurações) do editor CustomEdit.
    /// </summary>
    public class RepositoryItemCustomEdit : RepositoryItemTextEdit
    {
        /// <summary>
        /// Registra o editor "CustomEdit" no DevExpress, para que CustomEdit.Properties seja deste tipo.
        /// </summary>
        public static void RegisterCustomEdit()
        {
            EditorRegistrationInfo.Registra("CustomEdit", () => new RepositoryItemCustomEdit());
        }

        public override string EditorTypeName
        {
            get { return "CustomEdit"; }
        }

        public bool UseDefaultMode { get; set; }
    }
}
