/*
 * Repository for AccessRecord with just the inherited insert and list.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AccessControl.Records;

public interface IAccessRecordRepository : IRepository<AccessRecord, Guid>
{
}
