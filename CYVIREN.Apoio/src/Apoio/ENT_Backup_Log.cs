using System;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Execução de uma tarefa de backup lida do log do programa de backup, como o serviço a grava
    /// (DAL.GravaLogBackup, tabela tblEquipamento_Backup_Log).
    /// </summary>
    public class ENT_Backup_Log
    {
        #region Variáveis Locais...
        private string aEBL_NomeTarefa;
        private DateTime aEBL_DataExecucao;
        private TimeSpan aEBL_TempoDecorrido;
        private int aEBL_NumeroArquivosCopiados;
        private int aEBL_NumeroArquivosErro;
        private string aEBL_ArquivoRetorno;
        #endregion

        #region Propriedades
        public string pEBL_NomeTarefa
        {
            get { return aEBL_NomeTarefa; }
            set { aEBL_NomeTarefa = value; }
        }

        public DateTime pEBL_DataExecucao
        {
            get { return aEBL_DataExecucao; }
            set { aEBL_DataExecucao = value; }
        }

        /// <summary>
        /// Tempo da execução; gravado em segundos inteiros.
        /// </summary>
        public TimeSpan pEBL_TempoDecorrido
        {
            get { return aEBL_TempoDecorrido; }
            set { aEBL_TempoDecorrido = value; }
        }

        public int pEBL_NumeroArquivosCopiados
        {
            get { return aEBL_NumeroArquivosCopiados; }
            set { aEBL_NumeroArquivosCopiados = value; }
        }

        public int pEBL_NumeroArquivosErro
        {
            get { return aEBL_NumeroArquivosErro; }
            set { aEBL_NumeroArquivosErro = value; }
        }

        /// <summary>
        /// Arquivo de log lido (ou o arquivo paralelo com as linhas de erro, quando o log passa de 1 MB).
        /// </summary>
        public string pEBL_ArquivoRetorno
        {
            get { return aEBL_ArquivoRetorno; }
            set { aEBL_ArquivoRetorno = value; }
        }
        #endregion
    }
}
