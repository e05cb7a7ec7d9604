/*
 * IncludeDetails returns AccessCurrentRecord queries exactly as given, whatever the include flag
 * says, so no related data is eagerly loaded.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.AccessControl.Records;

public static class AccessCurrentRecordEfCoreQueryableExtensions
{
    public static IQueryable<AccessCurrentRecord> IncludeDetails(this IQueryable<AccessCurrentRecord> queryable, bool include = true)
    {
        return queryable;
    }
}
