// Example host: does the part of the host web application that loads MaterialManagementWebAppModule,
// and answers / with the main menu, as the host's layout would show it.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.UI.Navigation;
using Zalvotia.Ics.MaterialManagement.Web;

var builder = WebApplication.CreateBuilder(args);
await builder.Services.AddApplicationAsync<MaterialManagementWebAppModule>();
var app = builder.Build();
await app.Services.GetRequiredService<IAbpApplicationWithExternalServiceProvider>().InitializeAsync(app.Services);
app.UseStaticFiles();
app.MapRazorPages();
app.MapGet("/", async (MenuManager menuManager) =>
    Results.Content(Render((await menuManager.GetAsync(StandardMenus.Main)).Items), "text/html"));
app.Run();

static string Render(List<ApplicationMenuItem> items)
{
    return "<ul>" + string.Concat(items.Select(item =>
    {
        var text = WebUtility.HtmlEncode(item.DisplayName);
        var entry = item.Url == null ? text : $"<a href=\"{WebUtility.HtmlEncode(item.Url)}\">{text}</a>";
        return $"<li>{entry}{(item.Items.Count > 0 ? Render(item.Items) : "")}</li>";
    })) + "</ul>";
}
