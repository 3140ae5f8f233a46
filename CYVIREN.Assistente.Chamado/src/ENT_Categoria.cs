/*
 * Holds one category as an optional integer code and a name, and implements the framework's
 * IObjeto interface. Each private field sits behind a virtual property. The attribute on each
 * property gives a field name, size, caption, visibility and display position.
 */
using System;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using System.Data.Linq;
using CYVIREN.FrameWork.Biblioteca;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using System.Data.Linq.Mapping;
using System.Data.Linq.Provider;
using System.Data.SqlTypes;
using System.Linq.Expressions;

namespace CYVIREN.Assistente.Chamado
{
    public class ENT_Categoria : CYVIREN.FrameWork.Biblioteca.Interfaces.IObjeto
    {
        #region Atributos

        /// <summary>
        /// Nullable, so an instance made by the empty constructor starts with no code rather than
        /// with zero.
        /// </summary>
        private int? aId;
        private string aNome;

        #endregion

        #region Construtor

        public ENT_Categoria()
        {
        }

        #endregion

        #region Propriedades

        [CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades(NomePropriedade = "pId", Campo = "Id", Tamanho = 30, Titulo = "Código", Visivel = true, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Int)]
        public virtual int? pId { get => aId; set => aId = value; }

        [CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades(NomePropriedade = "pNome", Campo = "Nome", Tamanho = 150, Titulo = "Categoria", Visivel = true, OrdemVisualizacao = 1, TipoCampo = FrameWork.Biblioteca.Atributos.TiposdeCampos.String)]
        public virtual string pNome { get => aNome; set => aNome = value; }

        #endregion
    }
}
