/*
 * Adds a localized material management group to the main menu, holding only the record pages the
 * current user may open. ConfigureMenuAsync filters by menu name and passes main-menu requests to
 * ConfigureMainMenuAsync, which builds the group, awaits one permission check per page, attaches a
 * child item for each granted check, and adds the group only when it has children.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.MaterialManagement.Localization;
using Microsoft.Extensions.Localization;
using Volo.Abp.UI.Navigation;

namespace Zalvotia.Ics.MaterialManagement.Web.Menus;

public class MaterialManagementWebAppMenuContributor : IMenuContributor
{
    /// <summary>
    /// Runs for every menu being built; any menu other than the main one returns unchanged, so
    /// these items never show up elsewhere.
    /// </summary>
    public async Task ConfigureMenuAsync(MenuConfigurationContext context)
    {
        if (context.Menu.Name == StandardMenus.Main)
        {
            await ConfigureMainMenuAsync(context);
        }
    }

    private async Task ConfigureMainMenuAsync(MenuConfigurationContext context)
    {
        // Every display text below comes from MaterialManagementResource keys and follows the
        // current UI culture, while item names and URLs stay fixed.
        var l = context.GetLocalizer<MaterialManagementResource>();

        // 创建菜单组
        var materialManagementGroup = new ApplicationMenuItem(
            "MaterialManagement",
            l["Menu:MaterialManagement"],
            order: 1000 // 设置菜单顺序
        );

        // 检查权限并添加菜单项
        var hasMaterialRecordPermission = await context.IsGrantedAsync("MaterialManagement.MaterialRecord");
        // Each block follows one pattern: the permission name doubles as the menu item name, and
        // the URL points under /MaterialManagement/Records.
        if (hasMaterialRecordPermission)
        {
            materialManagementGroup.AddItem(new ApplicationMenuItem(
                "MaterialManagement.MaterialRecord",
                l["Menu:MaterialRecord"],
                url: "/MaterialManagement/Records/MaterialRecord",
                order: 1000
            ));
        }

        // Checks are awaited one after another, so the seven permission lookups run in sequence,
        // not in parallel.
        var hasMaterialRecordCheckPermission = await context.IsGrantedAsync("MaterialManagement.MaterialRecordCheck");
        if (hasMaterialRecordCheckPermission)
        {
            materialManagementGroup.AddItem(new ApplicationMenuItem(
                "MaterialManagement.MaterialRecordCheck",
                l["Menu:MaterialRecordCheck"],
                url: "/MaterialManagement/Records/MaterialRecordCheck",
                order: 1000
            ));
        }

        var hasMaterialRecordClosePermission = await context.IsGrantedAsync("MaterialManagement.MaterialRecordClose");
        if (hasMaterialRecordClosePermission)
        {
            materialManagementGroup.AddItem(new ApplicationMenuItem(
                "MaterialManagement.MaterialRecordClose",
                l["Menu:MaterialRecordClose"],
                url: "/MaterialManagement/Records/MaterialRecordClose",
                order: 1000
            ));
        }

        var hasMaterialConsumeRecordPermission = await context.IsGrantedAsync("MaterialManagement.MaterialConsumeRecord");
        if (hasMaterialConsumeRecordPermission)
        {
            materialManagementGroup.AddItem(new ApplicationMenuItem(
                "MaterialManagement.MaterialConsumeRecord",
                l["Menu:MaterialConsumeRecord"],
                url: "/MaterialManagement/Records/MaterialConsumeRecord",
                order: 1000
            ));
        }
        
        // All children share order 1000, the same value as the group, so the order value does not
        // rank them against each other.
        var hasMaterialQueryPermission = await context.IsGrantedAsync("MaterialManagement.MaterialQuery");
        if (hasMaterialQueryPermission)
        {
            materialManagementGroup.AddItem(new ApplicationMenuItem(
                "MaterialManagement.MaterialQuery",
                l["Menu:MaterialQuery"],
                url: "/MaterialManagement/Records/MaterialQuery",
                order: 1000
            ));
        }
        
        var hasMaterialCountAlarmRecordPermission = await context.IsGrantedAsync("MaterialManagement.MaterialCountAlarmRecord");
        if (hasMaterialCountAlarmRecordPermission)
        {
            materialManagementGroup.AddItem(new ApplicationMenuItem(
                "MaterialManagement.MaterialCountAlarmRecord",
                l["Menu:MaterialCountAlarmRecord"],
                url: "/MaterialManagement/Records/MaterialCountAlarmRecord",
                order: 1000
            ));
        }
        
        var hasMaterialInventoryDetailPermission = await context.IsGrantedAsync("MaterialManagement.MaterialInventoryDetail");
        if (hasMaterialInventoryDetailPermission)
        {
            materialManagementGroup.AddItem(new ApplicationMenuItem(
                "MaterialManagement.MaterialInventoryDetail",
                l["Menu:MaterialInventoryDetail"],
                url: "/MaterialManagement/Records/MaterialInventoryDetail",
                order: 1000
            ));
        }

        // A user granted none of the seven permissions gets no children, and skipping the empty
        // group keeps a bare heading out of the menu. For example, granting only MaterialQuery and
        // MaterialInventoryDetail gives Count 2, so the group is added with those two entries.
        if(materialManagementGroup.Items.Count > 0)
        {
            context.Menu.AddItem(materialManagementGroup);            
        }
    }
}
