/*
 * Holds paging state for a query: a flag, the current page, the page size and the count of rows
 * returned, from which the page count is derived. Moving to page 1 or changing the page size
 * resets the returned count to zero, so the count has to be set again after those changes.
 */
using System;

namespace CYVIREN.FrameWork.Biblioteca.DataBase
{
    public sealed class Paginacao
    {
        private bool aUsaPaginacao = false;
        private int aPaginaAtual;
        private int aTotalRegistrosPorPagina = 1;
        private int aTotalRegistrosRetornados = 0;

        public bool UsaPaginacao
        {
            get { return aUsaPaginacao; }
            set
            {
                aUsaPaginacao = value;
            }

        }

        public int PaginaAtual
        {
            get
            {
                // A page never set (0) reads as 1, and that 1 is also stored.
                if (aPaginaAtual == 0)
                    aPaginaAtual = 1;
                return aPaginaAtual;
            }
            set
            {
                if (value <= 0)
                    throw new Exception("Informe uma página maior que zero.");
                if (value == 1)
                    TotalRegistrosRetornados = 0;
                aPaginaAtual = value;
            }
        }

        public int TotalRegistrosPorPagina
        {
            get { return aTotalRegistrosPorPagina; }
            set
            {
                if (value <= 0)
                    throw new Exception("Deve haver pelo menos 1 registro por página.");
                // Only a real change of size clears the count; assigning the current size again
                // keeps it.
                if (value != aTotalRegistrosPorPagina)
                    TotalRegistrosRetornados = 0;
                aTotalRegistrosPorPagina = value;

            }

        }

        public int TotalPaginas
        {
            get
            {
                // Rounds up: 25 rows at 10 per page gives 2 full pages plus 1 for the remainder,
                // so 3; a count of 0 still reports 1 page.
                if (TotalRegistrosRetornados == 0)
                    return 1;
                else
                    return (int)((decimal)TotalRegistrosRetornados / (decimal)TotalRegistrosPorPagina) + ((decimal)TotalRegistrosRetornados % (decimal)TotalRegistrosPorPagina > 0 ? 1 : 0);
            }

        }

        public int TotalRegistrosRetornados
        {
            get { return aTotalRegistrosRetornados; }
            set
            {
                aTotalRegistrosRetornados = value;

            }

        }
    }

}
