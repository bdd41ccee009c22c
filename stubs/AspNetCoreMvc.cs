// Stands in for Volo.Abp.AspNetCore.Mvc, which isn't served here: builds MVC with the
// pre-configured data annotation texts and builder actions, and serves the virtual file
// system's file sets as static files.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Options;
using Volo.Abp.AspNetCore.Mvc.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.VirtualFileSystem;

namespace Volo.Abp.AspNetCore.Mvc
{
    /// <summary>
    /// This stub only sets up MVC, data annotation localization and static files, while ABP's real
    /// MVC module also registers much more, such as conventional controllers.
    /// </summary>
    public class AbpAspNetCoreMvcModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            var localizationOptions = context.Services.ExecutePreConfiguredActions<AbpMvcDataAnnotationsLocalizationOptions>();
            var mvcBuilder = context.Services.AddMvc().AddDataAnnotationsLocalization(options =>
            {
                options.DataAnnotationLocalizerProvider = (type, factory) =>
                    factory.Create(localizationOptions.AssemblyResources.GetValueOrDefault(type.Assembly, type));
            });
            context.Services.ExecutePreConfiguredActions(mvcBuilder);

            context.Services.AddOptions<StaticFileOptions>()
                .Configure<IWebHostEnvironment, IOptions<AbpVirtualFileSystemOptions>>((options, environment, fileSystem) =>
                {
                    options.FileProvider = new CompositeFileProvider(fileSystem.Value.FileSets.Prepend(environment.WebRootFileProvider));
                });
        }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.Localization
{
    public class AbpMvcDataAnnotationsLocalizationOptions
    {
        public Dictionary<Assembly, Type> AssemblyResources { get; } = [];

        public void AddAssemblyResource(Type resourceType, params Assembly[] assemblies)
        {
            foreach (var assembly in assemblies)
            {
                AssemblyResources[assembly] = resourceType;
            }
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpMvcBuilderExtensions
    {
        public static IMvcBuilder AddApplicationPartIfNotExists(this IMvcBuilder builder, Assembly assembly)
        {
            if (!builder.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(part => part.Assembly == assembly))
            {
                builder.AddApplicationPart(assembly);
            }

            return builder;
        }
    }
}
