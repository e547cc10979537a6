using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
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
            get
            {
                var settings = _settingsService.Get();
                var address = new EndpointAddress(EmpirumEndpointPathes.Create(settings).CoreServicePath);
                var client = new CoreServiceClient(Binding(settings.EmpirumSettings.Protocol), address);
                try
                {
                    client.GetEmpirumApiVersion(new EmpirumApiVersionRequest());
                    client.Close();
                    return true;
                }
                catch (Exception e) when (e is CommunicationException || e is TimeoutException)
                {
                    client.Abort();
                    return false;
                }
            }
        }

        static Binding Binding(string protocol)
        {
            var timeout = TimeSpan.FromSeconds(10);
            switch (protocol)
            {
                case "net.tcp": return new NetTcpBinding { OpenTimeout = timeout, SendTimeout = timeout };
                case "https": return new BasicHttpBinding(BasicHttpSecurityMode.Transport) { OpenTimeout = timeout, SendTimeout = timeout };
                default: return new BasicHttpBinding { OpenTimeout = timeout, SendTimeout = timeout };
            }
        }

        // The operations below belong to the Empirum actions, which are not joined in this build yet.
        static NotSupportedException NotJoined() => new NotSupportedException("The Empirum actions are not joined in this build.");

        public int? GetClientId(string name, string domain) => throw NotJoined();

        public CoreResponse PerformAction(IEnumerable<CoreObject> objects, EmpirumActionType empirumActionType, Dictionary<string, string> actionProps) => throw NotJoined();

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
