/*
 * Plugs the material management web app into the ABP module system: localization and MVC parts are
 * set up in the pre-configure phase, then menu, embedded files and object mapping.
 */
using Microsoft.AspNetCore.Mvc.Razor;
using Volo.Abp.Modularity;
using Zalvotia.Ics.MaterialManagement.Web.Menus;
using Microsoft.Extensions.DependencyInjection;
using Zalvotia.Ics.MaterialManagement.Localization;
using Volo.Abp.AspNetCore.Mvc.Localization;
using Volo.Abp.UI.Navigation;
using Volo.Abp.VirtualFileSystem;
using Zalvotia.Abp.AspNetCore.Mvc.UI.Theme.WebApp;
using Volo.Abp.AutoMapper;
namespace Zalvotia.Ics.MaterialManagement.Web;

/// <summary>
/// The listed modules are configured before this one, so their services and options already exist
/// here.
/// </summary>
[DependsOn(
    typeof(MaterialManagementWebSharedModule)
    )]
[DependsOn(
    typeof(ZalvotiaAbpAspNetCoreMvcUiThemeWebAppModule)
)]
public class MaterialManagementWebAppModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        // Ties data annotation texts in this assembly to MaterialManagementResource, so validation
        // and display messages get localized.
        PreConfigure<AbpMvcDataAnnotationsLocalizationOptions>(options =>
        {
            options.AddAssemblyResource(
                typeof(MaterialManagementResource),
                typeof(MaterialManagementWebAppModule).Assembly
            );
        });

        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            // Registers the assembly as an MVC application part so its pages are discovered,
            // without adding it twice.
            mvcBuilder.AddApplicationPartIfNotExists(typeof(MaterialManagementWebAppModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpNavigationOptions>(options =>
        {
            options.MenuContributors.Add(new MaterialManagementWebAppMenuContributor());
        });

        Configure<AbpVirtualFileSystemOptions>(options =>
        {
            // Exposes files embedded in this assembly through the virtual file system.
            options.FileSets.AddEmbedded<MaterialManagementWebAppModule>();
        });
        
        context.Services.AddAutoMapperObjectMapper<MaterialManagementWebAppModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // Picks up AutoMapper profiles from this assembly; validate: true checks the mapping
            // configuration at startup, so a bad mapping fails early.
            options.AddMaps<MaterialManagementWebAppModule>(validate: true);
        });
    }
}
