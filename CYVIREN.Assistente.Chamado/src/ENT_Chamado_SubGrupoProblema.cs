/*
 * Carries one problem subgroup attached to a help-desk ticket. The two-argument constructor sets
 * the ticket number and subgroup code, and the description and question text are set later. All
 * four properties are plain get/set pairs over private fields, annotated with Campo names, titles
 * and display order, and only the description is visible.
 */
using System;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using static CYVIREN.FrameWork.Biblioteca.Atributos.Atributos;

namespace CYVIREN.Assistente.Chamado
{
    public class ENT_Chamado_SubGrupoProblema : IObjeto
    {
        private int? aHelpDesk_ID;
        private int? aPrS_Codigo;
        private string aPrS_Descricao;
        private string aPrS_Questionamentos;

        public ENT_Chamado_SubGrupoProblema()
        { }

        /// <summary>
        /// Assigns through the properties because the parameter names hide the fields of the same
        /// name. pPrS_Descricao and pPrS_Questionamentos stay null until they are set.
        /// </summary>
        public ENT_Chamado_SubGrupoProblema(int? aHelpDesk_ID, int? aPrS_Codigo)
        {
            pHelpDesk_ID = aHelpDesk_ID;                     
            pPrS_Codigo = aPrS_Codigo;
        }

        [AtributosdasPropriedades(NomePropriedade = "pHelpDesk_ID", Campo = "IdHelpDesk", Tamanho = 30, Titulo = "Número Chamado", Visivel = false, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Inteiro)]
        public virtual int? pHelpDesk_ID
        {
            get { return aHelpDesk_ID; }
            set { aHelpDesk_ID = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pPrS_Codigo", Campo = "PrS_Codigo", Tamanho = 30, Titulo = "Cód Sub-grupo Problema", Visivel = false, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Inteiro)]
        public virtual int? pPrS_Codigo
        {
            get { return aPrS_Codigo; }
            set { aPrS_Codigo = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pPrS_Descricao", Campo = "PrS_Descricao", Tamanho = 30, Titulo = "Sub-grupo Problema", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pPrS_Descricao
        {
            get { return aPrS_Descricao; }
            set { aPrS_Descricao = value; }
        }

        /// <summary>
        /// Hidden, unlike pPrS_Descricao. Any string, null included, is stored and returned
        /// unchanged.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pPrS_Questionamentos", Campo = "PrS_Questionamentos", Tamanho = 30, Titulo = "Questões", Visivel = false, OrdemVisualizacao = 5, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pPrS_Questionamentos
        {
            get { return aPrS_Questionamentos; }
            set { aPrS_Questionamentos = value; } 
        }
    }
}
