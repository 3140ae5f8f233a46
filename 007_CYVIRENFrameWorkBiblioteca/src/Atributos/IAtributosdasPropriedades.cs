using System;

namespace CYVIREN.FrameWork.Biblioteca.Atributos
{
    /// <summary>
    /// Describes how a property is shown, ordered, searched and grouped on data-entry screens and
    /// reports.
    /// </summary>
    interface IAtributosdasPropriedades
    {
        /// <summary>
        /// Informa o nome da propriedade
        /// </summary>
        String NomePropriedade { get; set; }
        String Titulo { get; set; }
        Int32 Tamanho { get; set; }
        String Campo { get; set; }

        Boolean Visivel { get; set; }
        Int32 OrdemVisualizacao { get; set; }  
        /// <summary>
        /// Chooses display formatting, such as two or three decimal places, with or without time,
        /// or nullable dates.
        /// </summary>
        TiposdeCampos TipoCampo { get; set; }

        /// <summary>
        /// When true, the field is excluded from search and sorting.
        /// </summary>
        Boolean NAOPermitePesquisaeOrdenacao { get; set; }
        Boolean NuncaMostrar { get; set; }

        Object[] BandaAgrupamento { get; set; }
    }

    public enum TiposdeCampos
    {
        NumeroInteiro,
        ValorMonetario2CasasDecimais,
        ValorMonetario3CasasDecimais,
        NumeroFormatado2Decimais,
        NumeroFormatado3Decimais,
        NumeroSemFormatacaoDecimais,
        Texto,
        Data,
        Enumerador,
        Enumerador_String,
        Boleano,
        NumeroFormatadoComDecimaisSeHouver,
        Senha,
        Percentual,
        DataAnulavel,
        Imagem,
        DataSemHora,
        DataSemHoraAnulavel,
        TimeSpan
    } 
}
