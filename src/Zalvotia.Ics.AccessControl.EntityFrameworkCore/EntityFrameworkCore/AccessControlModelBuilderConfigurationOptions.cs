/*
 * Carries the table prefix and schema used by ConfigureAccessControl; by default the prefix is
 * empty and the schema is null.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Zalvotia.Ics.AccessControl.EntityFrameworkCore;

public class AccessControlModelBuilderConfigurationOptions : AbpModelBuilderConfigurationOptions
{
    public AccessControlModelBuilderConfigurationOptions(
        string tablePrefix = "",
        string schema = null)
        : base(
            tablePrefix,
            schema)
    {
    }
}
