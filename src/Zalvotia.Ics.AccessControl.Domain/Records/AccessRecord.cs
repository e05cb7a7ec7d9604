/*
 * A tenant-owned row whose every property except Id, from TenantId to TypeId, gets its own
 * single-column index, eleven in all, as the schema test checks.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.AccessControl.Records;

public class AccessRecord : Entity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }
    public DateTime ClientTime { get; set; }
    public Guid ClientId { get; set; }
    public string ClientNo { get; set; }
    public int BrushType { get; set; }
    public string BrushNo { get; set; }
    public int Direction { get; set; }
    public Guid AreaId { get; set; }
    public Guid VehicleId { get; set; }
    public Guid DepartmentId { get; set; }
    public Guid TypeId { get; set; }
}
