/*
 * Repository for AccessCurrentRecord; GetListAsync returns every tenant's rows.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.AccessControl.Records;

public interface IAccessCurrentRecordRepository : IRepository<AccessCurrentRecord, Guid>
{
}
