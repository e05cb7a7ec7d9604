// Stand-in for the ABP Framework (Volo.Abp), written from this module's callers: not the real package.
using System;
using System.Collections.Immutable;
using System.Threading;

namespace Volo.Abp.Data
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class ConnectionStringNameAttribute : Attribute
    {
        /// <summary>
        /// The name is dropped here; ABP's attribute keeps it as Name.
        /// </summary>
        public ConnectionStringNameAttribute(string name)
        {
        }
    }

    public interface IDataFilter
    {
        IDisposable Disable<TFilter>();

        bool IsEnabled<TFilter>();
    }

    // A filter is enabled unless disabled in the current async flow.
    public class DataFilter : IDataFilter
    {
        private readonly AsyncLocal<ImmutableHashSet<Type>> _disabledFilters = new AsyncLocal<ImmutableHashSet<Type>>();

        public IDisposable Disable<TFilter>()
        {
            var previous = _disabledFilters.Value ?? ImmutableHashSet<Type>.Empty;
            _disabledFilters.Value = previous.Add(typeof(TFilter));
            return new DisposeAction(() => _disabledFilters.Value = previous);
        }

        public bool IsEnabled<TFilter>()
        {
            return _disabledFilters.Value?.Contains(typeof(TFilter)) != true;
        }
    }
}
