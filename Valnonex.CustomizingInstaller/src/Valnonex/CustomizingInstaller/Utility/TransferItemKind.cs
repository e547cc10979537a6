/*
 * Names the kinds of item a transfer can carry, from SQL scripts and data definitions to many UUX
 * parts, as one int-backed enum. Many members carry a System.ComponentModel Description attribute
 * whose text reads as a display label, and the rest carry none. Each member's number comes from
 * its position in the list.
 */
namespace Valnonex.CustomizingInstaller.Utility
{
	using System;
    using System.ComponentModel;

    /// <summary>
		/// <para>Represents the type definition of transport item data.</para>
		/// </summary>
		public enum TransferItemKind
		{
			/// <summary>
			/// None is pinned to 0, so default(TransferItemKind) and any unset field read as None;
			/// every later member is the one before it plus one.
			/// </summary>
			None = 0,
			/// <summary>
			/// Schema_Folder is 1 and Pre_SQL is 2. Adding, removing or reordering any member
			/// shifts the number of every member after it, which changes any value stored as an
			/// int.
			/// </summary>
			Schema_Folder,

			/// <summary>
			/// The Description text is reached only through reflection on the field; the enum name
			/// itself, such as Pre_SQL, stays unchanged.
			/// </summary>
			[Description("Prerequesite SQL")]
			Pre_SQL,

			[Description("Pickup Data-definition")]
			Pickup,

			[Description("Pickup Data values")]
			Pickup_Data,

			[Description("Data-definition")]
			Class,

			[Description("Configuration-item")]
			Type,
			/// <summary>
			/// Attribute (7) and Relation (8) have no Description attribute, so a lookup by
			/// reflection finds none for them.
			/// </summary>
			Attribute,
			Relation,

			[Description("Configuration-item update")]
			Type_Update,

			[Description("Transport Item-Kind")]
			Transport_Item_Kind,

			[Description("Transport Selection-Descriptor")]
			Transport_Selection_Descriptor,

			[Description("MPL Project Settings")]
			Project_Settings,

			/// <summary>
			/// User_Role works out to 13: Type_Update 9, Transport_Item_Kind 10,
			/// Transport_Selection_Descriptor 11, Project_Settings 12.
			/// </summary>
			User_Role,

			[Description("Columns settings (grid-layout)")]
			Grid_Layout,

			[Description("Legacy Structure")]
			Structure,
			Tabulator,
			Workspace,
			Engine,
			Engine_Activation,
			Service,
			Workflow_Activity,
			Workflow_Descriptor,
			Workflow_Configuration,

			[Description("Legacy Workflow Descriptor")]
			Old_Workflow_Descriptor,
			Change_Template,

			[Description("Legacy Wizard")]
			Wizard,

			[Description("Legacy Wizard Page")]
			Wizard_Page,
			Alert,
			Script_Definition,
			Event_Handler,

			[Description("GDIE Definition")]
			Gdie_Import,

			Compliance_Rule,

			[Description("Legacy Action Group")]
			Action_Group,

			[Description("Legacy Action")]
			Action,

			[Description("Object-dialog page")]
			Type_Dialog,

			[Description("Services Host")]
			Host,

			[Description("Services Catalog (portfolio)")]
			Portfolio,
			Location,

			[Description("Organization Unit")]
			OrgUnit,

			[Description("Cost Center")]
			CostCenter,

			[Description("Web Service")]
			WebService,

			[Description("Web Service Operation")]
			WebServiceOperation,

			[Description("UUX Control-Descriptor")]
			UuxControlDescriptor,

			[Description("E-Mail Descriptor")]
			UuxEmailDescriptor,

			[Description("UUX Data-Query")]
			UuxDataQuery,

			[Description("UUX Widget Template")]
			UuxWidgetTemplate,

			[Description("UUX Dialog")]
			UuxWidgetDialog,

			[Description("UUX Widget Template View")]
			UuxWidgetTemplateView,

			[Description("UUX Content Widget")]
			UuxWidgetBase,

			[Description("UUX Application")]
			UuxApplication,

			[Description("UUX Content-Structure")]
			UuxContentStructure,

			[Description("UUX Landing-Page")]
			UuxWidgetLandingPage,

			[Description("UUX Dataset View")]
			UuxWidgetList,

			[Description("UUX Preview")]
			UuxWidgetPreview,

			[Description("UUX Wizard")]
			UuxWidgetWizard,

			[Description("UUX Data-Query Filter")]
			UuxDataQueryFilter,

			[Description("UUX Action")]
			UuxAction,

			[Description("UUX Navigation-Item")]
			UuxNavigationItem,

			[Description("UUX Migration History")]
			UuxMigrationHistoryType,

            [Description("UUX Theme")]
            UuxThemeType,

            /// <summary>
            /// Any_Data and Widget_Data carry no Description either.
            /// </summary>
            Any_Data,
			Widget_Data,

			[Description("Configuration-item auto-numbering")]
			Type_Autonumbering,

			[Description("Object Deletion")]
			Deletion,

			[Description("Code Execution")]
			Binary,
			Post_SQL,

			[Description("Post SQL Localization")]
			Post_SQL_Res,
    };
}
