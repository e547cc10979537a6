/*
 * Registers AutoMapper type maps between domain models and service models in the static Mapper
 * configuration, so Mapper.Map can convert between them. Init runs each map-creating method once,
 * guarded by a static flag, and must be called before those types are mapped. Assignment groups
 * and software are mapped in both directions; Silverback tags, device types, devices and rollout
 * progress values are mapped only from domain to service model.
 */
using AutoMapper;

using Valnonex.UEMConsole.Domain.Models;
using Valnonex.UEMConsole.Service.Models;
using Valnonex.UEMConsole.Service.Models.Empirum;

namespace Valnonex.UEMConsole.Service.Add
{
    /// <summary>
    /// Initialisiert alle Mappingkonfigurationen für den Service.
    /// </summary>
    public static class AutoMapperConfig
    {
        /// <summary>
        /// Static flag shared by all callers of Init; it is set only after all six mapping methods
        /// have run, so any later call skips registration.
        /// </summary>
        static bool isInit = false;

        /// <summary>
        /// Initialisiert die Mappingkonfigurationen.<br />
        /// Diese Methode darf auch mehrfach aufrufen, die Mappings werden nur einmal angelegt.
        /// </summary>
        public static void Init()
        {
            if (!isInit)
            {
                // This call and the last one in the block both configure the same
                // domain-to-service rollout progress pair, so their order decides which
                // configuration is applied last.
                MapUEMBaseRolloutProgressValuesAndUEMBaseRolloutProgressValues();
                MapUEMAssignmentGroupDomainAndEmpirumAssignmentGroup();
                MapUEMSoftwareDomainAndEmpirumSoftware();
                MapSilverbackTagDomainAndSilverbackTag();
                MapUEMDeviceDomainAndUEMDevice();
                MapRolloutProgressInfoDomainAndRolloutProgressInfo();
                isInit = true;
            }
        }

        private static void MapUEMAssignmentGroupDomainAndEmpirumAssignmentGroup()
        {
            // Both directions are registered, matching properties by name, so assignment groups
            // can be converted to the service model and back.
            Mapper.CreateMap<UEMAssignmentGroupDomain, EmpirumAssignmentGroup>();
            Mapper.CreateMap<EmpirumAssignmentGroup, UEMAssignmentGroupDomain>();
        }

        private static void MapUEMSoftwareDomainAndEmpirumSoftware()
        {
            Mapper.CreateMap<UEMSoftwareDomain, EmpirumSoftware>();
            Mapper.CreateMap<EmpirumSoftware, UEMSoftwareDomain>();
        }
        
        private static void MapSilverbackTagDomainAndSilverbackTag()
        {
            // Only the domain-to-service direction is registered for tags and device types, so
            // mapping a service model back to the domain has no map here.
            Mapper.CreateMap<Valnonex.UEMConsole.Domain.Models.Silverback.SilverbackTagDomain, Valnonex.UEMConsole.Service.Models.Silverback.SilverbackTag>();
            Mapper.CreateMap<Valnonex.UEMConsole.Domain.Models.Silverback.SilverbackDeviceTypeDomain, Valnonex.UEMConsole.Service.Models.Silverback.SilverbackDeviceType>();
        }

        private static void MapUEMBaseRolloutProgressValuesAndUEMBaseRolloutProgressValues()
        {
            // Maps Total, Installed and Progress explicitly from the source members of the same
            // name.
            Mapper
                .CreateMap<Valnonex.UEMConsole.Domain.Models.RolloutProgress.UEMBaseRolloutProgressValuesDomain, Valnonex.UEMConsole.Service.Models.RolloutProgress.UEMBaseRolloutProgressValues>()
                .ForMember(destination => destination.Total, opt => opt.MapFrom(src => src.Total))
                .ForMember(destination => destination.Installed, opt => opt.MapFrom(src => src.Installed))
                .ForMember(destination => destination.Progress, opt => opt.MapFrom(src => src.Progress));
          
        }

        /// <summary>
        /// The four *String properties on UEMDevice are ignored, so the mapper never writes them
        /// and AutoMapper does not expect a matching source member for them.
        /// </summary>
        private static void MapUEMDeviceDomainAndUEMDevice()
        {
            // Source members whose names differ are mapped explicitly: ID goes to Id, ObjectID to
            // ObjectId, SPSTypeName to ConfigurationItemTypeName, and each *Value member feeds the
            // property without that suffix, e.g. StatusValue to Status.
            Mapper
                .CreateMap<UEMDeviceDomain, UEMDevice>()
                .ForMember(destination => destination.Id, opt => opt.MapFrom(src => src.ID))
                .ForMember(destination => destination.RolloutProgressValues, opt => opt.MapFrom(src => src.RolloutProgressValues))
                .ForMember(destination => destination.ObjectId, opt => opt.MapFrom(src => src.ObjectID))
                .ForMember(destination => destination.ConfigurationItemTypeName, opt => opt.MapFrom(src => src.SPSTypeName))
                .ForMember(destination => destination.Name, opt => opt.MapFrom(src => src.Name))
                .ForMember(destination => destination.PrincipalUserName, opt => opt.MapFrom(src => src.PrincipalUserName))
                .ForMember(destination => destination.OrganizationalUnitName, opt => opt.MapFrom(src => src.OrganizationalUnitName))
                .ForMember(destination => destination.ManagementType, opt => opt.MapFrom(src => src.ManagementTypeValue))
                .ForMember(destination => destination.Ownership, opt => opt.MapFrom(src => src.OwnershipValue))
                .ForMember(destination => destination.Status, opt => opt.MapFrom(src => src.StatusValue))
                .ForMember(destination => destination.Type, opt => opt.MapFrom(src => src.TypeValue))


                .ForMember(e => e.StatusString, opt => opt.Ignore())
                .ForMember(e => e.OwnershipString, opt => opt.Ignore())
                .ForMember(e => e.TypeString, opt => opt.Ignore())
                .ForMember(e => e.ManagementTypeString, opt => opt.Ignore());
        }

       


        private static void MapRolloutProgressInfoDomainAndRolloutProgressInfo()
        {
            // Configures the same type pair as
            // MapUEMBaseRolloutProgressValuesAndUEMBaseRolloutProgressValues, but here the source
            // Progress feeds ProgressValue and destination Progress is ignored, so the mapper
            // leaves it unset.
            Mapper
                .CreateMap<Valnonex.UEMConsole.Domain.Models.RolloutProgress.UEMBaseRolloutProgressValuesDomain, Valnonex.UEMConsole.Service.Models.RolloutProgress.UEMBaseRolloutProgressValues>()
                .ForMember(destination => destination.ProgressValue, opt => opt.MapFrom(src => src.Progress))
                .ForMember(destination => destination.Progress, opt => opt.Ignore());          
        }
    }
}
