/*
 * Lists the twelve device lifecycle statuses, each with a description and a translation key, using
 * even values from 700 to 722.
 */
using System.ComponentModel;
using Valnonex.UEMConsole.Common.Attributes;
using Valnonex.UEMConsole.Common.Models.Enums;

namespace Valnonex.UEMConsole.Service.Models.Enums
{
	/// <summary>
	/// The members are not declared in numeric order. Sorted, they run Unknown 700, Available 702,
	/// Reserved 704, EnRoute 706, Defective 708, Active 710, Discharged 712, Outbound 714, Inbound
	/// 716, Disposed 718, Scrapped 720, Missing 722. Enum.GetValues returns them in that numeric
	/// order. No member is 0, so default(UEMDeviceStatus) matches no named member.
	/// </summary>
	public enum UEMDeviceStatus
	{
		/// <summary>
		/// Unknown uses the SwdStatus translation key rather than a UEMDeviceStatus one.
		/// </summary>
		[Description("Unknown")]
		[Translation(TranslationKey.enumTranslation_SwdStatus_Unknown)]
		Unknown = 700,
		[Description("Reserved")]
		[Translation(TranslationKey.enumTranslation_UEMDeviceStatus_Reserved)]
		Reserved = 704,
		[Description("Discharged")]
		[Translation(TranslationKey.enumTranslation_UEMDeviceStatus_Discharged)]
		Discharged = 712,
		[Description("Disposed")]
		[Translation(TranslationKey.enumTranslation_UEMDeviceStatus_Disposed)]
		Disposed = 718,
		[Description("Defective")]
		[Translation(TranslationKey.enumTranslation_UEMDeviceStatus_Defective)]
		Defective = 708,
		[Description("Scrapped")]
		[Translation(TranslationKey.enumTranslation_UEMDeviceStatus_Scrapped)]
		Scrapped = 720,
		[Description("Active")]
		[Translation(TranslationKey.enumTranslation_UEMDeviceStatus_Active)]
		Active = 710,
		[Description("Missing")]
		[Translation(TranslationKey.enumTranslation_UEMDeviceStatus_Missing)]
		Missing = 722,
		[Description("Outbound")]
		[Translation(TranslationKey.enumTranslation_UEMDeviceStatus_Outbound)]
		Outbound = 714,
		[Description("En Route")]
		[Translation(TranslationKey.enumTranslation_UEMDeviceStatus_En_Route)]
		EnRoute = 706,
		[Description("Available")]
		[Translation(TranslationKey.enumTranslation_UEMDeviceStatus_Available)]
		Available = 702,
		[Description("Inbound")]
		[Translation(TranslationKey.enumTranslation_UEMDeviceStatus_Inbound)]
		Inbound = 716
	}
}
