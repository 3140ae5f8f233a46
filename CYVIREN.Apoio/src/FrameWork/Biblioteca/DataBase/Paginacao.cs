using System;

namespace CYVIREN.FrameWork.Biblioteca.DataBase
{
    /// <summary>
    /// Controla a paginação de rows
    /// http://www.developer.com/net/asp/article.php/3534331/Server-Side-Paging-with-SqlServer-2005-and-ASPNET.htm
    /// </summary>
    public sealed class Paginacao
    {

        /// <summary>
        /// Indica se deve ser usado o recurso de paginação.
        /// </summary>
        private bool aUsaPaginacao = false;

        /// <summary>
        /// Indica se deve ser usado o recurso de paginação.
        /// </summary>
        public bool UsaPaginacao
        {
            get { return aUsaPaginacao; }
            set { aUsaPaginacao = value; }
        }

        /// <summary>
        /// Armazena em memória o número de registros por página que será exibido ao selecionar a paginação.
        /// </summary>
        private int aTotalRegistrosPorPagina = 1;

        /// <summary>
        /// Retorna a página atual.
        /// </summary>
        private int aPaginaAtual = 0;

        /// <summary>
        /// Retorna a página atual.
        /// </summary>
        public int PaginaAtual
        {
            get
            {
                // An unset page reads as 1 and the getter stores it, so page numbers start at 1.
                if (aPaginaAtual == 0)
                    aPaginaAtual = 1;

                return aPaginaAtual;
            }
            set
            {
                if (value <= 0) throw new Exception("Informe uma página maior que zero.");
                // Returning to the first page drops the stored total so it can be counted again.
                if (value == 1) TotalRegistrosRetornados = 0;
                aPaginaAtual = value;
            }
        }

        /// <summary>
        /// Recupera ou define total de registros por página.
        /// </summary>
        public int TotalRegistrosPorPagina
        {
            get { return aTotalRegistrosPorPagina; }
            set
            {
                if (value <= 0) throw new Exception("Deve haver pelo menos 1 registro por página.");
                // Changing the page size invalidates the stored total.
                if (value != TotalRegistrosPorPagina) TotalRegistrosRetornados = 0;
                aTotalRegistrosPorPagina = value;
            }
        }

        /// <summary>
        /// Retorna o total de páginas.
        /// </summary>
        public int TotalPaginas
        {
            get
            {
                // With no known total, one page is reported instead of zero.
                if (TotalRegistrosRetornados == 0)
                    return 1;

                // Ceiling division: 25 records at 10 per page give 2 full pages plus 1 for the
                // remainder, so 3.
                return (int)((decimal)TotalRegistrosRetornados / (decimal)TotalRegistrosPorPagina) + ((decimal)TotalRegistrosRetornados % (decimal)TotalRegistrosPorPagina > 0 ? 1 : 0);
            }
        }

        /// <summary>
        /// Armazena o total de registros da consulta.
        /// </summary>
        private int aTotalRegistrosRetornados = 0;

        /// <summary>
        /// Recupera ou define total de registros retornados.
        /// </summary>
        public int TotalRegistrosRetornados
        {
            get { return aTotalRegistrosRetornados; }
            set { aTotalRegistrosRetornados = value; }
        }
    }
}
