/*
 * Repository for AccessControlAreaEmployee; GetAllListAsync returns only the rows whose AreaId
 * equals areaId.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AccessControl.AccessControlAreas;

public interface IAccessControlAreaEmployeeRepository : IRepository<AccessControlAreaEmployee, Guid>
{
    Task<List<AccessControlAreaEmployee>> GetAllListAsync(Guid areaId);
}
