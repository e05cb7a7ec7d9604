/*
 * Lookups by code and by area; both reach every tenant's devices, and an unknown code gives null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AccessControl.AccessControlClients;

public interface IAccessControlClientRepository : IRepository<AccessControlClient, Guid>
{
    Task<AccessControlClient> GetAsync(string deviceNo);

    Task<List<AccessControlClient>> GetListByAreaIdAsync(Guid areaId);
}
