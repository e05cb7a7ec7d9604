/*
 * Repository for AccessControlArea with nothing beyond the inherited insert and list.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AccessControl.AccessControlAreas;

public interface IAccessControlAreaRepository : IRepository<AccessControlArea, Guid>
{
}
