/*
 * Holds one interaction of a helpdesk ticket as plain fields behind virtual properties whose
 * getters and setters add no logic. The attribute pairs on pComentario and pAutor make them
 * read-only grid columns, shown second and third, with widths 350 and 80. pId, pIdHelpDesk, pTipo
 * and pData carry no attributes. ENT_HelpDesk.pHistorico reads pAutor, pData and pComentario from
 * each item in its list to build the ticket's text history. Validation reaches DevExpress editors
 * through IDXDataErrorInfo, which reports only a missing author.
 */
using System;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using static CYVIREN.FrameWork.Biblioteca.Atributos.Atributos;
using static CYVIREN.FrameWork.Biblioteca.Templates.Templates;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;

namespace CYVIREN.Assistente.Chamado
{
    /// <summary>
    /// One interaction, a comment by an author, within a ticket. pIdHelpDesk links it to its
    /// ENT_HelpDesk.
    /// </summary>
    public class ENT_Chamado : IObjeto, IDXDataErrorInfo
    {
        /// <summary>
        /// Stays null until the record is given an id, because no constructor sets it.
        /// </summary>
        private Nullable<int> aId;
        private Nullable<int> aIdHelpDesk;
        private String aComentario;
        private String aAutor;
        private Tipo aTipo;
        /// <summary>
        /// Holds DateTime.MinValue when the parameterless constructor is used.
        /// </summary>
        private DateTime aData;

        /// <summary>
        /// Parameterless constructor for binding and loading; all fields keep their defaults.
        /// </summary>
        public ENT_Chamado()
	    {
	    }

        /// <summary>
        /// Leaves pIdHelpDesk null, for interactions added before the ticket is linked.
        /// </summary>
        public ENT_Chamado(String aComentario, String aAutor, Tipo aTipo, DateTime aData)
        {
            // Assigns through the properties rather than the fields, so any override of these
            // virtual setters runs during construction.
            this.pComentario = aComentario;
            this.pAutor = aAutor;
            this.pTipo = aTipo;
            this.pData = aData;
        }

        /// <summary>
        /// Use this overload when the ticket id is already known. A null argument leaves the
        /// interaction unlinked, as in the other overload.
        /// </summary>
        public ENT_Chamado(Nullable<int> aIdHelpDesk, String aComentario, String aAutor, Tipo aTipo, DateTime aData)
        {
            this.pIdHelpDesk = aIdHelpDesk;
            this.pComentario = aComentario;
            this.pAutor = aAutor;
            this.pTipo = aTipo;
            this.pData = aData;
        }

        public virtual Nullable<int> pId
        {
            get
            {
                return aId;
            }

            set
            {
                aId = value;
            }
        }

        public virtual Nullable<int> pIdHelpDesk
        {
            get
            {
                return aIdHelpDesk;
            }

            set
            {
                aIdHelpDesk = value;
            }
        }

        [AtributosdasPropriedades(NomePropriedade = "pComentario", Campo = "Comentario", Tamanho = 350, Titulo = "Comentário",
    Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.Texto), TemplatesdasPropriedades(TipoTemplate = TiposTemplate.ApenasGrid, ReadOnly=true)]
        public virtual String pComentario
        {
            get
            {
                return aComentario;
            }

            set
            {
                aComentario = value;
            }
        }

        [AtributosdasPropriedades(NomePropriedade = "pAutor", Campo = "Autor", Tamanho = 80, Titulo = "Autor",
    Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.Texto), TemplatesdasPropriedades(TipoTemplate = TiposTemplate.ApenasGrid, ReadOnly=true)]
        public virtual String pAutor
        {
            get
            {
                return aAutor;
            }

            set
            {
                aAutor = value;
            }
        }

        public virtual Tipo pTipo
        {
            get
            {
                return aTipo;
            }

            set
            {
                aTipo = value;
            }
        }

        public virtual DateTime pData
        {
            get
            {
                return aData;
            }

            set
            {
                aData = value;
            }
        }

        #region Implementation of IDXDataErrorInfo

        /// <summary>
        /// Reports no object-level error, because every check is per property in GetPropertyError.
        /// </summary>
        public void GetError(ErrorInfo info)
        {
            
        }

        /// <summary>
        /// Only the author is required; a null comment raises no error.
        /// </summary>
        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            // The name is compared as an exact, case-sensitive string, so renaming pAutor without
            // updating this text turns the check off. An empty author passes.
            if (propertyName == "pAutor" && this.pAutor == null)
            {
                // The text has no placeholder, so propertyName does not appear in the message.
                info.ErrorText = string.Format("Informe um autor para esta interação", propertyName);
            }
        }

        #endregion
    }
}
