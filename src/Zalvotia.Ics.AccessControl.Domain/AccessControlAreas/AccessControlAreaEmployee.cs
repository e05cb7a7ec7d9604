/*
 * A Guid-keyed entity holding one AreaId, which its repository filters on.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.AccessControl.AccessControlAreas;

public class AccessControlAreaEmployee : Entity<Guid>
{
    public Guid AreaId { get; set; }
}
