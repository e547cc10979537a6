/*
 * Contract for calls to the Empirum core endpoint. It exposes a reachability flag, a client ID
 * lookup by name and domain, and create, read, update and delete of CoreObject items. It also
 * covers assigning objects to a target and setting distribution options. Reads and deletes return
 * CoreFilterResponse, while the other operations return CoreResponse.
 */
using System.Collections.Generic;
using Valnonex.UEMConsole.Common.EmpirumCoreService;
using Valnonex.UEMConsole.Contracts.Models.Empirum;
using Valnonex.UEMConsole.Contracts.Models.Enums.Empirum;

namespace Valnonex.UEMConsole.Contracts.Services.Empirum
{
    public interface IEmpirumEndpointService
    {
        bool IsReachable { get; }

        /// <summary>
        /// The return type is a nullable int, so an implementation can return no ID for a name and
        /// domain pair.
        /// </summary>
        int? GetClientId(string name, string domain);

        /// <summary>
        /// The action to run is chosen by empirumActionType, and actionProps carries extra string
        /// key/value settings for it.
        /// </summary>
        CoreResponse PerformAction(IEnumerable<CoreObject> objects, EmpirumActionType empirumActionType,
            Dictionary<string, string> actionProps);

        CoreFilterResponse GetObject(CoreObjectFilter[] filters);

        CoreResponse CreateObject(CoreObject obj);

        CoreResponse UpdateObject(CoreObject obj);

        /// <summary>
        /// DeleteObjects takes many IDs but only one object type, so every ID passed must share
        /// that type.
        /// </summary>
        CoreFilterResponse DeleteObject(string objId, EmpirumObjectType objType);

        CoreFilterResponse DeleteObjects(IEnumerable<string> objIds, EmpirumObjectType objType);

        CoreResponse AssignObjectsToTarget(CoreObject targetObject, IEnumerable<CoreObject> requestObject);

        CoreResponse UnassignObjectsFromTarget(CoreObject targetObject, IEnumerable<CoreObject> requestObject);

        DistributionOptionResponse SetDistributionOptions(object objectId, DistributionOption distributionOption);
    }
}
