/*
 * Queries face clients by area and by code, and checks whether a code is already taken. The code
 * lookup and the code check run with the IMultiTenant filter switched off through an injected
 * IDataFilter, so they see every tenant's rows. The area list keeps ABP's usual tenant filtering.
 */
using Volo.Abp.Data;
using Zalvotia.Ics.AccessControl.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.AccessControl.AccessControlClients;

public class AccessControlFaceClientRepository : EfCoreRepository<IAccessControlDbContext, AccessControlFaceClient, Guid>, IAccessControlFaceClientRepository
{
    /// <summary>
    /// Injected data filter, used only to switch the tenant filter off for the span of a using
    /// block.
    /// </summary>
    private readonly IDataFilter _dataFilter;

    public AccessControlFaceClientRepository(IDataFilter dataFilter, IDbContextProvider<IAccessControlDbContext> dbContextProvider
        ) : base(dbContextProvider)
    {
        _dataFilter = dataFilter;
    }

    /// <summary>
    /// No filter is switched off here, so ABP's tenant filter, on by default, limits the list to
    /// the current tenant's face clients.
    /// </summary>
    public async Task<List<AccessControlFaceClient>> GetListByAreaIdAsync(Guid areaId)
    {
        return await GetListAsync(x => x.AreaId == areaId);
    }

    /// <summary>
    /// Returns null when no face client in any tenant has this code.
    /// </summary>
    public virtual async Task<AccessControlFaceClient> GetAsync(string code)
    {
        using (_dataFilter.Disable<IMultiTenant>())
        {
            var queryable = await GetQueryableAsync();
            return await AsyncExecuter.FirstOrDefaultAsync(queryable.Where(x => x.Code == code));
        }
    }

    /// <summary>
    /// Returns true when some other face client in any tenant already uses the code. With id
    /// Guid.Empty (a new record) every row counts: an existing "A1" gives true. With an existing
    /// id, that row is left out, so a record keeping its own code gives false.
    /// </summary>
    public async Task<bool> CheckCodeAsync(Guid id, string code)
    {
        using (_dataFilter.Disable<IMultiTenant>())
        {
            var queryable = (await GetQueryableAsync()).WhereIf(id!=Guid.Empty, x => x.Id != id).Where(x => x.Code == code);
            return await AsyncExecuter.AnyAsync(queryable);
        }
    }
}
