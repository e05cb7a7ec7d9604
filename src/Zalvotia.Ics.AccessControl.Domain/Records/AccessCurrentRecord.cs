/*
 * A tenant-owned entity whose repository lists the rows of every tenant.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.AccessControl.Records;

public class AccessCurrentRecord : Entity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
}
