/*
 * Describes, per property, the metadata a screen or grid needs to show it: name, title, size,
 * bound field, visibility, display order, field kind, search and sort and never-show flags, and
 * grouping bands. TiposdeCampos lists the field kinds. Its first 24 members are numbered 0 to 23
 * by position, and every member after Progressbar is an alias set to one of them, so code reading
 * a value sees only the base kind. The interface has no access modifier, so it is internal to this
 * assembly.
 */
using System;

namespace CYVIREN.FrameWork.Biblioteca.Atributos
{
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
        TiposdeCampos TipoCampo { get; set; }

        Boolean NAOPermitePesquisaeOrdenacao { get; set; }
        Boolean NuncaMostrar { get; set; }

        Object[] BandaAgrupamento { get; set; }
    }

    public enum TiposdeCampos
    {
        /// <summary>
        /// Values come from position: NumeroInteiro is 0, Texto is 6 and Progressbar is 23.
        /// Inserting a member above another shifts every later value and changes the meaning of any
        /// stored number.
        /// </summary>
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
        TimeSpan,
        /// <summary>
        /// Date and time to the second (dd/MM/yyyy HH:mm:ss).
        /// </summary>
        DataHora,
        /// <summary>
        /// Upper-case text.
        /// </summary>
        String_Maisculo,
        /// <summary>
        /// CPF or CNPJ, masked in the text editor.
        /// </summary>
        Cpf,
        /// <summary>
        /// Process number, masked in the text editor.
        /// </summary>
        MascaraProcesso,
        /// <summary>
        /// Value shown as a progress bar.
        /// </summary>
        Progressbar,

        /// <summary>
        /// From here on, other names the modules use for the same types; each equals its member.
        /// </summary>
        Moeda = ValorMonetario2CasasDecimais,
        /// <summary>
        /// Moeda3, Moeda_3 and ValorMonetario3CasasDecimais all equal 2. A switch therefore cannot
        /// list two of them as separate cases, and ToString on 2 may return any of these names.
        /// </summary>
        Moeda3 = ValorMonetario3CasasDecimais,
        Moeda_3 = ValorMonetario3CasasDecimais,
        Moeda_3D = ValorMonetario3CasasDecimais,
        MoedaPrecisao3casas = ValorMonetario3CasasDecimais,
        Numerico = NumeroFormatado2Decimais,
        Numerico_2D = NumeroFormatado2Decimais,
        Decimal = NumeroFormatado2Decimais,
        Numerico3 = NumeroFormatado3Decimais,
        Numerico_3D = NumeroFormatado3Decimais,
        NumericoPrecisao3casas = NumeroFormatado3Decimais,
        Decimal_3 = NumeroFormatado3Decimais,
        Inteiro = NumeroInteiro,
        Int = NumeroInteiro,
        INT = NumeroInteiro,
        cINT = NumeroInteiro,
        /// <summary>
        /// From here to the end of this enum body, Int32 and String name enum members, not System
        /// types. In the same way, Hora = TimeSpan resolves to the TimeSpan member declared above.
        /// </summary>
        Int32 = NumeroInteiro,
        Int64 = NumeroInteiro,
        UInteger = NumeroInteiro,
        Numerico_0D = NumeroInteiro,
        Null = NumeroSemFormatacaoDecimais,
        PercentualPrecisao4casas = NumeroFormatadoComDecimaisSeHouver,
        Porcentagem = Percentual,
        String = Texto,
        STRING = Texto,
        cSTRING = Texto,
        String50 = Texto,
        Caracter = Texto,
        Descricao = Texto,
        data = Texto,
        Enum = Enumerador,
        Lista = Enumerador,
        ListaComboBox = Enumerador,
        Combobox = Enumerador,
        Logico = Boleano,
        cBOOL = Boleano,
        DataHoraAteSegundos = DataHora,
        DataHoraSemFormatarParaExibicao = DataHora,
        DataAnoAtual = DataHora,
        cDATETIME = DataHora,
        DataAbreviada = DataSemHora,
        Datinha = DataSemHora,
        DataMes = DataSemHora,
        DataSmall = DataSemHora,
        DataInglesaSemFormatarParaExibicao = DataSemHora,
        Hora = TimeSpan,
        Time = TimeSpan,
        SenhaTexto = Senha,
        ImagemEdit = Imagem,
        CpfCnpj = Cpf
    } 
}
