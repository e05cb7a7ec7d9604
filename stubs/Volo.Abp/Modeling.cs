// Stand-in for the ABP Framework (Volo.Abp), written from this module's callers: not the real package.
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Volo.Abp.EntityFrameworkCore.Modeling
{
    public class AbpModelBuilderConfigurationOptions
    {
        /// <summary>
        /// A null tablePrefix is kept here; ABP's constructor throws.
        /// </summary>
        public AbpModelBuilderConfigurationOptions(string tablePrefix, string schema)
        {
            TablePrefix = tablePrefix;
            Schema = schema;
        }

        public string TablePrefix { get; set; }

        public string Schema { get; set; }
    }

    public static class AbpEntityTypeBuilderExtensions
    {
        // This module's entities carry no framework properties beyond their key and TenantId,
        // which EF Core maps by its own conventions: there is nothing more to configure.
        public static void ConfigureByConvention(this EntityTypeBuilder builder)
        {
        }
    }
}
