// Plain stand-in for the theme package Zalvotia.Abp.AspNetCore.Mvc.UI.Theme.WebApp, which isn't
// served here: the module that the web module depends on, and the types that the view imports alias.
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Modularity;

namespace Zalvotia.Abp.AspNetCore.Mvc.UI.Theme.WebApp;

[DependsOn(typeof(AbpAspNetCoreMvcModule))]
public class ZalvotiaAbpAspNetCoreMvcUiThemeWebAppModule : AbpModule
{
}

public class Branding
{
}

public class ErrorPageViewModel
{
}
