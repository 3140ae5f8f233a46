/*
 * Holds a connection string and an identification label, set through the constructor or the
 * properties. Two read-only properties pass the stored string through one shared TripleDES
 * Criptografia instance, encrypting or decrypting it on every read. Neither property changes the
 * stored value.
 */
namespace CYVIREN.FrameWork.Biblioteca.DataBase
{
    public class Conexao
    {

        /// <summary>
        /// Static, so all instances share one cipher object, built when the class is first used.
        /// </summary>
        private static Criptografia.Criptografia criptografria = new Criptografia.Criptografia(Criptografia.CriptProvider.TripleDES);

        private string aStringConexao;
        private string aIdentificacao;

        public Conexao()
        {
        }

        public Conexao(string StringConexao, string Identificacao)
        {
            pStringConexao = StringConexao;
            pIdentificacao = Identificacao;
        }

        public string pStringConexao
        {
            set
            {
                aStringConexao = value;
            }
            get
            {
                return aStringConexao;
            }
        }

        public string pIdentificacao
        {
            set
            {
                aIdentificacao = value;
            }
            get
            {
                return aIdentificacao;
            }
        }

        public string pStringConexaoEncriptada
        {
            get
            {
                return criptografria.Encriptar(aStringConexao);
            }
        }
        /// <summary>
        /// Decrypts the same stored field, so it gives plain text only when that field holds
        /// encrypted text.
        /// </summary>
        public string pStringConexaoDecripitada
        {
            get
            {
                return criptografria.Decriptar(aStringConexao);
            }
        }

    }
}
