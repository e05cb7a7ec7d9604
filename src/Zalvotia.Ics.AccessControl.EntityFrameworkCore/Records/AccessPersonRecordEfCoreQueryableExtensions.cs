using System.Linq;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.AccessControl.Records;

public static class AccessPersonRecordEfCoreQueryableExtensions
{
    /// <summary>
    /// Returns the query unchanged; include makes no difference.
    /// </summary>
    public static IQueryable<AccessPersonRecord> IncludeDetails(this IQueryable<AccessPersonRecord> queryable, bool include = true)
    {
        return queryable;
    }
}
