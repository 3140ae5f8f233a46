/*
 * Selects a hash algorithm by fixed number, from SHA1 0 to MD5 4.
 */
namespace CYVIREN.FrameWork.Biblioteca.Criptografia {
    public enum HashProvider {
        SHA1 = 0,
        SHA256 = 1,
        SHA384 = 2,
        SHA512 = 3,
        MD5 = 4
    }
}
