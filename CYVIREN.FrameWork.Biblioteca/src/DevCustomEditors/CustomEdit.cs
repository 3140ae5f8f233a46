using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.ComponentModel;

namespace CYVIREN.FrameWork.Biblioteca.DevCustomEditors
{
	/// <summary>
    /// Represents the CustomEdit editor.
	/// </summary>
	public class CustomEdit : DevExpress.XtraEditors.TextEdit
	{
		/// <summary>
		/// Initializes the <see cref="CustomEdit"/> class.
		/// </summary>
		static CustomEdit()
		{
		  // Runs once per type, before any instance exists, so the editor is registered with
		  // DevExpress before it is first used.
		  RepositoryItemCustomEdit.RegisterCustomEdit();
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="CustomEdit"/> class.
		/// </summary>
		public CustomEdit()
		{
		}
		/// <summary>
		/// Gets the name of the editor edit type.
		/// </summary>
		/// <returns>The unique editor name.</returns>
		public override string EditorTypeName
		{
		  // This name identifies the editor in the DevExpress registry and has to match the name
		  // used at registration.
		  get { return "CustomEdit"; }
		}
		/// <summary>
		/// Gets the editor repository item.
		/// </summary>
		/// <returns>The RepositoryItem object.</returns>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemCustomEdit Properties
		{
		  // Null if the underlying repository item is not a RepositoryItemCustomEdit.
		  get { return base.Properties as RepositoryItemCustomEdit; }
		}
	}
}
