// Stand-in for the ABP Framework (Volo.Abp), written from this module's callers: not the real package.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore
{
    public class EfCoreRepository<TDbContext, TEntity, TKey> : RepositoryBase, IRepository<TEntity, TKey>
        where TDbContext : IEfCoreDbContext
        where TEntity : class
    {
        private readonly IDbContextProvider<TDbContext> _dbContextProvider;

        public EfCoreRepository(IDbContextProvider<TDbContext> dbContextProvider)
        {
            _dbContextProvider = dbContextProvider;
        }

        protected EfCoreAsyncQueryableExecuter AsyncExecuter { get; } = new EfCoreAsyncQueryableExecuter();

        public async Task<IQueryable<TEntity>> GetQueryableAsync()
        {
            return (await _dbContextProvider.GetDbContextAsync()).Set<TEntity>();
        }

        public async Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate)
        {
            return await (await GetQueryableAsync()).Where(predicate).ToListAsync();
        }

        /// <summary>
        /// includeDetails is ignored here, whereas ABP's repository loads the entity's details
        /// through WithDetails when it is true.
        /// </summary>
        public virtual async Task<List<TEntity>> GetListAsync(bool includeDetails = false, CancellationToken cancellationToken = default)
        {
            return await (await GetQueryableAsync()).ToListAsync(cancellationToken);
        }

        // There is no unit of work here: the entity is saved at once.
        public async Task<TEntity> InsertAsync(TEntity entity)
        {
            var dbContext = await _dbContextProvider.GetDbContextAsync();
            dbContext.Set<TEntity>().Add(entity);
            await dbContext.SaveChangesAsync();
            return entity;
        }
    }

    public class EfCoreAsyncQueryableExecuter
    {
        public Task<T> FirstOrDefaultAsync<T>(IQueryable<T> queryable)
        {
            return EntityFrameworkQueryableExtensions.FirstOrDefaultAsync(queryable);
        }

        public Task<List<T>> ToListAsync<T>(IQueryable<T> queryable)
        {
            return EntityFrameworkQueryableExtensions.ToListAsync(queryable);
        }

        public Task<bool> AnyAsync<T>(IQueryable<T> queryable)
        {
            return EntityFrameworkQueryableExtensions.AnyAsync(queryable);
        }
    }
}
