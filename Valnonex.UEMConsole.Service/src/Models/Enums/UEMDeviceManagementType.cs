/*
 * Lists the device management types, each with a description and a translation key; the explicit
 * values make Modern 10, Classic 3 and Hybrid 20001.
 */
using System.ComponentModel;
using Valnonex.UEMConsole.Common.Attributes;
using Valnonex.UEMConsole.Common.Models.Enums;

namespace Valnonex.UEMConsole.Service.Models.Enums
{
	public enum UEMDeviceManagementType
	{
		[Description("Modern")]
		[Translation(TranslationKey.manageOptionTypeModern)]
		Modern = 10,
		[Description("Classic")]
		[Translation(TranslationKey.manageOptionTypeClassic)]
		Classic = 3,
		[Description("Hybrid")]
		[Translation(TranslationKey.manageOptionTypeHybrid)]
		Hybrid = 20001
	}
}
