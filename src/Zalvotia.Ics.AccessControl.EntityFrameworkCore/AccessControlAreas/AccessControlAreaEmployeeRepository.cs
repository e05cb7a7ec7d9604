/*
 * Reads the employee-to-area link records from the access-control database context, with one query
 * that returns every link for a given area.
 */
using Zalvotia.Ics.AccessControl.AccessControlAreas;
using Zalvotia.Ics.AccessControl.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.AccessControl.AccessControlAreas
{
    public class AccessControlAreaEmployeeRepository
           : EfCoreRepository<IAccessControlDbContext, AccessControlAreaEmployee, Guid>,
               IAccessControlAreaEmployeeRepository

    {
        public AccessControlAreaEmployeeRepository(IDbContextProvider<IAccessControlDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }

        public async Task<List<AccessControlAreaEmployee>> GetAllListAsync(Guid areaId)
        {
            // The Where filter runs inside the database query before ToList loads the rows, so
            // only matching rows are read; an area id with no links gives an empty list.
            return (await GetQueryableAsync()).Where(x => x.AreaId == areaId).ToList();
        }
    }
}
