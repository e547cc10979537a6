/*
 * Lists device ownership values with descriptions and translation keys; Personal is 0, so it is
 * the enum's default value, which an unassigned field gets.
 */
using System.ComponentModel;
using Valnonex.UEMConsole.Common.Attributes;
using Valnonex.UEMConsole.Common.Models.Enums;

namespace Valnonex.UEMConsole.Service.Models.Enums
{
	public enum UEMDeviceOwnership
	{
		[Description("Corporate")]
		[Translation(TranslationKey.enumTranslation_UEMDeviceOwnership_Corporate)]
		Corporate = 1,
		[Description("Personal")]
		[Translation(TranslationKey.enumTranslation_UEMDeviceOwnership_Personal)]
		Personal = 0
	}
}
