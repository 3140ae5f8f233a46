/*
 * Carries one problem group attached to a help-desk ticket. The two-argument constructor sets the
 * ticket number and group code together, and the description is filled in afterwards. Each
 * property is tied by its AtributosdasPropriedades attribute to the name given in Campo, and only
 * the description is marked visible.
 */
using System;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using static CYVIREN.FrameWork.Biblioteca.Atributos.Atributos;

namespace CYVIREN.Assistente.Chamado
{
    public class ENT_Chamado_GrupoProblema : IObjeto
    {
        private int? aHelpDesk_ID;
        private int? aPrG_Codigo;
        private string aPrG_Descricao;

        public ENT_Chamado_GrupoProblema()
        { }

        /// <summary>
        /// The parameters share the fields' names, so the body assigns through the properties.
        /// Writing aHelpDesk_ID = aHelpDesk_ID here would set the parameter to itself and leave the
        /// field null.
        /// </summary>
        public ENT_Chamado_GrupoProblema(int? aHelpDesk_ID, int? aPrG_Codigo)
        {
            pHelpDesk_ID = aHelpDesk_ID;
            pPrG_Codigo = aPrG_Codigo;
        }

       [AtributosdasPropriedades(NomePropriedade = "pHelpDesk_ID", Campo = "IdHelpDesk", Tamanho = 30, Titulo = "Número Chamado", Visivel = false, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Inteiro)]
        public virtual int? pHelpDesk_ID
        {
            get { return aHelpDesk_ID; }
            set { aHelpDesk_ID = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pPrG_Codigo", Campo = "PrG_Codigo", Tamanho = 30, Titulo = "Cód Grupo Problema", Visivel = false, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.Inteiro)]
        public virtual int? pPrG_Codigo
        {
            get { return aPrG_Codigo; }
            set { aPrG_Codigo = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pPrG_Descricao", Campo = "PrG_Descricao", Tamanho = 30, Titulo = "Grupo Problema", Visivel = true, OrdemVisualizacao = 4, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pPrG_Descricao
        {
            get { return aPrG_Descricao; }
            set { aPrG_Descricao = value; }
        }
    }
}
