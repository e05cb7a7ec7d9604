/*
 * An entity with only a Guid key, stored and listed as is.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.AccessControl.AccessControlAreas;

public class AccessControlArea : Entity<Guid>
{
}
