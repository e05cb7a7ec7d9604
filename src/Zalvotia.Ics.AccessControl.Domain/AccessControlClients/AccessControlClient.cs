/*
 * A tenant-owned device row, found by Code and listed by AreaId; a null TenantId means host.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.AccessControl.AccessControlClients;

public class AccessControlClient : Entity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public string Code { get; set; }
    public Guid AreaId { get; set; }
}
