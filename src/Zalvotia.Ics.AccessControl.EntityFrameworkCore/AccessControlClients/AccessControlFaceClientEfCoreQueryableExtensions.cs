/*
 * IncludeDetails returns AccessControlFaceClient queries exactly as given, whatever the include
 * flag says, so no navigation data is eagerly loaded.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.AccessControl.AccessControlClients;

public static class AccessControlFaceClientEfCoreQueryableExtensions
{
    public static IQueryable<AccessControlFaceClient> IncludeDetails(this IQueryable<AccessControlFaceClient> queryable, bool include = true)
    {
        return queryable;
    }
}
