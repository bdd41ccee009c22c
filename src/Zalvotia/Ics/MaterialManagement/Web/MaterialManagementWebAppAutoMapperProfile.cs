/*
 * An AutoMapper profile whose constructor defines no mappings.
 */
using AutoMapper;

namespace Zalvotia.Ics.MaterialManagement.Web;

public class MaterialManagementWebAppAutoMapperProfile : Profile
{
    public MaterialManagementWebAppAutoMapperProfile()
    {
    }
}
