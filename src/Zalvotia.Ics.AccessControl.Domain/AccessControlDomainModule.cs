/*
 * An ABP module that overrides nothing, so it registers no services.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.AccessControl;

public class AccessControlDomainModule : AbpModule
{
}
