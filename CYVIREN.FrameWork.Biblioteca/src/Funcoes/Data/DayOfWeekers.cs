namespace CYVIREN.FrameWork.Biblioteca.Funcoes.Data
{
    /// <summary>
    /// Dias desde o domingo que abre a semana: 1 (Segunda), 2 (Terça), ... 6 (Sábado); o domingo é
    /// o próprio início da semana.
    /// </summary>
    public enum DayOfWeekers
    {
        Sunday = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 3,
        Thursday = 4,
        Friday = 5,
        Saturday = 6
    }
}
