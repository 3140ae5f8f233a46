/*
 * Holds one priority band: an identifier, a lower and an upper priority bound, and a response
 * deadline in minutes. Only the identifier is nullable; the three ints default to 0. Nothing here
 * checks that the lower bound is at most the upper one.
 */
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using static CYVIREN.FrameWork.Biblioteca.Atributos.Atributos;

namespace CYVIREN.Assistente.Chamado
{
    /// <summary>
    /// Unlike the other entities in this namespace, its properties are not virtual. A derived class
    /// therefore cannot override them the way TMP_Problema_SubGrupo overrides its base.
    /// </summary>
    public class ENT_PrioridadeGUT : IObjeto
    {
        private int? aTxP_ID;
        private int aTxP_PrioridadeDe;
        private int aTxP_PrioridadeAte;
        private int aTxP_PrazoAtendimentoEmMinutos;

        public ENT_PrioridadeGUT()
        {

        }

        [AtributosdasPropriedades(NomePropriedade = "pTxP_ID", Campo = "TxP_ID", Tamanho = 30, Titulo = "ID", Visivel = false, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Inteiro)]
        public int? pTxP_ID
        {
            get { return aTxP_ID; }
            set { aTxP_ID = value; }
        }
        [AtributosdasPropriedades(NomePropriedade = "pTxP_PrioridadeDe", Campo = "TxP_PrioridadeDe", Tamanho = 30, Titulo = "De", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Inteiro)]
        public int pTxP_PrioridadeDe
        {
            get { return aTxP_PrioridadeDe; }
            set { aTxP_PrioridadeDe = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pTxP_PrioridadeAte", Campo = "TxP_PrioridadeAte", Tamanho = 30, Titulo = "Até", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.Inteiro)]
        public int pTxP_PrioridadeAte
        {
            get { return aTxP_PrioridadeAte; }
            set { aTxP_PrioridadeAte = value; }
        }

        /// <summary>
        /// The deadline is a whole number of minutes, and 0 is what a new instance reports before
        /// it is set.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pTxP_PrazoAtendimentoEmMinutos", Campo = "TxP_PrazoAtendimentoEmMinutos", Tamanho = 60, Titulo = "Minutos", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.Inteiro)]
        public int pTxP_PrazoAtendimentoEmMinutos
        {
            get { return aTxP_PrazoAtendimentoEmMinutos; }
            set { aTxP_PrazoAtendimentoEmMinutos = value; }
        }
    }
}
