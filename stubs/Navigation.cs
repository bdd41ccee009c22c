// Stands in for Volo.Abp.UI.Navigation, which isn't served here. IsGrantedAsync stands in for the
// host's sign-in and permission store: a name is granted when the comma-separated Permissions
// setting of IConfiguration holds it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.UI.Navigation;

public interface IMenuContributor
{
    Task ConfigureMenuAsync(MenuConfigurationContext context);
}

public static class StandardMenus
{
    public const string Main = "Main";
}

public class ApplicationMenuItem(string name, string displayName, string? url = null, int order = 1000)
{
    public string Name { get; } = name;

    public string DisplayName { get; } = displayName;

    public string? Url { get; } = url;

    public int Order { get; } = order;

    public List<ApplicationMenuItem> Items { get; } = [];

    public void AddItem(ApplicationMenuItem item) => Items.Add(item);
}

public class ApplicationMenu(string name)
{
    public string Name { get; } = name;

    public List<ApplicationMenuItem> Items { get; } = [];

    public void AddItem(ApplicationMenuItem item) => Items.Add(item);
}

public class MenuConfigurationContext(ApplicationMenu menu, IServiceProvider serviceProvider)
{
    public ApplicationMenu Menu { get; } = menu;

    public IStringLocalizer GetLocalizer<T>()
    {
        return serviceProvider.GetRequiredService<IStringLocalizerFactory>().Create(typeof(T));
    }

    public Task<bool> IsGrantedAsync(string name)
    {
        var permissions = serviceProvider.GetRequiredService<IConfiguration>()["Permissions"] ?? "";
        return Task.FromResult(permissions.Split(',').Contains(name));
    }
}

public class AbpNavigationOptions
{
    public List<IMenuContributor> MenuContributors { get; } = [];
}

public class MenuManager(IOptions<AbpNavigationOptions> options, IServiceProvider serviceProvider) : ITransientDependency
{
    /// <summary>
    /// Items come back in the order the contributors added them, because this stub neither sorts
    /// items by Order nor drops empty groups as ABP's MenuManager does.
    /// </summary>
    public async Task<ApplicationMenu> GetAsync(string name)
    {
        var menu = new ApplicationMenu(name);
        var context = new MenuConfigurationContext(menu, serviceProvider);
        foreach (var contributor in options.Value.MenuContributors)
        {
            await contributor.ConfigureMenuAsync(context);
        }

        return menu;
    }
}
