/*
 * Extends ENT_Problema_SubGrupo with a selectable checkbox column, pEscolha. It also re-declares
 * the description with its own display attribute as a read-only column. The remaining overrides
 * only forward to the base, so storage, the S/N rule of pPrS_Ativo and the GUT priority all stay
 * in ENT_Problema_SubGrupo.
 */
using System;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using static CYVIREN.FrameWork.Biblioteca.Atributos.Atributos;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using CYVIREN.FrameWork.Biblioteca.Templates;
using static CYVIREN.FrameWork.Biblioteca.Templates.Templates;

namespace CYVIREN.Assistente.Chamado
{
    public class TMP_Problema_SubGrupo : ENT_Problema_SubGrupo
    {        
        /// <summary>
        /// Starts false on every new instance, and nothing in this class sets it.
        /// </summary>
        private bool aEscolha;

        public TMP_Problema_SubGrupo() 
        {
        }
               
        /// <summary>
        /// Unlike the read-only columns, this one is editable (ReadOnly = false) and uses the
        /// checkbox grid template. Campo repeats the property name pEscolha.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pEscolha", Campo = "pEscolha", Tamanho = 30, Titulo = "Escolha", Visivel = true, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Logico)]
        [TemplatesdasPropriedades(ReadOnly = false, TipoTemplate = TiposTemplate.CYVIREN_Grid_Checkbox)]
        public virtual Boolean pEscolha
        {
            get { return aEscolha; }
            set { aEscolha = value; }
        }

        /// <summary>
        /// Gives the description a Tamanho of 70 and the title SubGrupo Problema, in place of 30
        /// and Descrição in the base declaration.
        /// </summary>
        [TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.CYVIREN_Somente_Leitura)]
        [AtributosdasPropriedades(NomePropriedade = "pPrS_Descricao", Campo = "PrS_Descricao", Tamanho = 70, Titulo = "SubGrupo Problema", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.String_Maisculo)]
        public override string pPrS_Descricao
        {
            get
            {
                return base.pPrS_Descricao;
            }
            set
            {
                base.pPrS_Descricao = value;
            }
        }


        /// <summary>
        /// This override and the ones after it declare no attributes and only call the base
        /// accessors.
        /// </summary>
        public override string pPes_Fantasia
        {
            get
            {
                return base.pPes_Fantasia;
            }
            set
            {
                base.pPes_Fantasia = value;
            }
        }

        public override int? pPrG_Codigo
        {
            get
            {
                return base.pPrG_Codigo;
            }
            set
            {
                base.pPrG_Codigo = value;
            }
        }


        public override int? pPrS_Codigo
        {
            get
            {
                return base.pPrS_Codigo;
            }
            set
            {
                base.pPrS_Codigo = value;
            }
        }


        public override string pPrS_Ativo
        {
            get
            {
                return base.pPrS_Ativo;
            }
            set
            {
                base.pPrS_Ativo = value;
            }
        }
    }
}
