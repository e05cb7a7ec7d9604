/*
 * IncludeDetails returns AccessControlAreaEmployee queries exactly as given, whatever the include
 * flag says, so no related data is eagerly loaded.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.AccessControl.AccessControlAreas;

public static class AccessControlAreaEmployeeEfCoreQueryableExtensions
{
    /// <summary>
    /// Chaining this onto a query is harmless because it adds no Include calls.
    /// </summary>
    public static IQueryable<AccessControlAreaEmployee> IncludeDetails(this IQueryable<AccessControlAreaEmployee> queryable, bool include = true)
    {
        return queryable;
    }
}
