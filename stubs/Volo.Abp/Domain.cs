// Stand-in for the ABP Framework (Volo.Abp), written from this module's callers: not the real package.
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Volo.Abp.Data;

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        public virtual TKey Id { get; protected set; }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey>
        where TEntity : class
    {
        /// <summary>
        /// Unlike ABP, no autoSave or cancellation token.
        /// </summary>
        Task<TEntity> InsertAsync(TEntity entity);

        Task<List<TEntity>> GetListAsync(bool includeDetails = false, CancellationToken cancellationToken = default);
    }

    public abstract class RepositoryBase
    {
        public IDataFilter DataFilter { get; set; }
    }
}
