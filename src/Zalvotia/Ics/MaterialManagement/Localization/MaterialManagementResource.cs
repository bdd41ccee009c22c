/*
 * Declares an empty class with no members or behavior.
 */
namespace Zalvotia.Ics.MaterialManagement.Localization;

public class MaterialManagementResource
{
}
