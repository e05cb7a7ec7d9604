// Stand-in for the ABP Framework (Volo.Abp), written from this module's callers: not the real package.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;

namespace Volo.Abp.Modularity
{
    public abstract class AbpModule
    {
        public virtual void ConfigureServices(ServiceConfigurationContext context)
        {
        }
    }

    public class ServiceConfigurationContext
    {
        public ServiceConfigurationContext(IServiceCollection services)
        {
            Services = services;
        }

        public IServiceCollection Services { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DependsOnAttribute : Attribute
    {
        public DependsOnAttribute(params Type[] dependedTypes)
        {
            DependedTypes = dependedTypes;
        }

        public Type[] DependedTypes { get; }
    }

    public static class AbpApplicationServiceCollectionExtensions
    {
        // Runs ConfigureServices of every module in the [DependsOn] graph once, dependencies first.
        public static void AddApplication<TStartupModule>(this IServiceCollection services)
            where TStartupModule : AbpModule
        {
            // AddApplication returns nothing and runs no initialization here, whereas ABP's
            // returns an application object whose Initialize must be called once the provider is
            // built.
            var configured = new HashSet<Type>();
            Configure(typeof(TStartupModule));

            void Configure(Type moduleType)
            {
                if (!configured.Add(moduleType))
                {
                    return;
                }

                foreach (var dependsOn in moduleType.GetCustomAttributes<DependsOnAttribute>())
                {
                    foreach (var dependedType in dependsOn.DependedTypes)
                    {
                        Configure(dependedType);
                    }
                }

                ((AbpModule)Activator.CreateInstance(moduleType)).ConfigureServices(new ServiceConfigurationContext(services));
            }
        }
    }
}
