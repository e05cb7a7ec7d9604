/*
 * Plain EF Core repository for AccessPersonRecord. It adds nothing to the base class, so every
 * query keeps ABP's default tenant filtering and conventions.
 */
using Zalvotia.Ics.AccessControl.EntityFrameworkCore;
using System;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.AccessControl.Records;

public class AccessPersonRecordRepository : EfCoreRepository<IAccessControlDbContext, AccessPersonRecord, Guid>, IAccessPersonRecordRepository
{
    public AccessPersonRecordRepository(IDbContextProvider<IAccessControlDbContext> dbContextProvider
        ) : base(dbContextProvider)
    {

    }
}
