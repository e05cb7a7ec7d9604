// Stand-in for the ABP Framework (Volo.Abp), written from this module's callers: not the real package.
using System;
using System.Threading;

namespace Volo.Abp.MultiTenancy
{
    public interface IMultiTenant
    {
        Guid? TenantId { get; }
    }

    public interface ICurrentTenant
    {
        Guid? Id { get; }

        /// <summary>
        /// Unlike ABP's, Change takes no tenant name.
        /// </summary>
        IDisposable Change(Guid? id);
    }

    // The tenant of the current async flow; null is the host.
    public class CurrentTenant : ICurrentTenant
    {
        private readonly AsyncLocal<Guid?> _id = new AsyncLocal<Guid?>();

        public Guid? Id => _id.Value;

        public IDisposable Change(Guid? id)
        {
            var previous = _id.Value;
            _id.Value = id;
            return new DisposeAction(() => _id.Value = previous);
        }
    }
}
