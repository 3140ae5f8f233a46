using System;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using CYVIREN.FrameWork.Biblioteca.Templates;
using CYVIREN.FrameWork.Biblioteca.Interfaces;

namespace CYVIREN.Assistente.Chamado
{
    public class ENT_Chamado_Resumo : IObjeto
    {

        private Int32 aPes_CodigoCliente;
        private String aPes_FantasiaCliente;
        private Int32 aTotalGeralPeriodoANT;
        private Int32 aTotalGeralPeriodo;
        private Int32 aTotalDifGeral;
        private Int32 aTotalProblemasPeriodoANT;
        private Int32 aTotalProblemasPeriodo;
        private Int32 aTotalDifProblemas;
        private Int32 aTotalTarefasPeriodoANT;
        private Int32 aTotalTarefasPeriodo;
        private Int32 aTotalDifTarefas;
        private Int32 aTotalDuvidasPeriodoANT;
        private Int32 aTotalDuvidasPeriodo;
        private Int32 aTotalDifDuvidas;
        private Int32 aTotalMonitoramentoPeriodoANT;
        private Int32 aTotalMonitoramentoPeriodo;
        private Int32 aTotalDifMonitoramento;


        public virtual Int32 pPes_CodigoCliente
        {
            get { return aPes_CodigoCliente; }
            set { aPes_CodigoCliente = value; }
        }
        public virtual String pPes_FantasiaCliente
        {
            get { return aPes_FantasiaCliente; }
            set { aPes_FantasiaCliente = value; }
        }
        public virtual Int32 pTotalGeralPeriodoANT
        {
            get { return aTotalGeralPeriodoANT; }
            set { aTotalGeralPeriodoANT = value; }
        }
        public virtual Int32 pTotalGeralPeriodo
        {
            get { return aTotalGeralPeriodo; }
            set { aTotalGeralPeriodo = value; }
        }
        public virtual Int32 pTotalDifGeral
        {
            get { return aTotalDifGeral; }
            set { aTotalDifGeral = value; }
        }
        public virtual Int32 pTotalProblemasPeriodoANT
        {
            get { return aTotalProblemasPeriodoANT; }
            set { aTotalProblemasPeriodoANT = value; }
        }
        public virtual Int32 pTotalProblemasPeriodo
        {
            get { return aTotalProblemasPeriodo; }
            set { aTotalProblemasPeriodo = value; }
        }
        public virtual Int32 pTotalDifProblemas
        {
            get { return aTotalDifProblemas; }
            set { aTotalDifProblemas = value; }
        }
        public virtual Int32 pTotalTarefasPeriodoANT
        {
            get { return aTotalTarefasPeriodoANT; }
            set { aTotalTarefasPeriodoANT = value; }
        }
        public virtual Int32 pTotalTarefasPeriodo
        {
            get { return aTotalTarefasPeriodo; }
            set { aTotalTarefasPeriodo = value; }
        }
        public virtual Int32 pTotalDifTarefas
        {
            get { return aTotalDifTarefas; }
            set { aTotalDifTarefas = value; }
        }
        public virtual Int32 pTotalDuvidasPeriodoANT
        {
            get { return aTotalDuvidasPeriodoANT; }
            set { aTotalDuvidasPeriodoANT = value; }
        }
        public virtual Int32 pTotalDuvidasPeriodo
        {
            get { return aTotalDuvidasPeriodo; }
            set { aTotalDuvidasPeriodo = value; }
        }
        public virtual Int32 pTotalDifDuvidas
        {
            get { return aTotalDifDuvidas; }
            set { aTotalDifDuvidas = value; }
        }
        public virtual Int32 pTotalMonitoramentoPeriodoANT
        {
            get { return aTotalMonitoramentoPeriodoANT; }
            set { aTotalMonitoramentoPeriodoANT = value; }
        }
        public virtual Int32 pTotalMonitoramentoPeriodo
        {
            get { return aTotalMonitoramentoPeriodo; }
            set { aTotalMonitoramentoPeriodo = value; }
        }
        public virtual Int32 pTotalDifMonitoramento
        {
            get { return aTotalDifMonitoramento; }
            set { aTotalDifMonitoramento = value; }
        }
    }
}
