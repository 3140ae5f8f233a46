namespace CYVIREN.FrameWork.ImpressaoPadrao
{
    /// <summary>
    /// Classe de Configuração das Margens de Impressão
    /// </summary>
    public class MargensImpressao
    {
        #region Construtores

        /// <summary>
        /// Construtor da Classe MargensImpressao
        /// </summary>
        /// <param name="aMargemSuperior">Margem Superior</param>
        /// <param name="aMargemInferior">Margem Inferior</param>
        /// <param name="aMargemEsquerda">Margem Esquerda</param>
        /// <param name="aMargemDireita">Margem Direita</param>
        public MargensImpressao(int aMargemSuperior, int aMargemInferior, int aMargemEsquerda, int aMargemDireita)
        {
            //Inicialização dos valores
            pMargemSuperior = aMargemSuperior;
            // Every side is always overwritten through the properties, so the field defaults of
            // 100 are never seen through this constructor.
            pMargemInferior = aMargemInferior;
            pMargemEsquerda = aMargemEsquerda;
            pMargemDireita = aMargemDireita;
        }

        #endregion

        #region Variáveis Privadas

        // Valores padrão de Margens da Impressão
        private int aMargemSuperior = 100;
        /// <summary>
        /// The margins are passed unconverted to the DevExpress link Margins, in that library's
        /// margin units; no range is checked, so negative or oversized values are passed through as
        /// given.
        /// </summary>
        private int aMargemInferior = 100;
        private int aMargemEsquerda = 100;
        private int aMargemDireita = 100;

        #endregion

        #region Propriedades Públicas

        /// <summary>
        /// Margem Superior
        /// </summary>
        public int pMargemSuperior
        {
            // Informa a Margem Superior
            get { return aMargemSuperior; }

            // Define a Margem Superior
            set { aMargemSuperior = value; }
        }
        
        /// <summary>
        /// Margem Inferior
        /// </summary>
        public int pMargemInferior
        {
            // Informa a Margem Inferior
            get { return aMargemInferior; }

            // Define a Margem Inferior
            set { aMargemInferior = value; }
        }
        
        /// <summary>
        /// Margem Esquerda
        /// </summary>
        public int pMargemEsquerda
        {
            // Informa a Margem Esquerda
            get { return aMargemEsquerda; }

            // Define a Margem Esquerda
            set { aMargemEsquerda = value; }
        }
        
        /// <summary>
        /// Margem Direita
        /// </summary>
        public int pMargemDireita
        {
            // Informa a Margem Direita
            get { return aMargemDireita; }

            // Define a Margem Direita
            set { aMargemDireita = value; }
        }

        #endregion
    }
}
