/*
 * Declares three enums with explicit integer values; Canal starts at zero, while Tipo and Status
 * start at one.
 */
namespace CYVIREN.Assistente.Chamado
{
    public enum Tipo
    {
        CLIENTE = 1,
        PHSBRASIL = 2
    }

    public enum Status
    {
        PENDENTE_PHSBRASIL = 1,
        PENDENTE_COM_CLIENTE = 2,
        FECHADO = 3
    }

    public enum Canal
    {
        SISTEMA = 0,
        EMAIL = 1,
        TELEFONE = 2
    }
}
