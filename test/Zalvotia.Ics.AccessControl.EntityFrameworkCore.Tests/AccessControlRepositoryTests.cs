/*
 * Runs the repositories against a fresh in-memory SQLite database for each fact, because xUnit
 * builds a new instance for each one. The constructor wires the module graph to one open
 * connection and creates the schema. The facts then check lookups, tenant filtering, and table and
 * index names.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;
using Xunit;
using Zalvotia.Ics.AccessControl.AccessControlAreas;
using Zalvotia.Ics.AccessControl.AccessControlClients;
using Zalvotia.Ics.AccessControl.Records;

namespace Zalvotia.Ics.AccessControl.EntityFrameworkCore;

[DependsOn(typeof(AccessControlEntityFrameworkCoreModule))]
public class AccessControlTestModule : AbpModule
{
}

public class AccessControlRepositoryTests : IDisposable
{
    private static readonly Guid TenantA = Guid.NewGuid();
    private static readonly Guid TenantB = Guid.NewGuid();
    private static readonly Guid Area1 = Guid.NewGuid();
    private static readonly Guid Area2 = Guid.NewGuid();

    /// <summary>
    /// Kept open for the whole test, because an in-memory SQLite database vanishes when its last
    /// connection closes.
    /// </summary>
    private readonly SqliteConnection _connection = new SqliteConnection("Data Source=:memory:");
    private readonly IServiceScope _scope;

    public AccessControlRepositoryTests()
    {
        _connection.Open();
        var services = new ServiceCollection();
        services.AddApplication<AccessControlTestModule>();
        // All DbContexts here share that connection, so every repository sees the schema that
        // EnsureCreated makes.
        services.ConfigureDbContext<AccessControlDbContext>(options => options.UseSqlite(_connection));
        _scope = services.BuildServiceProvider().CreateScope();
        Get<AccessControlDbContext>().Database.EnsureCreated();
    }

    public void Dispose()
    {
        _scope.Dispose();
        _connection.Dispose();
    }

    /// <summary>
    /// Resolves from the one test scope, so the scoped DbContext is shared by every call within a
    /// test.
    /// </summary>
    private T Get<T>()
    {
        return _scope.ServiceProvider.GetRequiredService<T>();
    }

    [Fact]
    public async Task Door_devices_are_found_by_number_and_area_across_tenants()
    {
        var repository = Get<IAccessControlClientRepository>();
        await repository.InsertAsync(new AccessControlClient { Code = "D1", AreaId = Area1, TenantId = TenantA });
        await repository.InsertAsync(new AccessControlClient { Code = "D2", AreaId = Area1, TenantId = TenantB });
        await repository.InsertAsync(new AccessControlClient { Code = "D3", AreaId = Area2, TenantId = TenantB });

        // With no current tenant the DbContext filter would show only rows with a null TenantId,
        // so finding TenantB's D2 shows that these lookups read past that filter.
        Assert.Equal(TenantB, (await repository.GetAsync("D2")).TenantId);
        Assert.Null(await repository.GetAsync("D9"));
        // Order is not relied on, hence the sort; D3 is left out because it sits in Area2.
        Assert.Equal(new[] { "D1", "D2" }, (await repository.GetListByAreaIdAsync(Area1)).Select(x => x.Code).OrderBy(x => x));
    }

    [Fact]
    public async Task Face_devices_are_found_by_code_checked_for_taken_codes_and_listed_for_the_current_tenant()
    {
        var repository = Get<IAccessControlFaceClientRepository>();
        var hostDevice = await repository.InsertAsync(new AccessControlFaceClient { Code = "F1", AreaId = Area1 });
        var tenantDevice = await repository.InsertAsync(new AccessControlFaceClient { Code = "F2", AreaId = Area1, TenantId = TenantA });
        await repository.InsertAsync(new AccessControlFaceClient { Code = "F3", AreaId = Area2, TenantId = TenantA });

        Assert.Equal(tenantDevice.Id, (await repository.GetAsync("F2")).Id);
        // True when a device other than the given id holds the code: hostDevice or Guid.Empty find
        // tenantDevice's F2, while tenantDevice itself or the unused F9 give false.
        Assert.True(await repository.CheckCodeAsync(hostDevice.Id, "F2"));
        Assert.True(await repository.CheckCodeAsync(Guid.Empty, "F2"));
        Assert.False(await repository.CheckCodeAsync(tenantDevice.Id, "F2"));
        Assert.False(await repository.CheckCodeAsync(Guid.Empty, "F9"));

        // The area list follows the tenant filter: the host sees only F1, because F2 is TenantA's
        // and F3 is in Area2.
        Assert.Equal("F1", Assert.Single(await repository.GetListByAreaIdAsync(Area1)).Code);
        // Change sets the current tenant until the using ends, leaving only TenantA's F2 in Area1.
        using (Get<ICurrentTenant>().Change(TenantA))
        {
            Assert.Equal("F2", Assert.Single(await repository.GetListByAreaIdAsync(Area1)).Code);
        }
    }

    [Fact]
    public async Task Area_employees_are_listed_by_area()
    {
        var repository = Get<IAccessControlAreaEmployeeRepository>();
        var employee = await repository.InsertAsync(new AccessControlAreaEmployee { AreaId = Area1 });
        await repository.InsertAsync(new AccessControlAreaEmployee { AreaId = Area2 });

        // The Area2 employee is left out by its AreaId.
        Assert.Equal(employee.Id, Assert.Single(await repository.GetAllListAsync(Area1)).Id);
    }

    [Fact]
    public async Task Current_records_of_every_tenant_are_listed()
    {
        var repository = Get<IAccessCurrentRecordRepository>();
        await repository.InsertAsync(new AccessCurrentRecord());
        await repository.InsertAsync(new AccessCurrentRecord { TenantId = TenantA });

        // The DbSet applies the tenant filter with a null current tenant, so only the host row
        // shows; the repository lists both rows.
        Assert.Single(Get<AccessControlDbContext>().AccessCurrentRecords);
        Assert.Equal(2, (await repository.GetListAsync()).Count);
    }

    [Fact]
    public async Task Records_areas_person_records_and_day_counts_are_stored_and_listed()
    {
        await AssertStoredAndListedAsync(Get<IAccessRecordRepository>(), new AccessRecord { ClientNo = "C1", ClientTime = DateTime.Now });
        await AssertStoredAndListedAsync(Get<IAccessControlAreaRepository>(), new AccessControlArea());
        await AssertStoredAndListedAsync(Get<IAccessPersonRecordRepository>(), new AccessPersonRecord());
        await AssertStoredAndListedAsync(Get<IAccessRecordDayCountRepository>(), new AccessRecordDayCount());
    }

    /// <summary>
    /// Assert.Single also needs this to be the only row of TEntity, which the fresh per-test
    /// database gives.
    /// </summary>
    private static async Task AssertStoredAndListedAsync<TEntity>(IRepository<TEntity, Guid> repository, TEntity entity)
        where TEntity : Entity<Guid>
    {
        await repository.InsertAsync(entity);
        Assert.Equal(entity.Id, Assert.Single(await repository.GetListAsync()).Id);
    }

    [Fact]
    public void Schema_names_the_tables_from_the_prefix_and_indexes_the_access_records()
    {
        var database = Get<AccessControlDbContext>().Database;
        var prefix = AccessControlDbProperties.DbTablePrefix;
        // With the default prefix, AccessRecords becomes the table AccessControlAccessRecords.
        var tables = new[] { "AccessRecords", "AccessControlAreas", "AccessControlClients", "AccessCurrentRecords", "AccessControlAreaEmployees", "AccessControlFaceClients", "AccessPersonRecords", "AccessRecordDayCounts" };
        // EF Core names an index IX_{table}_{column}, which gives
        // IX_AccessControlAccessRecords_TenantId here.
        var indexes = new[] { "TenantId", "ClientId", "ClientNo", "BrushType", "BrushNo", "ClientTime", "Direction", "AreaId", "VehicleId", "DepartmentId", "TypeId" };

        // SqlQueryRaw<string> reads one column named Value, hence the alias; both sides are sorted
        // before comparing.
        Assert.Equal(
            tables.Select(x => prefix + x).OrderBy(x => x),
            database.SqlQueryRaw<string>("SELECT name AS Value FROM sqlite_master WHERE type = 'table'").ToList().OrderBy(x => x));
        // LIKE 'IX%' drops SQLite's automatic indexes; {0} goes in as a parameter.
        Assert.Equal(
            indexes.Select(x => "IX_" + prefix + "AccessRecords_" + x).OrderBy(x => x),
            database.SqlQueryRaw<string>("SELECT name AS Value FROM sqlite_master WHERE name LIKE 'IX%' AND tbl_name = {0}", prefix + "AccessRecords").ToList().OrderBy(x => x));
    }
}
