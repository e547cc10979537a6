/*
 * Starts an OWIN host on the loopback address and keeps it open until Enter is pressed. Each
 * request passes through ODataModelHandler, which attaches the shared OData model, and then
 * through the attribute-routed controllers. The controllers are built by ServiceResolver, which
 * creates a new service for each lookup, except for one shared UEMActionsManager and the resolver
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dependencies;
using System.Web.OData.Builder;
using System.Web.OData.Extensions;
using Microsoft.OData.Edm;
using Microsoft.OData.Edm.Library;
using Microsoft.Owin.Hosting;
using Owin;
using Valnonex.UEMConsole.BizLogic.Services.Actions.UEM;
using Valnonex.UEMConsole.BizLogic.Services.Empirum;
using Valnonex.UEMConsole.Contracts.Services.Actions;
using Valnonex.UEMConsole.BizLogic.Services.ServiceStore;
using Valnonex.UEMConsole.Contracts.Services.Empirum;
using Valnonex.UEMConsole.Contracts.Services.ServiceStore;
using Valnonex.UEMConsole.Service.Models;

namespace Valnonex.UEMConsole.Service
{
    /// <summary>
    /// Self-host of the UEM console service: maps the attribute routes of the controllers on 127.0.0.1 and the port of the
    /// setting "Port"; the controllers get their services from <see cref="ServiceResolver"/>.
    /// </summary>
    public static class Program
    {
        public static IDisposable Start(int port) =>
            WebApp.Start($"http://127.0.0.1:{port}/", app =>
            {
                var config = new HttpConfiguration { DependencyResolver = new ServiceResolver() };
                config.MapHttpAttributeRoutes();
                config.MessageHandlers.Add(new ODataModelHandler());
                app.UseWebApi(config);
            });

        public static void Main()
        {
            // A missing setting falls back to 9020, while a non-numeric value makes int.Parse
            // throw FormatException before anything starts listening.
            var port = int.Parse(ConfigurationManager.AppSettings["Port"] ?? "9020");
            using (Start(port))
            {
                Console.WriteLine($"listening on http://127.0.0.1:{port}/ (Enter stops)");
                Console.ReadLine();
            }
        }
    }

    /// <summary>
    /// Gives each request the OData model that its query options are read with. Web API OData 5.3.1 maps no DateTime
    /// property, so the model declares the devices' LastSeen as DateTimeOffset, which $filter compares with.
    /// </summary>
    public class ODataModelHandler : DelegatingHandler
    {
        /// <summary>
        /// Built once on the first use of the type and shared by every request.
        /// </summary>
        public static IEdmModel Model { get; } = BuildModel();

        static IEdmModel BuildModel()
        {
            var builder = new ODataConventionModelBuilder();
            // LastSeen is ignored here and added back after GetEdmModel as DateTimeOffset. This
            // order is needed because FindDeclaredType can only return the entity type once the
            // model exists.
            builder.EntitySet<UEMDevice>("UEMDevices").EntityType.Ignore(d => d.LastSeen);
            var model = builder.GetEdmModel();
            ((EdmEntityType)model.FindDeclaredType(typeof(UEMDevice).FullName))
                .AddStructuralProperty(nameof(UEMDevice.LastSeen), EdmPrimitiveTypeKind.DateTimeOffset);
            return model;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Set before the request is passed on, so controllers that read query options get this
            // model.
            request.ODataProperties().Model = Model;
            return base.SendAsync(request, cancellationToken);
        }
    }

    /// <summary>
    /// Creates the services of the UEM console, and the controllers with the services their constructors ask for.
    /// </summary>
    public class ServiceResolver : IDependencyResolver, Hosting.Contracts.IDependencyResolver
    {
        /// <summary>
        /// The only instance kept across calls; the controllers of every request share this
        /// UEMActionsManager.
        /// </summary>
        readonly UEMActionsManager _actionsManager = new UEMActionsManager(new UEMActionService());

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(Hosting.Contracts.IDependencyResolver)) return this;
            if (serviceType == typeof(IServiceStoreDeviceService)) return new ServiceStoreDeviceService(this);
            if (serviceType == typeof(IServiceStoreUEMSettingsService)) return new ServiceStoreUEMSettingsService();
            // Each Empirum service gets a new EmpirumEndpointService, which in turn gets a new
            // settings service, so nothing is cached between requests.
            if (serviceType == typeof(IEmpirumEndpointService)) return new EmpirumEndpointService(Resolve<IServiceStoreUEMSettingsService>());
            if (serviceType == typeof(IEmpirumDeviceActionService)) return new EmpirumDeviceActionService(Resolve<IEmpirumEndpointService>());
            if (serviceType == typeof(IEmpirumAssignmentGroupActionService)) return new EmpirumAssignmentGroupActionService(Resolve<IEmpirumEndpointService>());
            if (serviceType == typeof(IUEMActionsManager)) return _actionsManager;
            if (typeof(IHttpController).IsAssignableFrom(serviceType) && !serviceType.IsAbstract)
            {
                // Single throws if the controller has zero public constructors or several. Each
                // parameter is resolved through GetService, so a type not listed above becomes
                // null.
                var constructor = serviceType.GetConstructors().Single();
                return constructor.Invoke(constructor.GetParameters().Select(p => GetService(p.ParameterType)).ToArray());
            }
            return null;
        }

        T Resolve<T>() => (T)GetService(typeof(T));

        public IEnumerable<object> GetServices(Type serviceType) => Enumerable.Empty<object>();

        /// <summary>
        /// There are no child scopes: the request scope is this resolver and Dispose does nothing,
        /// so the shared manager survives the end of each request.
        /// </summary>
        public IDependencyScope BeginScope() => this;

        public void Dispose()
        {
        }
    }
}
