/*
 * Maps each access-control entity to a table whose name is the configured prefix plus a fixed
 * name, in the configured schema. Defaults come from AccessControlDbProperties, and the optional
 * callback can change them before any entity is mapped. AccessRecord is the only entity that gets
 * explicit properties and indexes; the others get just their table and ABP's conventional mapping.
 */
using System;
using Zalvotia.Ics.AccessControl.AccessControlAreas;
using Zalvotia.Ics.AccessControl.AccessControlClients;
using Zalvotia.Ics.AccessControl.Records;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Zalvotia.Ics.AccessControl.EntityFrameworkCore;

public static class AccessControlDbContextModelCreatingExtensions
{
    public static void ConfigureAccessControl(
        this ModelBuilder builder,
        Action<AccessControlModelBuilderConfigurationOptions> optionsAction = null)
    {
        // A null builder throws ArgumentNullException before any mapping is done.
        Check.NotNull(builder, nameof(builder));

        var options = new AccessControlModelBuilderConfigurationOptions(
            AccessControlDbProperties.DbTablePrefix,
            AccessControlDbProperties.DbSchema
            );


        // The callback runs after the defaults are set and before any ToTable call, so a prefix or
        // schema it sets applies to every table.
        optionsAction?.Invoke(options);

        builder.Entity<AccessRecord>(b =>
        {
            // With prefix "X", this table becomes "XAccessRecords"; with an empty prefix it is
            // just "AccessRecords".
            b.ToTable(options.TablePrefix + "AccessRecords", options.Schema);
            // ConfigureByConvention maps ABP's base-class members, such as auditing and tenant
            // fields, so it belongs before the entity-specific settings.
            b.ConfigureByConvention();






            // These calls name the four properties explicitly but change nothing in their default
            // EF Core mapping.
            b.Property(x => x.ClientTime);
            b.Property(x => x.ClientId);
            b.Property(x => x.ClientNo);
            b.Property(x => x.BrushNo);


            // Each HasIndex makes a separate single-column index, eleven in all; a query that
            // filters on several of these columns gets no composite index from this mapping.
            b.HasIndex(x => x.TenantId);
            b.HasIndex(x => x.ClientId);
            b.HasIndex(x => x.ClientNo);
            b.HasIndex(x => x.BrushType);
            b.HasIndex(x => x.BrushNo);
            b.HasIndex(x => x.ClientTime);
            b.HasIndex(x => x.Direction);
            b.HasIndex(x => x.AreaId);
            b.HasIndex(x => x.VehicleId);
            b.HasIndex(x => x.DepartmentId);
            b.HasIndex(x => x.TypeId);
        });

        // The remaining seven entities get only a prefixed table name and conventional mapping,
        // with no extra indexes.
        builder.Entity<AccessControlArea>(b =>
        {
            b.ToTable(options.TablePrefix + "AccessControlAreas", options.Schema);
            b.ConfigureByConvention();
        });
        builder.Entity<AccessControlClient>(b =>
        {
            b.ToTable(options.TablePrefix + "AccessControlClients", options.Schema);
            b.ConfigureByConvention();
        });
        builder.Entity<AccessCurrentRecord>(b =>
        {
            b.ToTable(options.TablePrefix + "AccessCurrentRecords", options.Schema);
            b.ConfigureByConvention();
        });
        builder.Entity<AccessControlAreaEmployee>(b =>
        {
            b.ToTable(options.TablePrefix + "AccessControlAreaEmployees", options.Schema);
            b.ConfigureByConvention();
        });
        builder.Entity<AccessControlFaceClient>(b =>
        {
            b.ToTable(options.TablePrefix + "AccessControlFaceClients", options.Schema);
            b.ConfigureByConvention();
        });
        builder.Entity<AccessPersonRecord>(b =>
        {
            b.ToTable(options.TablePrefix + "AccessPersonRecords", options.Schema);
            b.ConfigureByConvention();
        });
        builder.Entity<AccessRecordDayCount>(b =>
        {
            b.ToTable(options.TablePrefix + "AccessRecordDayCounts", options.Schema);
            b.ConfigureByConvention();
        });
    }
}
