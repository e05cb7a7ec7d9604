/*
 * IncludeDetails returns AccessRecord queries exactly as given, whatever the include flag says, so
 * no related data is loaded.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.AccessControl.Records;

public static class AccessRecordEfCoreQueryableExtensions
{
    public static IQueryable<AccessRecord> IncludeDetails(this IQueryable<AccessRecord> queryable, bool include = true)
    {
        return queryable;
    }
}
