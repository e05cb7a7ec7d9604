/*
 * EF Core context for the access-control module, with a DbSet for each of its eight entity types.
 * OnModelCreating runs ABP's base setup first and then maps tables and indexes through
 * ConfigureAccessControl.
 */
using Zalvotia.Ics.AccessControl.AccessControlAreas;
using Zalvotia.Ics.AccessControl.AccessControlClients;
using Zalvotia.Ics.AccessControl.Records;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.AccessControl.EntityFrameworkCore;

/// <summary>
/// ABP picks the connection string named "AccessControl" and falls back to the default connection
/// string if that name is not configured.
/// </summary>
[ConnectionStringName("AccessControl")]
public class AccessControlDbContext : AbpDbContext<AccessControlDbContext>, IAccessControlDbContext
{
    public DbSet<AccessRecord> AccessRecords { get; set; }
    public DbSet<AccessControlArea> AccessControlAreas { get; set; }
    public DbSet<AccessControlClient> AccessControlClients { get; set; }
    public DbSet<AccessCurrentRecord> AccessCurrentRecords { get; set; }
    public DbSet<AccessControlAreaEmployee> AccessControlAreaEmployees { get; set; }
    public DbSet<AccessControlFaceClient> AccessControlFaceClients { get; set; }
    public DbSet<AccessPersonRecord> AccessPersonRecords { get; set; }
    public DbSet<AccessRecordDayCount> AccessRecordDayCounts { get; set; }

    public AccessControlDbContext(DbContextOptions<AccessControlDbContext> options)
        : base(options)
    {

    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // Base setup must come first so that ABP's conventions and global filters are in place
        // before the module's mappings are added.
        base.OnModelCreating(builder);

        builder.ConfigureAccessControl();
    }
}
