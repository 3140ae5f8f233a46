namespace CYVIREN.Assistente.Chamado
{
    public enum Tipo
    {
        CLIENTE = 1,
        PHSBRASIL = 2
    }

    public enum Status
    {
        /// <summary>
        /// Values start at 1, so a default-initialized Status field holds 0, which matches no named
        /// member.
        /// </summary>
        PENDENTE_PHSBRASIL = 1,
        PENDENTE_COM_CLIENTE = 2,
        FECHADO = 3
    }

    public enum Canal
    {
        /// <summary>
        /// SISTEMA is 0, so an unset Canal field reads as SISTEMA.
        /// </summary>
        SISTEMA = 0,
        EMAIL = 1,
        TELEFONE = 2
    }

    /// <summary>
    /// Gravidade de 1 a 5 onde 5 Extremamente Grave
    /// </summary>
    public enum GUT_Gravidade
    {
        /// <summary>
        /// Scales run 1 to 5; the three GUT enums share this range, 5 being worst.
        /// </summary>
        Sem_Gravidade = 1,
        Pouco_Grave = 2,
        Grave = 3,
        Muito_Grave = 4,
        Extremamente_Grave = 5
    }

    /// <summary>
    /// Urgencia de 1 a 5 onde 5 é Extremamente Urgêncial
    /// </summary>
    public enum GUT_Urgencia
    {
        Sem_Urgencia = 1,
        Pouco_Urgente = 2,
        Urgente = 3,
        Muito_Urgente = 4,
        Extremamente_Urgente = 5
    }

    /// <summary>
    ///  Tendencia de 1 a 5 Onde 5 vai agravar rápido
    /// </summary>
    public enum GUT_Tendencia
    {
        Sem_Tendencia_De_Piorar = 1,
        Piorar_Em_Longo_Prazo = 2,
        Piorar_Em_Medio_Prazo = 3,
        Piorar_Em_Curto_Prazo = 4,
        Agravar_Rapido = 5
    }
}
