/*
 * Names two OS platforms, Windows as 1 and macOS as 2.
 */
using System.ComponentModel;

namespace Valnonex.UEMConsole.Service.Models.Enums
{
	public enum UEMDeviceOSPlatform
	{
		[Description("Windows")]
		Windows = 1,
		[Description("macOS")]
		MacOS = 2
	}
}
