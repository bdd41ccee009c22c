/*
 * Starts the web app module through the ABP application factory with a comma-separated permission
 * list, then checks what that start produced. The menu tests ask MenuManager for a menu and
 * compare the group and its entries with the granted names. The last test checks that startup
 * registered the module's assembly as one application part, a keyed mapper holding the module's
 * profile, and a data annotation localizer that yields the module's texts.
 */
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using AutoMapper.Internal;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.DataAnnotations;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp;
using Volo.Abp.UI.Navigation;
using Xunit;
using Zalvotia.Ics.MaterialManagement.Web;

namespace Zalvotia.Ics.MaterialManagement.Tests;

public class MaterialManagementWebAppModuleTests
{
    private static async Task<IAbpApplicationWithInternalServiceProvider> StartAsync(string permissions)
    {
        var application = await AbpApplicationFactory.CreateAsync<MaterialManagementWebAppModule>(options =>
        {
            // The command-line argument becomes the Permissions configuration key, which the
            // navigation stub's IsGrantedAsync splits on commas to decide grants.
            options.Configuration.CommandLineArgs = ["--Permissions=" + permissions];
        });
        // Initialization runs each module's OnApplicationInitialization, so the AutoMapper stub
        // builds the IMapper here and a failing validated profile makes this call throw.
        await application.InitializeAsync();
        return application;
    }

    [Fact]
    public async Task Main_menu_holds_the_group_with_the_granted_entries_in_the_contributors_order()
    {
        using var application = await StartAsync("MaterialManagement.MaterialQuery,MaterialManagement.MaterialRecord");

        var menu = await application.ServiceProvider.GetRequiredService<MenuManager>().GetAsync(StandardMenus.Main);

        var group = Assert.Single(menu.Items);
        Assert.Equal(("MaterialManagement", "Material management"), (group.Name, group.DisplayName));
        // The permission string lists Query before Record, but Record is expected first, so the
        // entry order comes from the contributor and not from the permission list.
        Assert.Equal(
            [
                ("MaterialManagement.MaterialRecord", "Material records", "/MaterialManagement/Records/MaterialRecord"),
                ("MaterialManagement.MaterialQuery", "Material query", "/MaterialManagement/Records/MaterialQuery")
            ],
            group.Items.Select(item => (item.Name, item.DisplayName, item.Url)));
    }

    [Theory]
    [InlineData("", StandardMenus.Main)]
    [InlineData("MaterialManagement.MaterialRecord", "Other")]
    public async Task Menu_stays_empty_without_grants_or_when_it_is_not_the_main_menu(string permissions, string menuName)
    {
        using var application = await StartAsync(permissions);

        var menu = await application.ServiceProvider.GetRequiredService<MenuManager>().GetAsync(menuName);

        Assert.Empty(menu.Items);
    }

    [Fact]
    public async Task Start_registers_the_application_part_once_the_maps_and_the_data_annotation_texts()
    {
        using var application = await StartAsync("");
        var services = application.ServiceProvider;
        var assembly = typeof(MaterialManagementWebAppModule).Assembly;

        // Single with a predicate fails on a duplicate part, so this catches a second registration
        // of the same assembly.
        Assert.Single(services.GetRequiredService<ApplicationPartManager>().ApplicationParts.OfType<AssemblyPart>(), part => part.Assembly == assembly);
        var mapper = services.GetRequiredKeyedService<IMapper>(typeof(MaterialManagementWebAppModule));
        Assert.Contains(mapper.ConfigurationProvider.Internal().Profiles, profile => profile.Name == typeof(MaterialManagementWebAppAutoMapperProfile).FullName);
        var localization = services.GetRequiredService<IOptions<MvcDataAnnotationsLocalizationOptions>>().Value;
        // The provider looks up the type's assembly among the registered assembly resources, and
        // the stub falls back to the type itself when that assembly is not registered.
        var localizer = localization.DataAnnotationLocalizerProvider(typeof(MaterialManagementWebAppModule), services.GetRequiredService<IStringLocalizerFactory>());
        Assert.Equal("Material management", localizer["Menu:MaterialManagement"]);
    }
}
