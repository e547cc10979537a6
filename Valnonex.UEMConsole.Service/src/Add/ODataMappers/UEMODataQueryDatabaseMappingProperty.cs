using Valnonex.Services.WebApi.Common.OData;

namespace Valnonex.UEMConsole.Service.Add.ODataMappers
{
    /// <summary>
    /// Der <see cref="UEMODataQueryDatabaseMappingProperty"/> ist verantwortlich als MappingProperty für alle OData-filter/order By Abfragen für alle UEMConsole DatabaseViews Entitites.
    /// </summary>
    public class UEMODataQueryDatabaseMappingProperty : ODataQueryDatabaseMappingProperty
    {
    }
}
