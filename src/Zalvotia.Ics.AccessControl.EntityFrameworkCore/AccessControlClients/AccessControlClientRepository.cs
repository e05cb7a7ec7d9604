/*
 * Looks up AccessControlClient rows across all tenants, by device code or by area, through the
 * base EF Core repository. Each method turns the tenant filter off, builds the query and runs it
 * before the filter comes back on.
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

public class AccessControlClientRepository : EfCoreRepository<IAccessControlDbContext, AccessControlClient, Guid>, IAccessControlClientRepository
{
    public AccessControlClientRepository(IDbContextProvider<IAccessControlDbContext> dbContextProvider
        ) : base(dbContextProvider)
    {

    }

    public async Task<AccessControlClient> GetAsync(string deviceNo)
    {
        // The using block switches the IMultiTenant filter off only until it is disposed, so a
        // client owned by any tenant can be found by its code.
        using (DataFilter.Disable<IMultiTenant>())
        {
            var query = await GetQueryableAsync();
            // Matches deviceNo against Code and returns null when nothing matches; if several
            // clients share a code, any one of them may come back.
            return await AsyncExecuter.FirstOrDefaultAsync(query.Where(x => x.Code == deviceNo));
        }
    }

    public async Task<List<AccessControlClient>> GetListByAreaIdAsync(Guid areaId)
    {
        // The tenant filter is off here as well, so the list holds every client in the area,
        // whichever tenant owns it.
        using (DataFilter.Disable<IMultiTenant>())
        {
            var query = await GetQueryableAsync();
            // The query must be awaited inside the block, because the filter is only applied when
            // the query runs.
            return await AsyncExecuter.ToListAsync(query.Where(x => x.AreaId == areaId));
        }
    }
}
