/*
 * IncludeDetails returns AccessControlClient queries exactly as given, whatever the include flag
 * says, so requests for details load nothing extra.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.AccessControl.AccessControlClients;

public static class AccessControlClientEfCoreQueryableExtensions
{
    /// <summary>
    /// The include flag has no effect here.
    /// </summary>
    public static IQueryable<AccessControlClient> IncludeDetails(this IQueryable<AccessControlClient> queryable, bool include = true)
    {
        return queryable;
    }
}
