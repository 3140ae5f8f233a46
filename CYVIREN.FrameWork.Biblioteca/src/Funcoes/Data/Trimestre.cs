/*
 * Numbers the quarters of a year from 1 to 4, not from 0.
 */
namespace CYVIREN.FrameWork.Biblioteca.Funcoes.Data
{
    public enum Trimestre
    {
        Primeiro = 1,
        Segundo = 2, 
        Terceiro = 3,
        Ultimo = 4
    }
}
