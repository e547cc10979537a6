/*
 * Contract for an executable action: its metadata, a JSON form of it, a runnability check and
 * execution.
 */
namespace Valnonex.UEMConsole.Contracts.Services.Actions
{
    public interface IUEMActionProvider 
    {
        ActionMetadataBase ActionMetadata { get; set; }

        string JsonMetadata { get; }

        void Execute();

        bool IsRunable();
    }

    
}
