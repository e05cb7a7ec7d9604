/*
 * Provides the data-access repository for access control areas, built on the framework's generic
 * Entity Framework Core repository with no queries of its own.
 */
using Zalvotia.Ics.AccessControl.AccessControlAreas;
using Zalvotia.Ics.AccessControl.EntityFrameworkCore;
using System;
using Volo.Abp.Data;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.AccessControl.AccessControlAreas
{
    public class AccessControlAreaRepository
          : EfCoreRepository<IAccessControlDbContext, AccessControlArea, Guid>,
              IAccessControlAreaRepository

    {
        private readonly IDataFilter _dataFilter;

        /// <summary>
        /// The database context provider and data filter are supplied by dependency injection; the
        /// provider is handed to the base repository.
        /// </summary>
        public AccessControlAreaRepository(IDbContextProvider<IAccessControlDbContext> dbContextProvider, IDataFilter dataFilter)
            : base(dbContextProvider)
        {
            _dataFilter = dataFilter;
        }
    }
}
