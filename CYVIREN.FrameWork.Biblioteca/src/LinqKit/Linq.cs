using System;
using System.Linq.Expressions;

namespace CYVIREN.FrameWork.Biblioteca.LinqKit
{
    /// <summary>
    /// Helpers that return a lambda typed as an expression tree or as a delegate.
    /// </summary>
    public static class Linq
    {
        /// <summary>
        /// Returns the lambda unchanged. Calling it this way makes the compiler type the lambda as
        /// an expression tree without a declared variable.
        /// </summary>
        public static Expression<Func<T, TResult>> Expr<T, TResult>(Expression<Func<T, TResult>> expr)
        {
            return expr;
        }

        /// <summary>
        /// Same as Expr, but the lambda is typed as a compiled delegate.
        /// </summary>
        public static Func<T, TResult> Func<T, TResult>(Func<T, TResult> expr)
        {
            return expr;
        }
    }
}
