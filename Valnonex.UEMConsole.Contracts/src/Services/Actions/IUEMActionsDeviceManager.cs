/*
 * Extends the actions manager with creating an action provider from a type and metadata, and with
 * listing the latest actions.
 */
using System;
using System.Collections.Generic;
using Valnonex.UEMConsole.Contracts.Services.Actions;

namespace Valnonex.UEMConsole.Contracts.Services.Actions
{
    public interface IUEMActionsDeviceManager : IUEMActionsManager
    {

        IUEMActionProvider CreateActionInstance(Type type, ActionMetadataBase actionData);

        List<IUEMActionProvider> GetLastActions();
    }
}
