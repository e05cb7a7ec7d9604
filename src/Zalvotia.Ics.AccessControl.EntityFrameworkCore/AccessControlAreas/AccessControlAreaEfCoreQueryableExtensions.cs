/*
 * IncludeDetails returns AccessControlArea queries exactly as given, whatever the include flag
 * says, so asking for details loads no related data.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.AccessControl.AccessControlAreas;

public static class AccessControlAreaEfCoreQueryableExtensions
{
    /// <summary>
    /// Both values of include give the same result; the call only keeps the shape shared by the
    /// other IncludeDetails helpers.
    /// </summary>
    public static IQueryable<AccessControlArea> IncludeDetails(this IQueryable<AccessControlArea> queryable, bool include = true)
    {
        return queryable;
    }
}
