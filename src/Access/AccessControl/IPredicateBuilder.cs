/*
 * Builds a predicate over T as an expression tree, so a LINQ query provider can translate it
 * rather than run it as a delegate.
 */
using System;
namespace AccessControl
{
    public interface IPredicateBuilder<T>
    {
        System.Linq.Expressions.Expression<Func<T, bool>> Build(bool ignoreLogger = false);
    }
}
