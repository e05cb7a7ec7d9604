/*
 * CheckCodeAsync is true when a device other than id holds code, in any tenant; the area list
 * keeps to the current tenant.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AccessControl.AccessControlClients;

public interface IAccessControlFaceClientRepository : IRepository<AccessControlFaceClient, Guid>
{
    Task<List<AccessControlFaceClient>> GetListByAreaIdAsync(Guid areaId);

    Task<AccessControlFaceClient> GetAsync(string code);

    Task<bool> CheckCodeAsync(Guid id, string code);
}
