/*
 * Internal enum of destination kinds, numbered implicitly from 0 to 4 in declaration order.
 */
namespace CYVIREN.FrameWork.Biblioteca.Funcoes.Matematicas {
    enum SentidoMovimentoOperacaoFiscal {
        DESTINATARIO_MESMO_ESTADO, DESTINATARIO_OUTRO_ESTADO, DESTINATARIO_OUTRO_PAIS,
        DESTINATARIO_MESMO_ESTADO_ZLC, DESTINATARIO_OUTRO_ESTADO_ZLC
    }
}
