// Stand-in for the ABP Framework (Volo.Abp), written from this module's callers: not the real package.
using System;
using System.Linq.Expressions;

namespace Volo.Abp
{
    public static class Check
    {
        /// <summary>
        /// Returns nothing here, unlike ABP's Check.NotNull, which returns the checked value.
        /// </summary>
        public static void NotNull<T>(T value, string parameterName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }
    }

    public class DisposeAction : IDisposable
    {
        private readonly Action _action;

        public DisposeAction(Action action)
        {
            _action = action;
        }

        public void Dispose()
        {
            _action();
        }
    }
}

namespace System.Linq
{
    public static class AbpQueryableExtensions
    {
        public static IQueryable<T> WhereIf<T>(this IQueryable<T> query, bool condition, Expression<Func<T, bool>> predicate)
        {
            return condition ? query.Where(predicate) : query;
        }
    }
}
