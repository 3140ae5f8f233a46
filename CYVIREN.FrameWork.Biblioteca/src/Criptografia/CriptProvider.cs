/*
 * Selects a symmetric cipher by fixed number, from Rijndael 0 to TripleDES 3.
 */
namespace CYVIREN.FrameWork.Biblioteca.Criptografia {
    public enum CriptProvider {
        Rijndael = 0,
        RC2 = 1,
        DES = 2,
        TripleDES = 3
    }
}
