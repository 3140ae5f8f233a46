/*
 * Holds one row of an event-log report: customer name, equipment name and tag, an event
 * description, its type flag and two counters. Every property carries TemplatesdasPropriedades
 * with ReadOnly set and the CYVIREN_Somente_Leitura template, so every column is declared
 * read-only. The customer name and the type flag are marked not visible. That leaves equipment,
 * tag, description and the two counts as the visible columns, in display order 1 to 6.
 */
using System;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using static CYVIREN.FrameWork.Biblioteca.Atributos.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using static CYVIREN.FrameWork.Biblioteca.Templates.Templates;

namespace CYVIREN.Assistente.Chamado
{
    public class ENT_LogEventos_Relatorio : IObjeto
    {
        private string aPes_FantasiaCliente;
        private string aEqu_Nome;
        /// <summary>
        /// pEqu_TAG is a nullable int while pOcorrencia and pSolucoes are plain ints. A missing tag
        /// therefore reads as null, but missing counts read as 0.
        /// </summary>
        private int? aEqu_TAG;
        private string aELM_Descricao;
        private string aELM_GeraRelatorioCliente;
        private int aOcorrencia;
        private int aSolucoes;

        public ENT_LogEventos_Relatorio()
        {

        }

        /// <summary>
        /// Campo is Pes_Fantasia although the property is pPes_FantasiaCliente. The column is
        /// hidden and has display order 0.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pPes_FantasiaCliente", Campo = "Pes_Fantasia", Tamanho = 300, Titulo = "Cliente", Visivel = false, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.String_Maisculo)]
        [TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.CYVIREN_Somente_Leitura)]
        public virtual String pPes_FantasiaCliente
        {
            get { return aPes_FantasiaCliente; }
            set { aPes_FantasiaCliente = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pEqu_Nome", Campo = "Equ_Nome", Tamanho = 90, Titulo = "Equipamento", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.String_Maisculo)]
        [TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.CYVIREN_Somente_Leitura)]
        public virtual String pEqu_Nome
        {
            get { return aEqu_Nome; }
            set { aEqu_Nome = value; }
        }

        /// <summary>
        /// Here the template attribute is listed before AtributosdasPropriedades. The order of
        /// attributes on a member carries no meaning in C#, so both forms used in this class
        /// declare the same thing.
        /// </summary>
        [TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.CYVIREN_Somente_Leitura)]
        [AtributosdasPropriedades(NomePropriedade = "pEqu_TAG", Campo = "Equ_TAG", Tamanho = 30, Titulo = "TAG", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.Inteiro)]
        public virtual int? pEqu_TAG
        {
            get { return aEqu_TAG; }
            set { aEqu_TAG = value; }
        }

        [TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.CYVIREN_Somente_Leitura)]
        [AtributosdasPropriedades(NomePropriedade = "pELM_Descricao", Campo = "ELM_Descricao", Tamanho = 300, Titulo = "Descritivo", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pELM_Descricao
        {
            get { return aELM_Descricao; }
            set { aELM_Descricao = value; }
        }

        /// <summary>
        /// The type flag is a string with Tamanho 90 and is hidden. Nothing in this class restricts
        /// which values it takes.
        /// </summary>
        [TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.CYVIREN_Somente_Leitura)]
        [AtributosdasPropriedades(NomePropriedade = "pELM_GeraRelatorioCliente", Campo = "ELM_GeraRelatorioCliente", Tamanho = 90, Titulo = "Tipo", Visivel = false, OrdemVisualizacao = 4, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pELM_GeraRelatorioCliente
        {
            get { return aELM_GeraRelatorioCliente; }
            set { aELM_GeraRelatorioCliente = value; }
        }

        /// <summary>
        /// Being non-nullable, the counter starts at 0 on a new instance and cannot be set to null.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pOcorrencia", Campo = "Ocorrencia", Tamanho = 50, Titulo = "Ocorrência", Visivel = true, OrdemVisualizacao = 5, TipoCampo = TiposdeCampos.Inteiro)]
        [TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.CYVIREN_Somente_Leitura)]
        public virtual int pOcorrencia
        {
            get { return aOcorrencia; }
            set { aOcorrencia = value; }
        }

        [TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.CYVIREN_Somente_Leitura)]
        [AtributosdasPropriedades(NomePropriedade = "pSolucoes", Campo = "Solucoes", Tamanho = 50, Titulo = "Soluções", Visivel = true, OrdemVisualizacao = 6, TipoCampo = TiposdeCampos.Inteiro)]
        public virtual int pSolucoes
        {
            get { return aSolucoes; }
            set { aSolucoes = value; }
        }
    }
}
