/*
 * Declares the database context contract for the access-control module, listing each entity set
 * that repositories such as the area and employee-link ones query through.
 */
using Zalvotia.Ics.AccessControl.AccessControlAreas;
using Zalvotia.Ics.AccessControl.AccessControlClients;
using Zalvotia.Ics.AccessControl.Records;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.AccessControl.EntityFrameworkCore
{
    /// <summary>
    /// Contexts that implement this interface get their connection from the connection string
    /// registered under the name "AccessControl".
    /// </summary>
    [ConnectionStringName("AccessControl")]
    public interface IAccessControlDbContext : IEfCoreDbContext
    {
        /// <summary>
        /// Each DbSet exposes one entity type for querying and saving through the context.
        /// </summary>
        DbSet<AccessRecord> AccessRecords { get; set; }
        DbSet<AccessControlArea> AccessControlAreas { get; set; }
        DbSet<AccessControlClient> AccessControlClients { get; set; }
        DbSet<AccessCurrentRecord> AccessCurrentRecords { get; set; }
        DbSet<AccessControlAreaEmployee> AccessControlAreaEmployees { get; set; }
        DbSet<AccessControlFaceClient> AccessControlFaceClients { get; set; }
        DbSet<AccessPersonRecord> AccessPersonRecords { get; set; }
        DbSet<AccessRecordDayCount> AccessRecordDayCounts { get; set; }
       
    }
}
