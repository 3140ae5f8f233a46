/*
 * Holds one row of a LINQ to SQL result set that lists an equipment code and name with an
 * EBL_NomeTarefa and figures prefixed Media for each row. The materializer creates the object
 * through the parameterless constructor and writes the private fields named in each
 * ColumnAttribute's Storage directly. The class does no computing or tracking, and MediaTempo
 * arrives as text rather than a number.
 */
using System.Data.Linq.Mapping;
using System.Data.Linq;

namespace CYVIREN.Assistente.Chamado 
{
    /// <summary>
    /// Unlike the other result rows, this one has no Pes_Codigo. Equ_Codigo is its only
    /// non-nullable integer, and Pes_Fantasia is the only client field.
    /// </summary>
    public class SP_Equipamento_Relatorio_BackupsResult
    {

        private string _Pes_Fantasia;

        private int _Equ_Codigo;

        private string _Equ_Nome;

        private string _EBL_NomeTarefa;

        /// <summary>
        /// Mapped from Int, so it holds whole numbers only and any fractional part is absent before
        /// the value reaches this class.
        /// </summary>
        private int? _MediaCopiados;

        private int? _MediaErrosReparados;

        /// <summary>
        /// A string of up to 4000 characters, so callers can't do arithmetic on it without parsing,
        /// and its format isn't fixed here.
        /// </summary>
        private string _MediaTempo;

        public SP_Equipamento_Relatorio_BackupsResult()
        {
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

        /// <summary>
        /// NOT NULL column mapped to int, so an unset instance reads 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Equ_Codigo", DbType = "Int NOT NULL")]
        public int Equ_Codigo
        {
            get
            {
                return this._Equ_Codigo;
            }
            set
            {
                if ((this._Equ_Codigo != value))
                {
                    this._Equ_Codigo = value;
                }
            }
        }

        /// <summary>
        /// CanBeNull = false with NVarChar(60) NOT NULL declares that the name is never NULL. The
        /// 60-character limit is not checked in the setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Equ_Nome", DbType = "NVarChar(60) NOT NULL", CanBeNull = false)]
        public string Equ_Nome
        {
            get
            {
                return this._Equ_Nome;
            }
            set
            {
                if ((this._Equ_Nome != value))
                {
                    this._Equ_Nome = value;
                }
            }
        }

        /// <summary>
        /// NVarChar(MAX) with nulls allowed, so the task name can be absent or of any length.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_EBL_NomeTarefa", DbType = "NVarChar(MAX)")]
        public string EBL_NomeTarefa
        {
            get
            {
                return this._EBL_NomeTarefa;
            }
            set
            {
                if ((this._EBL_NomeTarefa != value))
                {
                    this._EBL_NomeTarefa = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_MediaCopiados", DbType = "Int")]
        public int? MediaCopiados
        {
            get
            {
                return this._MediaCopiados;
            }
            set
            {
                if ((this._MediaCopiados != value))
                {
                    this._MediaCopiados = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_MediaErrosReparados", DbType = "Int")]
        public int? MediaErrosReparados
        {
            get
            {
                return this._MediaErrosReparados;
            }
            set
            {
                if ((this._MediaErrosReparados != value))
                {
                    this._MediaErrosReparados = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_MediaTempo", DbType = "NVarChar(4000)")]
        public string MediaTempo
        {
            get
            {
                return this._MediaTempo;
            }
            set
            {
                if ((this._MediaTempo != value))
                {
                    this._MediaTempo = value;
                }
            }
        }
    }
}
