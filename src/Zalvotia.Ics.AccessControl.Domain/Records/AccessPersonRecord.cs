/*
 * An entity with only a Guid key and no tenant.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.AccessControl.Records;

public class AccessPersonRecord : Entity<Guid>
{
}
