#pragma warning disable 1591

namespace CYVIREN.FrameWork.Contato
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Database-level mapping of the contacts and the tables that link them to clients, users,
	/// companies, carriers and accountants.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="NetworkSolution")]
	internal class ContatoMapping : System.Data.Linq.DataContext
	{
		/// <summary>
		/// One static AttributeMappingSource is shared by all contexts, so the attribute mapping is
		/// read once rather than per instance.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

		public ContatoMapping(string connection) :
				base(connection, mappingSource)
		{
		}

		public ContatoMapping(System.Data.IDbConnection connection) :
				base(connection, mappingSource)
		{
		}

		/// <summary>
		/// Each table property returns this context's table, so queries and changes made through it
		/// are tracked by this context.
		/// </summary>
		internal System.Data.Linq.Table<tblContato> tblContatos
		{
			get
			{
				return this.GetTable<tblContato>();
			}
		}

		internal System.Data.Linq.Table<tblCliente_Contato> tblCliente_Contatos
		{
			get
			{
				return this.GetTable<tblCliente_Contato>();
			}
		}

		internal System.Data.Linq.Table<tblUsuario_Contato> tblUsuario_Contatos
		{
			get
			{
				return this.GetTable<tblUsuario_Contato>();
			}
		}

		internal System.Data.Linq.Table<tblEmpresa_Contato> tblEmpresa_Contatos
		{
			get
			{
				return this.GetTable<tblEmpresa_Contato>();
			}
		}

		internal System.Data.Linq.Table<tblTransportador_Contato> tblTransportador_Contatos
		{
			get
			{
				return this.GetTable<tblTransportador_Contato>();
			}
		}

		internal System.Data.Linq.Table<tblContabilista_Contato> tblContabilista_Contatos
		{
			get
			{
				return this.GetTable<tblContabilista_Contato>();
			}
		}
	}
}
