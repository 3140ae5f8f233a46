/*
 * Holds one row of a LINQ to SQL result set that pairs a TotalChamados count with a Categoria, a
 * Pes_Codigo and a nullable Mes and Ano. The materializer builds it through the parameterless
 * constructor and writes the private fields named by each ColumnAttribute's Storage, bypassing the
 * setters. It has no key, table mapping or change tracking.
 */
using System.Data.Linq.Mapping;
using System.Data.Linq;

namespace CYVIREN.Assistente.Chamado 
{
    public class SP_Chamados_Relatorio_EvolucaoAtendimentoPorCategoriaResult
    {

        private int _Pes_Codigo;

        private string _Pes_Fantasia;

        /// <summary>
        /// Mes and Ano are separate nullable columns, so placing a row in time needs both of them.
        /// A null in either one leaves that row without a full period.
        /// </summary>
        private int? _Mes;

        private int? _Ano;

        private string _Categoria;

        private int? _TotalChamados;

        public SP_Chamados_Relatorio_EvolucaoAtendimentoPorCategoriaResult()
        {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Pes_Codigo", DbType = "Int NOT NULL")]
        public int Pes_Codigo
        {
            get
            {
                return this._Pes_Codigo;
            }
            set
            {
                if ((this._Pes_Codigo != value))
                {
                    this._Pes_Codigo = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Pes_Fantasia", DbType = "NVarChar(80)")]
        public string Pes_Fantasia
        {
            get
            {
                return this._Pes_Fantasia;
            }
            set
            {
                if ((this._Pes_Fantasia != value))
                {
                    this._Pes_Fantasia = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Mes", DbType = "Int")]
        public int? Mes
        {
            get
            {
                return this._Mes;
            }
            set
            {
                if ((this._Mes != value))
                {
                    this._Mes = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Ano", DbType = "Int")]
        public int? Ano
        {
            get
            {
                return this._Ano;
            }
            set
            {
                if ((this._Ano != value))
                {
                    this._Ano = value;
                }
            }
        }

        /// <summary>
        /// CanBeNull = false tells LINQ to SQL that this string column is never NULL.
        /// Pes_Fantasia's attribute leaves nulls allowed.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Categoria", DbType = "NVarChar(200) NOT NULL", CanBeNull = false)]
        public string Categoria
        {
            get
            {
                return this._Categoria;
            }
            set
            {
                // String inequality compares by content, so assigning equal text held in a
                // different string instance skips the write.
                if ((this._Categoria != value))
                {
                    this._Categoria = value;
                }
            }
        }

        /// <summary>
        /// Null here means the column was NULL, which callers must treat apart from a count of 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TotalChamados", DbType = "Int")]
        public int? TotalChamados
        {
            get
            {
                return this._TotalChamados;
            }
            set
            {
                if ((this._TotalChamados != value))
                {
                    this._TotalChamados = value;
                }
            }
        }
    }
}
