/*
 * Registers the access-control DbContext with ABP and binds each of its eight entities to a custom
 * repository class. The DependsOn attribute has the domain and base EF Core modules configured
 * before this one.
 */
using Volo.Abp.Modularity;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.AccessControl.Records;
using Zalvotia.Ics.AccessControl.AccessControlAreas;
using Zalvotia.Ics.AccessControl.AccessControlClients;

namespace Zalvotia.Ics.AccessControl.EntityFrameworkCore;

/// <summary>
/// ABP configures the listed modules before this one, so the domain types and EF Core services
/// exist when the context is registered.
/// </summary>
[DependsOn(
    typeof(AccessControlDomainModule),
    typeof(AbpEntityFrameworkCoreModule)
    )]
public class AccessControlEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // AddAbpDbContext registers the context, and each AddRepository call makes injected
        // repositories for that entity resolve to the custom class given, not to ABP's generic
        // one.
        context.Services.AddAbpDbContext<AccessControlDbContext>(options =>
        {
            options.AddRepository<AccessRecord, AccessRecordRepository>();
            options.AddRepository<AccessControlArea, AccessControlAreaRepository>();
            options.AddRepository<AccessControlClient, AccessControlClientRepository>();
            options.AddRepository<AccessCurrentRecord, AccessCurrentRecordRepository>();
            options.AddRepository<AccessControlAreaEmployee, AccessControlAreaEmployeeRepository>();
            options.AddRepository<AccessControlFaceClient, AccessControlFaceClientRepository>();
            options.AddRepository<AccessPersonRecord, AccessPersonRecordRepository>();
            options.AddRepository<AccessRecordDayCount, AccessRecordDayCountRepository>();
        });
    }
}
