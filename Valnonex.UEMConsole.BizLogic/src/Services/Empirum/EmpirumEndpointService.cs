/*
 * Wraps the Empirum server's core service. Every call reads the UEM settings afresh, builds a new
 * client for the configured protocol and core-service address, sends one request and closes the
 * client, aborting it if anything throws. IsReachable probes with an API-version request,
 * PerformAction sends an action for a set of objects, and GetVariableValue reads one variable. The
 * editing operations at the end throw NotSupportedException without contacting the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Valnonex.UEMConsole.Common.Add;
using Valnonex.UEMConsole.Common.EmpirumCoreService;
using Valnonex.UEMConsole.Contracts.Models.Empirum;
using Valnonex.UEMConsole.Contracts.Models.Enums.Empirum;
using Valnonex.UEMConsole.Contracts.Services.Empirum;
using Valnonex.UEMConsole.Contracts.Services.ServiceStore;

namespace Valnonex.UEMConsole.BizLogic.Services.Empirum
{
    /// <summary>
    /// The Empirum server's core service at the endpoint of the UEM settings.
    /// </summary>
    public class EmpirumEndpointService : IEmpirumEndpointService
    {
        readonly IServiceStoreUEMSettingsService _settingsService;

        public EmpirumEndpointService(IServiceStoreUEMSettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        /// <summary>
        /// Whether the core service answers; settings that name no valid endpoint throw.
        /// </summary>
        public bool IsReachable
        {
            // Only communication and timeout failures count as unreachable; errors from reading
            // the settings or building the address propagate to the caller.
            get
            {
                try
                {
                    // The response is discarded; only whether the call completes matters.
                    Call(client => client.GetEmpirumApiVersion(new EmpirumApiVersionRequest()));
                    return true;
                }
                catch (Exception e) when (e is CommunicationException || e is TimeoutException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Runs an action (Activate, Deactivate) on the objects; the response names the objects that failed.
        /// </summary>
        public CoreResponse PerformAction(IEnumerable<CoreObject> objects, EmpirumActionType empirumActionType, Dictionary<string, string> actionProps) =>
            Call(client => client.PerformAction(new ActionCoreRequest
            {
                Action = empirumActionType.ToDescriptionString(),
                Objects = objects.ToArray(),
                Properties = actionProps
            }));

        /// <summary>
        /// The value of an Empirum variable of an object, e.g. of a computer.
        /// </summary>
        public string GetVariableValue(string objectId, VarObjecttype objectType, string variableName) =>
            Call(client => client.GetVariableValue(new GetVariableValueRequest
            {
                ObjectID = objectId,
                ObjectType = objectType,
                VariableName = variableName
            })).Value;

        /// <summary>
        /// Because the settings are read on each call, a changed endpoint or protocol applies to
        /// the next request. Close sits inside the try, so a failure in the request or in Close
        /// itself leads to Abort, which drops the channel without the graceful close, and the
        /// original exception is rethrown with its stack trace intact.
        /// </summary>
        T Call<T>(Func<CoreServiceClient, T> call)
        {
            var settings = _settingsService.Get();
            var client = new CoreServiceClient(Binding(settings.EmpirumSettings.Protocol),
                new EndpointAddress(EmpirumEndpointPathes.Create(settings).CoreServicePath));
            try
            {
                var result = call(client);
                client.Close();
                return result;
            }
            catch
            {
                client.Abort();
                throw;
            }
        }

        /// <summary>
        /// Open and send timeouts are both 10 seconds, so a server that does not answer fails the
        /// call with a timeout or communication error, which IsReachable reports as false.
        /// </summary>
        static Binding Binding(string protocol)
        {
            var timeout = TimeSpan.FromSeconds(10);
            // Matching is exact and case-sensitive: "net.tcp" gives TCP, "https" gives HTTP with
            // transport security, and anything else, including null or "HTTPS", gives plain HTTP.
            switch (protocol)
            {
                case "net.tcp": return new NetTcpBinding { OpenTimeout = timeout, SendTimeout = timeout };
                case "https": return new BasicHttpBinding(BasicHttpSecurityMode.Transport) { OpenTimeout = timeout, SendTimeout = timeout };
                default: return new BasicHttpBinding { OpenTimeout = timeout, SendTimeout = timeout };
            }
        }

        // The operations below serve the Empirum objects' editing, which no job of this build calls.
        static NotSupportedException NotJoined() => new NotSupportedException("Editing Empirum objects is not joined in this build.");

        /// <summary>
        /// Like every member after it, this throws as soon as it is called, so callers get
        /// NotSupportedException rather than a null or empty result.
        /// </summary>
        public int? GetClientId(string name, string domain) => throw NotJoined();


        public CoreFilterResponse GetObject(CoreObjectFilter[] filters) => throw NotJoined();

        public CoreResponse CreateObject(CoreObject obj) => throw NotJoined();

        public CoreResponse UpdateObject(CoreObject obj) => throw NotJoined();

        public CoreFilterResponse DeleteObject(string objId, EmpirumObjectType objType) => throw NotJoined();

        public CoreFilterResponse DeleteObjects(IEnumerable<string> objIds, EmpirumObjectType objType) => throw NotJoined();

        public CoreResponse AssignObjectsToTarget(CoreObject targetObject, IEnumerable<CoreObject> requestObject) => throw NotJoined();

        public CoreResponse UnassignObjectsFromTarget(CoreObject targetObject, IEnumerable<CoreObject> requestObject) => throw NotJoined();

        public DistributionOptionResponse SetDistributionOptions(object objectId, DistributionOption distributionOption) => throw NotJoined();
    }
}
