/*
 * Runs the access-control module against an in-memory SQLite database. AddApplication wires the
 * module graph, and the DbContext is pointed at one open connection before its schema is created.
 * Door and face devices of two tenants are then inserted, looked up by code and by area, and two
 * code checks are printed.
 */
using System;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;
using Zalvotia.Ics.AccessControl.AccessControlClients;
using Zalvotia.Ics.AccessControl.EntityFrameworkCore;

using var connection = new SqliteConnection("Data Source=:memory:");
// The in-memory database exists only while this connection stays open.
connection.Open();
var services = new ServiceCollection();
services.AddApplication<AccessControlExampleModule>();
services.ConfigureDbContext<AccessControlDbContext>(options => options.UseSqlite(connection));
using var scope = services.BuildServiceProvider().CreateScope();
scope.ServiceProvider.GetRequiredService<AccessControlDbContext>().Database.EnsureCreated();

var doors = scope.ServiceProvider.GetRequiredService<IAccessControlClientRepository>();
var faces = scope.ServiceProvider.GetRequiredService<IAccessControlFaceClientRepository>();
Guid tenant1 = Guid.NewGuid(), tenant2 = Guid.NewGuid(), gate = Guid.NewGuid();
await doors.InsertAsync(new AccessControlClient { Code = "DOOR-1", AreaId = gate, TenantId = tenant1 });
await doors.InsertAsync(new AccessControlClient { Code = "DOOR-2", AreaId = gate, TenantId = tenant2 });
await faces.InsertAsync(new AccessControlFaceClient { Code = "FACE-1", AreaId = gate, TenantId = tenant2 });

var door = await doors.GetAsync("DOOR-2");
Console.WriteLine($"DOOR-2 belongs to tenant {door.TenantId}, area {door.AreaId}");
Console.WriteLine($"Door devices of area {gate}: {string.Join(", ", (await doors.GetListByAreaIdAsync(gate)).Select(x => x.Code))}");
// Guid.Empty excludes no device, so this asks whether any device holds the code: True for FACE-1,
// though it belongs to tenant2, and False for FACE-2.
Console.WriteLine($"FACE-1 already taken: {await faces.CheckCodeAsync(Guid.Empty, "FACE-1")}");
Console.WriteLine($"FACE-2 already taken: {await faces.CheckCodeAsync(Guid.Empty, "FACE-2")}");

[DependsOn(typeof(AccessControlEntityFrameworkCoreModule))]
public class AccessControlExampleModule : AbpModule
{
}
