/*
 * Repository for AccessCurrentRecord whose parameterless list read returns rows from every tenant.
 * It does this by switching the tenant filter off through an injected IDataFilter while the query
 * runs.
 */
using Volo.Abp.Data;
using Zalvotia.Ics.AccessControl.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.AccessControl.Records;

public class AccessCurrentRecordRepository : EfCoreRepository<IAccessControlDbContext, AccessCurrentRecord, Guid>, IAccessCurrentRecordRepository
{
    private readonly IDataFilter _dataFilter;

    public AccessCurrentRecordRepository(IDbContextProvider<IAccessControlDbContext> dbContextProvider,
        IDataFilter dataFilter
        ) : base(dbContextProvider)
    {
        _dataFilter = dataFilter;
    }

    /// <summary>
    /// Replaces the base GetListAsync. It loads every AccessCurrentRecord of every tenant, whatever
    /// includeDetails is. ToList runs the query synchronously inside the using block, so the tenant
    /// filter is still off when the rows are read.
    /// </summary>
    public async override Task<List<AccessCurrentRecord>> GetListAsync(bool includeDetails = false, CancellationToken cancellationToken = default)
    {
        using (_dataFilter.Disable<IMultiTenant>())
        {
            var queryable = await GetQueryableAsync();
            return queryable.ToList();
        }
    }
}
