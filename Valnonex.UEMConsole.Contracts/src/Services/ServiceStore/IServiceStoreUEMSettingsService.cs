/*
 * Reads and writes one UEMSettingsDomain settings object.
 */
using Valnonex.UEMConsole.Domain.Models;

namespace Valnonex.UEMConsole.Contracts.Services.ServiceStore
{
    public interface IServiceStoreUEMSettingsService
    {
        UEMSettingsDomain Get();
        void Update(UEMSettingsDomain uemSettings);
    }
}
