using System;

namespace SocketEnumerador
{
    /// <summary>
    /// Comando do Assistente (o mesmo texto que o plug-in põe na fila, ex.: "PegaIPWAN") a ser
    /// executado pelo serviço do equipamento de destino.
    /// </summary>
    public class ComandosAssistente : InstrucaoComunicacao
    {
        #region Variáveis Locais...
        private string aComando;
        #endregion

        #region Construtores
        public ComandosAssistente()
        {
        }

        public ComandosAssistente(int Origem, int Destino, string Comando)
            : base(Origem, Destino)
        {
            aComando = Comando;
        }
        #endregion

        #region Propriedades
        public string pComando
        {
            get { return aComando; }
            set { aComando = value; }
        }
        #endregion
    }
}
