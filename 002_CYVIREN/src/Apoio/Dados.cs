namespace CYVIREN.Apoio
{
    /// <summary>
    /// Dados do sistema do equipamento, coletados pelo inventário; os campos vêm com o serviço.
    /// </summary>
    public struct DadosSistema
    {
    }

    /// <summary>
    /// Dados de uma interface de rede do equipamento, coletados pelo inventário; os campos vêm com o serviço.
    /// </summary>
    public struct DadosRede
    {
    }
}
