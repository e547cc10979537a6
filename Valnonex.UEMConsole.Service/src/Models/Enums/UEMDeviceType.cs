/*
 * Lists device types with descriptions and translation keys; Undefined is 0, so it is the default
 * value.
 */
using System.ComponentModel;
using Valnonex.UEMConsole.Common.Attributes;
using Valnonex.UEMConsole.Common.Models.Enums;

namespace Valnonex.UEMConsole.Service.Models.Enums
{
	/// <summary>
	/// This is the type for the Computer Based Class (SPSComputerClassBase) type which is used for Computers inside the SPC
	/// </summary>
	public enum UEMDeviceType
	{
		/// <summary>
		/// Undefined, at 0, is the value an unassigned UEMDeviceType field holds.
		/// </summary>
		[Description("Undefined")]
		[Translation(TranslationKey.enumTraslation_ComputerType_Undefined)]
		Undefined = 0,
		[Description("Server")]
		[Translation(TranslationKey.enumTranslation_SpsComputerClass_Type_Server)]
		Server = 1,
		[Description("Developer PC")]
		[Translation(TranslationKey.enumTranslation_SpsComputerClass_Type_DevelopmentPC)]
		DeveloperPC = 2,
		[Description("Notebook")]
		[Translation(TranslationKey.enumTranslation_SpsComputerClass_Type_Notebook)]
		Notebook = 3,
		[Description("Desktop")]
		[Translation(TranslationKey.enumTranslation_SpsComputerClass_Type_Desktop)]
		Desktop = 4,
		[Description("Virtual Machine")]
		[Translation(TranslationKey.enumTranslation_SpsComputerClass_Type_VirtualMachine)]
		VirtualMachine = 5,
		/// <summary>
		/// Values run contiguously from 0 to 5, then jump to 274, 331 and 807. Each member's number
		/// comes from its explicit value, not from declaration order, so inserting a member in
		/// between changes no existing number.
		/// </summary>
		[Description("Tablet PC")]
		[Translation(TranslationKey.enumTranslation_ComputerType_TabletPC)]
		TabletPC = 274,
		[Description("CellPhone")]
		[Translation(TranslationKey.enumTranslation_ComputerType_CellPhone)]
		CellPhone = 331,
		[Description("Machine")]
		[Translation(TranslationKey.enumTranslation_ComputerType_Machine)]
		Machine = 807
	}
}
