/*
 * Declares a module with no setup of its own, whose DependsOn makes the MVC and AutoMapper modules
 * load first.
 */
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.MaterialManagement.Web;

[DependsOn(
    typeof(AbpAspNetCoreMvcModule),
    typeof(AbpAutoMapperModule)
    )]
public class MaterialManagementWebSharedModule : AbpModule
{
}
