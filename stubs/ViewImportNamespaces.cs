// Stands in for the namespaces that src/Pages/MaterialManagement/_ViewImports.cshtml imports from
// ABP's UI packages, which aren't served here: one empty type in each, so that the imports resolve.
namespace Volo.Abp.AspNetCore.Mvc.UI.Theme.LeptonXLite { internal class Placeholder { } }
namespace Volo.Abp.AspNetCore.Mvc.UI.Theme.LeptonXLite.Bundling { internal class Placeholder { } }
namespace Volo.Abp.AspNetCore.Mvc.UI.MultiTenancy { internal class Placeholder { } }
namespace Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared.Toolbars { internal class Placeholder { } }
namespace Volo.Abp.AspNetCore.Components.Server.LeptonXLiteTheme.Themes.LeptonXLite { internal class Placeholder { } }
namespace Volo.Abp.AspNetCore.Mvc.UI.Layout { internal class Placeholder { } }
namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers { internal class Placeholder { } }
namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form { internal class Placeholder { } }
namespace Volo.Abp.Users { internal class Placeholder { } }
