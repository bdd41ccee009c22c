// Stands in for Volo.Abp.AutoMapper, which isn't served here: one IMapper built from the profiles
// that the modules add, the validated ones checked when the application starts.
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using AutoMapper.Internal;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Modularity;

namespace Volo.Abp.AutoMapper;

public class AbpAutoMapperOptions
{
    public List<Type> Profiles { get; } = [];

    public List<Type> ValidatedProfiles { get; } = [];

    public void AddMaps<TModule>(bool validate = false)
    {
        foreach (var type in typeof(TModule).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Profile)) && !t.IsAbstract))
        {
            Profiles.Add(type);
            if (validate)
            {
                ValidatedProfiles.Add(type);
            }
        }
    }
}

public class AbpAutoMapperModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddSingleton(serviceProvider =>
        {
            var options = serviceProvider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value;
            var configuration = new MapperConfiguration(expression => options.Profiles.ForEach(expression.AddProfile));
            foreach (var profile in options.ValidatedProfiles)
            {
                configuration.Internal().AssertConfigurationIsValid(profile.FullName!);
            }

            return configuration.CreateMapper();
        });
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        context.ServiceProvider.GetRequiredService<IMapper>();
    }
}

public static class AbpAutoMapperServiceCollectionExtensions
{
    /// <summary>
    /// In this stub the context type only keys the one shared IMapper, whereas ABP registers an
    /// IObjectMapper&lt;TContext&gt; for it.
    /// </summary>
    public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services)
    {
        return services.AddKeyedSingleton(typeof(TContext), (serviceProvider, _) => serviceProvider.GetRequiredService<IMapper>());
    }
}
