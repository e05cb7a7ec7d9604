// Stand-in for the ABP Framework (Volo.Abp), written from this module's callers: not the real package.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Data;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.EntityFrameworkCore
{
    public interface IEfCoreDbContext
    {
        DbSet<TEntity> Set<TEntity>() where TEntity : class;

        Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
    }

    public abstract class AbpDbContext<TDbContext> : DbContext, IEfCoreDbContext
        where TDbContext : DbContext
    {
        private readonly ICurrentTenant _currentTenant;

        private readonly IDataFilter _dataFilter;

        protected AbpDbContext(DbContextOptions<TDbContext> options)
            : base(options)
        {
            // Services come from the options' application provider here, while ABP's AbpDbContext
            // resolves them through its LazyServiceProvider property; with no provider both stay
            // null and the tenant filter hides nothing.
            var serviceProvider = options.FindExtension<CoreOptionsExtension>()?.ApplicationServiceProvider;
            _currentTenant = serviceProvider?.GetService<ICurrentTenant>();
            _dataFilter = serviceProvider?.GetService<IDataFilter>();
        }

        // Read by the query filters each time a query runs.
        protected Guid? CurrentTenantId => _currentTenant?.Id;

        protected bool IsMultiTenantFilterEnabled => _dataFilter?.IsEnabled<IMultiTenant>() == true;

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            var method = typeof(AbpDbContext<TDbContext>).GetMethod(nameof(ConfigureMultiTenantFilter), BindingFlags.NonPublic | BindingFlags.Instance);
            // Only the IMultiTenant filter is set up here; ABP's AbpDbContext also adds a
            // soft-delete filter for ISoftDelete entities.
            foreach (var entityType in modelBuilder.Model.GetEntityTypes().Where(x => typeof(IMultiTenant).IsAssignableFrom(x.ClrType)).ToList())
            {
                method.MakeGenericMethod(entityType.ClrType).Invoke(this, new object[] { modelBuilder });
            }
        }

        // Hides the rows of other tenants than the current one while the IMultiTenant filter is enabled.
        private void ConfigureMultiTenantFilter<TEntity>(ModelBuilder modelBuilder)
            where TEntity : class, IMultiTenant
        {
            modelBuilder.Entity<TEntity>().HasQueryFilter(e => !IsMultiTenantFilterEnabled || e.TenantId == CurrentTenantId);
        }
    }

    public interface IDbContextProvider<TDbContext>
        where TDbContext : IEfCoreDbContext
    {
        Task<TDbContext> GetDbContextAsync();
    }

    public class DbContextProvider<TDbContext> : IDbContextProvider<TDbContext>
        where TDbContext : IEfCoreDbContext
    {
        private readonly IServiceProvider _serviceProvider;

        public DbContextProvider(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public Task<TDbContext> GetDbContextAsync()
        {
            // Returns the scope's DbContext with no unit of work, whereas ABP's provider takes it
            // from the active unit of work and throws when there is none.
            return Task.FromResult(_serviceProvider.GetRequiredService<TDbContext>());
        }
    }

    public class AbpEntityFrameworkCoreModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddSingleton<IDataFilter, DataFilter>();
            context.Services.AddSingleton<ICurrentTenant, CurrentTenant>();
            context.Services.AddTransient(typeof(IDbContextProvider<>), typeof(DbContextProvider<>));
        }
    }

    public class AbpDbContextRegistrationOptions
    {
        private readonly IServiceCollection _services;

        public AbpDbContextRegistrationOptions(IServiceCollection services)
        {
            _services = services;
        }

        public void AddRepository<TEntity, TRepository>()
            where TEntity : class
            where TRepository : RepositoryBase
        {
            foreach (var serviceType in typeof(TRepository).GetInterfaces())
            {
                _services.AddTransient(serviceType, serviceProvider =>
                {
                    var repository = ActivatorUtilities.CreateInstance<TRepository>(serviceProvider);
                    repository.DataFilter = serviceProvider.GetRequiredService<IDataFilter>();
                    return repository;
                });
            }
        }
    }

    public static class AbpEfCoreServiceCollectionExtensions
    {
        // The host picks the database with EF Core's ConfigureDbContext<TDbContext>.
        public static void AddAbpDbContext<TDbContext>(this IServiceCollection services, Action<AbpDbContextRegistrationOptions> optionsBuilder)
            where TDbContext : DbContext, IEfCoreDbContext
        {
            services.AddDbContext<TDbContext>();
            foreach (var serviceType in typeof(TDbContext).GetInterfaces().Where(x => typeof(IEfCoreDbContext).IsAssignableFrom(x)))
            {
                services.AddScoped(serviceType, serviceProvider => serviceProvider.GetRequiredService<TDbContext>());
            }

            optionsBuilder(new AbpDbContextRegistrationOptions(services));
        }
    }
}
