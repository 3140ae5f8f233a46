/*
 * Holds one row of a result set that LINQ to SQL fills by matching column names to the
 * ColumnAttribute on each property. The public parameterless constructor lets the materializer
 * create instances. Each attribute names a Storage field, so materialized values go straight into
 * the private fields and the setters run only when application code assigns a property. The class
 * has no table mapping, key or change notification, so an instance is a plain container read after
 * the query.
 */
using System.Data.Linq.Mapping;
using System.Data.Linq;

namespace CYVIREN.Assistente.Chamado 
{
    /// <summary>
    /// A row pairs Pes_Codigo and Canal, both mapped NOT NULL, with nullable figures. A null figure
    /// means the column came back NULL, which is distinct from a zero value.
    /// </summary>
    public class SP_Chamados_Relatorio_EvolucaoAtendimentoPorCanalResult
    {

        private int _Pes_Codigo;

        private string _Pes_Fantasia;

        /// <summary>
        /// Nullable because the column allows NULL, so code that groups or sorts rows by Mes must
        /// decide where null rows go.
        /// </summary>
        private int? _Mes;

        /// <summary>
        /// Plain int because its column is NOT NULL, so a newly constructed instance reads 0 here
        /// until a value is written.
        /// </summary>
        private int _Canal;

        private int? _TotalChamados;

        private int? _MediaTempoAtendimento;

        private int? _TotalTempoAtendimento;

		private int? _MediaInicioAtendimento;

        public SP_Chamados_Relatorio_EvolucaoAtendimentoPorCanalResult()
        {
        }

        /// <summary>
        /// Maps a NOT NULL Int column to a non-nullable int. A row can't carry a missing code, and
        /// an unset instance returns 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Pes_Codigo", DbType = "Int NOT NULL")]
        public int Pes_Codigo
        {
            get
            {
                return this._Pes_Codigo;
            }
            set
            {
                // The inequality check only skips rewriting an identical value. Nothing is raised
                // either way, so the guard has no other effect.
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Canal", DbType = "Int NOT NULL")]
        public int Canal
        {
            get
            {
                return this._Canal;
            }
            set
            {
                if ((this._Canal != value))
                {
                    this._Canal = value;
                }
            }
        }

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

        /// <summary>
        /// The average and the total are stored exactly as returned, and the class derives neither
        /// one from the other or from TotalChamados.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_MediaTempoAtendimento", DbType = "Int")]
        public int? MediaTempoAtendimento
        {
            get
            {
                return this._MediaTempoAtendimento;
            }
            set
            {
                if ((this._MediaTempoAtendimento != value))
                {
                    this._MediaTempoAtendimento = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TotalTempoAtendimento", DbType = "Int")]
        public int? TotalTempoAtendimento
        {
            get
            {
                return this._TotalTempoAtendimento;
            }
            set
            {
                if ((this._TotalTempoAtendimento != value))
                {
                    this._TotalTempoAtendimento = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_MediaInicioAtendimento", DbType = "Int")]
        public int? MediaInicioAtendimento
        {
            get
            {
                return this._MediaInicioAtendimento;
            }
            set
            {
                // Lifted comparison on int?: assigning 5 over null writes, and assigning null over
                // null skips the write.
                if ((this._MediaInicioAtendimento != value))
                {
                    this._MediaInicioAtendimento = value;
                }
            }
        }
    }
}
