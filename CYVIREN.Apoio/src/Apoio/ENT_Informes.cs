using CYVIREN.FrameWork.Biblioteca.Atributos;
using AtributosdasPropriedades = CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Informe (aviso) do equipamento, como o serviço o envia ao plug-in.
    /// </summary>
    public class ENT_Informes
    {
        #region Propriedades
        /// <summary>
        /// Starts as an empty string rather than null, so a new instance reads as an empty message.
        /// </summary>
        private string aInf_MensagemCompleta = "";

        /// <summary>
        /// Maps the property to field Inf_MensagemCompleta, shown first (order 0) under "Informe",
        /// with a declared size of 800.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pInf_MensagemCompleta", Campo = "Inf_MensagemCompleta", Tamanho = 800, Titulo = "Informe", Visivel = true, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Texto)]
        public string pInf_MensagemCompleta
        {
            get { return aInf_MensagemCompleta; }
            set { aInf_MensagemCompleta = value; }
        }
        #endregion
    }
}
