/*
 * Holds one row of a backup report: customer and equipment names, a task name, average counts of
 * copied items and repaired errors, and an average time kept as text. Every property that has
 * attributes is declared read-only with the CYVIREN_Somente_Leitura template. pEqu_Codigo carries
 * no attribute of either kind. Only the parameterless constructor exists, so strings start null
 * and the ints start at 0.
 */
using System;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using static CYVIREN.FrameWork.Biblioteca.Atributos.Atributos;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using CYVIREN.FrameWork.Biblioteca.Templates;
using static CYVIREN.FrameWork.Biblioteca.Templates.Templates;

namespace CYVIREN.Assistente.Chamado
{
    public class ENT_RelatorioBackups : IObjeto
    {
        private string aPes_FantasiaCliente;
        /// <summary>
        /// pEqu_Codigo is a plain int, so a row without an equipment code reports 0 rather than
        /// null.
        /// </summary>
        private int aEqu_Codigo;
        private string aEqu_Nome;
        private string aEBL_NomeTarefa;
        private int aMediaCopiados;
        private int aMediaErrosReparados;
        /// <summary>
        /// The average time is stored as a string, so this class does no arithmetic or ordering by
        /// duration. Whatever text is set is returned unchanged.
        /// </summary>
        private string aMediaTempo;

        public ENT_RelatorioBackups()
        {

        }

        /// <summary>
        /// This customer column is visible here, unlike pPes_FantasiaCliente in
        /// ENT_LogEventos_Relatorio, and it also maps to Campo Pes_Fantasia.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pPes_FantasiaCliente", Campo = "Pes_Fantasia", Tamanho = 300, Titulo = "Cliente", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.String_Maisculo)]
        [TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.CYVIREN_Somente_Leitura)]
        public virtual String pPes_FantasiaCliente
        {
            get { return aPes_FantasiaCliente; }
            set { aPes_FantasiaCliente = value; }
        }

        /// <summary>
        /// Has no AtributosdasPropriedades or TemplatesdasPropriedades, unlike every other property
        /// in this class.
        /// </summary>
        public virtual int pEqu_Codigo
        {
            get { return aEqu_Codigo; }
            set { aEqu_Codigo = value; }
        }

        [TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.CYVIREN_Somente_Leitura)]
        [AtributosdasPropriedades(NomePropriedade = "pEqu_Nome", Campo = "Equ_Nome", Tamanho = 90, Titulo = "Equipamento", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pEqu_Nome
        {
            get { return aEqu_Nome; }
            set { aEqu_Nome = value; }
        }

        [TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.CYVIREN_Somente_Leitura)]
        [AtributosdasPropriedades(NomePropriedade = "pEBL_NomeTarefa", Campo = "EBL_NomeTarefa", Tamanho = 90, Titulo = "Tarefa", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pEBL_NomeTarefa
        {
            get { return aEBL_NomeTarefa; }
            set { aEBL_NomeTarefa = value; }
        }

        /// <summary>
        /// The averages are ints, so any fractional part has to be dropped or rounded before a
        /// value is assigned here.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pMediaCopiados", Campo = "MediaCopiados", Tamanho = 90, Titulo = "Média Copiados", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.Inteiro)]
        [TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.CYVIREN_Somente_Leitura)]
        public virtual int pMediaCopiados
        {
            get { return aMediaCopiados; }
            set { aMediaCopiados = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pMediaErrosReparados", Campo = "MediaErrosReparados", Tamanho = 90, Titulo = "Média Erros Corrigidos", Visivel = true, OrdemVisualizacao = 4, TipoCampo = TiposdeCampos.Inteiro)]
        [TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.CYVIREN_Somente_Leitura)]
        public virtual int pMediaErrosReparados
        {
            get { return aMediaErrosReparados; }
            set { aMediaErrosReparados = value; }
        }

        /// <summary>
        /// Declared with TipoCampo String_Maisculo, like the name columns, even though it holds a
        /// time.
        /// </summary>
        [TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.CYVIREN_Somente_Leitura)]
        [AtributosdasPropriedades(NomePropriedade = "pMediaTempo", Campo = "MediaTempo", Tamanho = 90, Titulo = "Média Tempo", Visivel = true, OrdemVisualizacao = 5, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pMediaTempo
        {
            get { return aMediaTempo; }
            set { aMediaTempo = value; }
        }
    }
}
