/*
 * Reports whether an endpoint can be reached, with an accompanying message.
 */
namespace Valnonex.UEMConsole.Common.Models
{
    public class UEMEndpointReachMessage
    {
        public bool IsReachable { get; set; }

        public string Message { get; set; }

    }
}
