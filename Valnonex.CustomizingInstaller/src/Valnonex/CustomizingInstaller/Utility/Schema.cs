/*
 * Reads an older XML update manifest into a sorted list of SchemaCollectionItem entries, and holds
 * the lookup tables used with it. LoadOldCollection walks each Script element and turns its Kind,
 * Content and Type attributes into a TransferItemKind and a TransferItemFormat. When no kind
 * results, it falls back to GetKindByFileType, which reads the KindByFileType table. After
 * sorting, it resolves each item's file path against the manifest's directory and records whether
 * that file is present. KnownSchemas is a separate case-insensitive table pairing schema file
 * names with a CustomizingContext and a display label.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

// ReSharper disable once CheckNamespace
namespace Valnonex.CustomizingInstaller.Utility {
	/// <summary>
	/// Both tables are public static fields, so any change a caller makes to them is seen by every
	/// later lookup in the process.
	/// </summary>
	public static class Schema {


		/// <summary>
		/// Maps a raw file type such as "dat" or "PRE" to its kind through KindByFileType, whose
		/// ordinal ignore-case comparer lets "PRE" match "pre" and yield Pre_SQL. Unknown or empty
		/// types yield TransferItemKind.None instead of throwing, but a null type still throws
		/// because SortedList rejects null keys.
		/// </summary>
		public static TransferItemKind GetKindByFileType( string type ) {
			TransferItemKind ret;
			// TryGetValue leaves ret at the enum's default when the key is absent, so this
			// explicit assignment is what makes the result None for unknown types.
			if( !KindByFileType.TryGetValue( type, out ret ) ) { ret = TransferItemKind.None; }
			return ret;
		}


		/// <summary>
		/// Builds the item list from the file at updateFilePath, and each call reads the file anew
		/// into a fresh list. Exceptions from XmlDocument.Load for a missing file or malformed XML
		/// reach the caller unhandled. The returned list is ordered by
		/// SchemaCollectionItem.Comparer, and every item in it has FileExists set.
		/// </summary>
		public static List<SchemaCollectionItem> LoadOldCollection( string updateFilePath ) {

			var collection = new List<SchemaCollectionItem>();
			// The manifest's directory, used in the final pass as the base for relative script
			// paths.
			var baseDir = Path.GetDirectoryName( updateFilePath );
			var xmlDoc = new XmlDocument();
			// Loads the whole document into memory before any Script element is read.
			xmlDoc.Load( updateFilePath );

			// Guards the loop, so a document without a root element yields an empty list.
			if( xmlDoc.DocumentElement != null ) { 
				// SelectNodes("Script") is a relative XPath, so it matches only direct children of
				// the root and skips Script elements nested deeper.
				foreach( XmlElement ndxScript in xmlDoc.DocumentElement.SelectNodes( "Script" ) ) {

					// GetAttribute returns an empty string for a missing attribute, so type is
					// never null and the later lookup with it cannot throw.
					var type = ndxScript.GetAttribute( "Type" );

					// XML stays the format unless the Post_SQL branch below switches it to SQL.
					var newFormat = TransferItemFormat.XML;
					// Set by parsing the Kind attribute with spaces turned into underscores and
					// case ignored, so "Post SQL" and "post sql" both become Post_SQL. For that
					// kind the real kind is then parsed from Content in the same way. For example,
					// Kind "Post SQL" with Content "Any Data" gives kind Any_Data, format SQL and
					// type "post".
					TransferItemKind kind;

					// The old format combined both content and kind in field Kind:
					if( Enum.TryParse( ndxScript.GetAttribute( "Kind" ).Replace( ' ', '_' ), true, out kind ) ) {
						// Manage SQL as a separate format:
						if( kind == TransferItemKind.Post_SQL ) {
							if( Enum.TryParse( ndxScript.GetAttribute( "Content" ).Replace( ' ', '_' ), true, out kind ) ) {
								// From here the format, not the kind, marks the script as SQL,
								// while the kind describes its content.
								newFormat = TransferItemFormat.SQL;
								// Type is forced to "post" so that, should kind come out as None,
								// the fallback lookup below still maps it to Post_SQL.
								type = "post";
							}
						}
					}

					// Derive the kind from the file type if none was given:
					if( kind == TransferItemKind.None ) {
						// Fallback for scripts whose attributes gave no kind: the Type attribute
						// decides, so Type "relation" gives Relation, and an unknown Type leaves
						// None.
						kind = GetKindByFileType( type );
					}

					var scriptItem = new SchemaCollectionItem { 
						Kind = kind,
						Format = newFormat,
						Type = type,
						Major = ndxScript.GetAttribute( "Major" ).ToInt( 2 ),
						Minor = ndxScript.GetAttribute( "Minor" ).ToInt( 70 ),
						Build = ndxScript.GetAttribute( "Build" ).ToInt( 5000 ),
						Name = ndxScript.GetAttribute( "Name" ),
						FilePath = ndxScript.GetAttribute( "FilePath" ),
						FileExt = Path.GetExtension( ndxScript.GetAttribute( "FilePath" ) ),
					};

					// And add it:
					collection.Add( scriptItem );
				}
			}

			// Sort the script list appropriatly:
			collection.Sort( new SchemaCollectionItem.Comparer() );

			// Missing files are only flagged, not removed, so the list keeps one item per Script
			// element; this pass touches the disk once per item.
			for( var i = 0; i < collection.Count; i++ ) {
				var scriptItem = collection[i];
				var path = Path.IsPathRooted( scriptItem.FilePath ) ? scriptItem.FilePath : Path.Combine( baseDir, scriptItem.FilePath );
				// File.Exists returns false for directories and for paths it cannot check rather
				// than throwing, so an empty FilePath ends with FileExists false.
				scriptItem.FileExists = System.IO.File.Exists( path );
			}

			// The same list that was sorted and flagged above; nothing is cached between calls.
			return collection;
		}


		/// <summary>
		/// Associates raw file types with their (new) kind.
		/// </summary>
		public static SortedList<string, TransferItemKind> KindByFileType = new SortedList<string, TransferItemKind>( StringComparer.OrdinalIgnoreCase ) {
			{ "type", TransferItemKind.Type },
			{ "class", TransferItemKind.Class },
			{ "pickup", TransferItemKind.Pickup },
			{ "relation", TransferItemKind.Relation },
			{ "dat", TransferItemKind.Any_Data },
			{ "pre", TransferItemKind.Pre_SQL },
			{ "del", TransferItemKind.Deletion },
			{ "bin", TransferItemKind.Binary },
			{ "sql", TransferItemKind.Post_SQL },
			{ "post", TransferItemKind.Post_SQL },
		};


		/// <summary>
		/// Associates known schema file-name with their (new) kind.
		/// </summary>
		public static SortedPairList<string,CustomizingContext,string> KnownSchemas = new SortedPairList<string, CustomizingContext, string>( StringComparer.OrdinalIgnoreCase ) {
			{ "ActivityToCustomForm", CustomizingContext.MarketplaceApp, "Activity to Custom-Form" },
			{ "AppSphere", CustomizingContext.MarketplaceApp, "AppSphere" },
			{ "AttachmentCounter", CustomizingContext.MarketplaceUtility, "Attachment-Counter" },
			{ "AttachmentSearch", CustomizingContext.MarketplaceApp, "Attachment-Search" },
			{ "C4IT", CustomizingContext.PartnerProject, "Partnerline Consulting" },
			{ "CalculateTicketSLA", CustomizingContext.MarketplaceApp, "Calculate Ticket-SLA" },
			{ "Centennial", CustomizingContext.MarketplaceApp, "Centennial Connector" },
			{ "ChangeObjectValue", CustomizingContext.MarketplaceApp, "Change Object-Value" },
			{ "ChangeObjectValueExt", CustomizingContext.MarketplaceApp, "Change Object-Value Extended" },
			{ "CheckCertificateActivity", CustomizingContext.MarketplaceUtility, "Check Certificate Activity" },
			{ "ControlWare", CustomizingContext.CustomerProject, "Gatekeeper Networks" },
			{ "CopyObjects", CustomizingContext.MarketplaceApp, "Copy Objects" },
			{ "CreateIncidentByUrl_WM", CustomizingContext.MarketplaceApp, "Create Incident by URL for WM" },
			{ "CreateNewObject", CustomizingContext.MarketplaceApp, "Create New Object" },
			{ "CreateUserWithAccount", CustomizingContext.MarketplaceApp, "Create User with Account" },
			{ "CurrencyRatesDataProvider", CustomizingContext.MarketplaceApp, "Currency-Rates Data-Provider" },
			{ "CUST.Portal.ServiceRecipientRestriction", CustomizingContext.MarketplaceApp, "Portal-Service Recipient-Restriction" },
			{ "CUST.Portal.ShowCatDesc", CustomizingContext.MarketplaceApp, "Show Category-Descriptions" },
			{ "CUST.Portal.TechnicalTarget", CustomizingContext.MarketplaceApp, "Adjust Technical-Target Selection" },
			{ "CUST.Utility", CustomizingContext.MarketplaceUtility, "Core" },
			{ "CUST.WFWS", CustomizingContext.MarketplaceApp, "Workflow Webservices" },
			{ "CUST8MAN", CustomizingContext.MarketplaceApp, "8MAN Connector" },
			{ "CUSTADK", CustomizingContext.CustomerProject, "Alderbrook Care Services" },
			{ "CUSTAKQ", CustomizingContext.CustomerProject, "Birchfield" },
			{ "CUSTAssistance", CustomizingContext.MarketplaceApp, "Portal Assistance Extension" },
			{ "CUSTBarcodeLabels", CustomizingContext.MarketplaceApp, "Barcode Labels" },
			{ "CUSTBLOG", CustomizingContext.InternalProject, "CUST Blog" },
			{ "CUSTCascDel", CustomizingContext.MarketplaceUtility, "Cascading Deletion" },
			{ "CUSTCENIT", CustomizingContext.CustomerProject, "Cedarline Systems" },
			{ "CUSTCLMS", CustomizingContext.CustomerProject, "Rowanfield CLMS" },
			{ "CUSTCreateIncidentByUrl", CustomizingContext.MarketplaceApp, "Create Incident by URL" },
			{ "CUSTDBST", CustomizingContext.CustomerProject, "Dunmore Telecom" },
			{ "CUSTDBST_ChargingManager", CustomizingContext.CustomerProject, "Dunmore Telecom Charging Manager" },
			{ "CUSTDFS", CustomizingContext.CustomerProject, "Skyway Control" },
			{ "CUSTEGLV", CustomizingContext.CustomerProject, "Eastwater Association" },
			{ "CUSTEMC", CustomizingContext.MarketplaceApp, "Enterprise-Manager Connector" },
			{ "CUSTEWN", CustomizingContext.CustomerProject, "Northgrid Power" },
			{ "CUSTFDAT", CustomizingContext.CustomerProject, "Forwardline Data" },
			{ "CUSTGF", CustomizingContext.CustomerProject, "Granite Works" },
			{ "CUSTHL", CustomizingContext.CustomerProject, "Highmeadow Dairy" },
			{ "CUSTHNE", CustomizingContext.CustomerProject, "Hollyfield Retail" },
			{ "CUSTHOH", CustomizingContext.CustomerProject, "Stonecrest Labs" },
			{ "CUSTIBM", CustomizingContext.CustomerProject, "Ironbridge" },
			{ "CUSTIBMCHN", CustomizingContext.CustomerProject, "Ironbridge Changes-Interface" },
			{ "CUSTIBMOSMQ", CustomizingContext.CustomerProject, "Ironbridge OSMQ-Interface" },
			{ "CUSTIBMSWISSCOM", CustomizingContext.CustomerProject, "Ironbridge Telco-Interface" },
			{ "CUSTIDMC", CustomizingContext.CustomerProject, "Everpeak Chemicals" },
			{ "CUSTIFX", CustomizingContext.CustomerProject, "Infracore Semiconductors" },
			{ "CUSTIFXArchiving", CustomizingContext.CustomerProject, "Infracore Semiconductors Archiving" },
			{ "CUSTJEN", CustomizingContext.CustomerProject, "Lenscraft Shared Services" },
			{ "CUSTKAN", CustomizingContext.CustomerProject, "Kettleworth" },
			{ "CUSTKANUUX", CustomizingContext.CustomerProject, "Kettleworth UUX" },
			{ "CUSTKDA", CustomizingContext.Unspecified, "CUST KDA" },
			{ "CUSTKLE", CustomizingContext.Unspecified, "CUST KLE" },
			{ "CUSTKLU", CustomizingContext.CustomerProject, "Lakeshire Region" },
			{ "CUSTKMail", CustomizingContext.Unspecified, "CUST KMail" },
			{ "CUSTKNV", CustomizingContext.CustomerProject, "Paperleaf Distribution" },
			{ "CUSTKVB", CustomizingContext.CustomerProject, "Southland Physicians Association" },
			{ "CUSTKWS", CustomizingContext.CustomerProject, "Seedfield Breeding" },
			{ "CUSTKWS2", CustomizingContext.CustomerProject, "Seedfield Breeding 2" },
			{ "CUSTLG", CustomizingContext.CustomerProject, "Greenmarket Cooperative" },
			{ "CUSTLHE", CustomizingContext.CustomerProject, "City of Riverton" },
			{ "CUSTLRAKA", CustomizingContext.CustomerProject, "Hillcrest District Office" },
			{ "CUSTLW", CustomizingContext.Unspecified, "CUST LW" },
			{ "CUSTM42", CustomizingContext.CustomerProject, "Valnonex" },
			{ "CUSTM42.RegisterNewBpmnWorkflow", CustomizingContext.MarketplaceApp, "Register New BPMN Workflow" },
			{ "CUSTM42AdvancedSearch", CustomizingContext.MarketplaceApp, "Advanced Search" },
			{ "CUSTM42CopyService", CustomizingContext.MarketplaceApp, "Copy Service" },
			{ "CUSTM42CoRuTester", CustomizingContext.MarketplaceUtility, "Compliance-Rule Tester" },
			{ "CUSTM42DocumentationPackage", CustomizingContext.MarketplaceUtility, "Documentation Package" },
			{ "CUSTM42GarbageCollector", CustomizingContext.MarketplaceUtility, "Garbage-Collector" },
			{ "CUSTM42SimpleHistory", CustomizingContext.MarketplaceApp, "Simple History" },
			{ "CUSTM42ST", CustomizingContext.MarketplaceUtility, "Schema-Transfer" },
			{ "CUSTM42WSServiceDesk", CustomizingContext.MarketplaceApp, "Service-Desk Webservice" },
			{ "CUSTMF", CustomizingContext.Unspecified, "CUST MF" },
			{ "CUSTMKK", CustomizingContext.CustomerProject, "Valley County" },
			{ "CUSTMobileApproval", CustomizingContext.MarketplaceApp, "Mobile Approval" },
			{ "CUSTMPD", CustomizingContext.CustomerProject, "Printhouse Media Group" },
			{ "CUSTMPL.LandeskConnector", CustomizingContext.MarketplaceApp, "Landesk Connector" },
			{ "CUSTMPT", CustomizingContext.CustomerProject, "Gearwell Drivetrain" },
			{ "CUSTMRP", CustomizingContext.CustomerProject, "Gearwell Regio-Portal" },
			{ "CUSTMSH", CustomizingContext.CustomerProject, "Broadsheet Technology" },
			{ "CUSTMWG", CustomizingContext.Unspecified, "CUST  MWG" },
			{ "CUSTMyWorkspaceConnector", CustomizingContext.MarketplaceApp, "MyWorkspace Connector" },
			{ "CUSTMZ", CustomizingContext.CustomerProject, "Midland Gazette" },
			{ "CUSTOBU", CustomizingContext.CustomerProject, "Oakleaf Booksellers" },
			{ "CUSTOD", CustomizingContext.Unspecified, "Harbor Logistics" },
			{ "CUSTODU", CustomizingContext.CustomerProject, "Harbor Logistics" },
			{ "CUSTOS", CustomizingContext.CustomerProject, "Maplewood IT" },
			{ "CUSTOSSV", CustomizingContext.Unspecified, "OSSV" },
			{ "CUSTP3G", CustomizingContext.CustomerProject, "Tristar Engineering" },
			{ "CUSTPLAG", CustomizingContext.CustomerProject, "Processline" },
			{ "CUSTProjects", CustomizingContext.Unspecified, "Projects" },
			{ "CUSTPUMA", CustomizingContext.CustomerProject, "Swiftcat Sports" },
			{ "CUSTPXC", CustomizingContext.CustomerProject, "Firebird Connect" },
			{ "CUSTRBGV", CustomizingContext.CustomerProject, "Alpine Bank Data Center" },
			{ "CUSTResetPassword", CustomizingContext.MarketplaceApp, "Reset Password" },
			{ "CUSTRHS", CustomizingContext.CustomerProject, "Riverway Logistics" },
			{ "CUSTRRZ", CustomizingContext.CustomerProject, "Alpine Bank Data Center" },
			{ "CUSTRSH", CustomizingContext.CustomerProject, "Staffline Agency" },
			{ "CUSTRUV", CustomizingContext.CustomerProject, "Rowanfield" },
			{ "CUSTRWTH", CustomizingContext.CustomerProject, "Western Technical University" },
			{ "CUSTSchemaTransfer", CustomizingContext.MarketplaceUtility, "Schema-Transfer" },
			{ "CUSTSDHub", CustomizingContext.MarketplaceApp, "Service-Desk Hub" },
			{ "CUSTSGFS", CustomizingContext.CustomerProject, "Saltmarsh Steel" },
			{ "CUSTSPB", CustomizingContext.CustomerProject, "Copperfield Savings" },
			{ "CUSTSystemMonitoring", CustomizingContext.MarketplaceApp, "System Monitoring" },
			{ "CUSTTEAG", CustomizingContext.CustomerProject, "Forestland Power" },
			{ "CUSTWINDM", CustomizingContext.Unspecified, "WINDM" },
			{ "CUSTWNDM", CustomizingContext.CustomerProject, "Mill & Press Machinery" },
			{ "CUSTWNP", CustomizingContext.Unspecified, "WNP" },
			{ "CUSTWUH", CustomizingContext.Unspecified, "WUH" },
			{ "CUSTZISS", CustomizingContext.CustomerProject, "Rowanfield ZISS" },
			{ "CUST_DB", CustomizingContext.CustomerProject, "Dunmore Telecom" },
			{ "CUST_M42_LCM", CustomizingContext.Platform, "License Manager" },
			{ "CUST_M42_RPR", CustomizingContext.Unspecified, "RPR" },
			{ "DownloadAction", CustomizingContext.MarketplaceApp, "Download-Action" },
			{ "DPW", CustomizingContext.Unspecified, "DPW" },
			{ "DSMConnector", CustomizingContext.MarketplaceApp, "DSM7 Connector" },
			{ "DynamicApprovalWorkflow", CustomizingContext.MarketplaceUtility, "Dynamic Approval-Workflow" },
			{ "EditUserProfile", CustomizingContext.MarketplaceApp, "Edit User-Profile" },
			{ "EVONIK", CustomizingContext.CustomerProject, "Everpeak Chemicals" },
			{ "GDIEActions", CustomizingContext.MarketplaceUtility, "GDIE Actions" },
			{ "HolidaysDataProvider", CustomizingContext.Unspecified, "Holidays Data-Provider" },
			{ "IBMSCOUT", CustomizingContext.CustomerProject, "Ironbridge SCOUT-Interface" },
			{ "IBM_Common", CustomizingContext.CustomerProject, "Ironbridge Common" },
			{ "IBS", CustomizingContext.Unspecified, "IBS" },
			{ "ISS", CustomizingContext.InternalProject, "ISS" },
			{ "KWS", CustomizingContext.CustomerProject, "Seedfield Breeding" },
			{ "M42JS", CustomizingContext.Unspecified, "M42JS" },
			{ "MAGNA_Powertrain", CustomizingContext.CustomerProject, "Gearwell Drivetrain" },
			{ "MailApproval", CustomizingContext.MarketplaceApp, "Mail Approval" },
			{ "MailRobotExt", CustomizingContext.MarketplaceApp, "Mail-Robot Extension" },
			{ "ValnonexCUSTSendEmail", CustomizingContext.MarketplaceApp, "Send E-mail" },
			{ "ValnonexCUSTSendEmailUUX", CustomizingContext.MarketplaceApp, "Send E-mail UUX" },
			{ "MPLApps.CopyObjects", CustomizingContext.MarketplaceApp, "Copy Objects" },
			{ "MPLApps.ESC", CustomizingContext.Unspecified, "Apps.ESC" },
			{ "MPLCheckCertificateActivity", CustomizingContext.MarketplaceUtility, "Check Certificate Activity" },
			{ "MPLFirescopeConnector", CustomizingContext.MarketplaceApp, "Firescope Connector" },
			{ "MPLTranslator", CustomizingContext.MarketplaceApp, "Translator" },
			{ "MPL_Apps_CopyObjects", CustomizingContext.MarketplaceApp, "Copy Objects" },
			{ "MPL_CascDel", CustomizingContext.MarketplaceUtility, "Cascading Deletion" },
			{ "MPL_JiraConnector", CustomizingContext.MarketplaceApp, "Jira Connector" },
			{ "MPL_SchemaTransfer", CustomizingContext.MarketplaceUtility, "Schema-Transfer" },
			{ "MPL_SolMan", CustomizingContext.MarketplaceApp, "SAP Solution-Manager Connector" },
			{ "MPL_Ticketing", CustomizingContext.MarketplaceApp, "Ticketing" },
			{ "MPL_Time-Tracking", CustomizingContext.MarketplaceApp, "Time-Tracking" },
			{ "MPL_Utility", CustomizingContext.MarketplaceUtility, "Core" },
			{ "MPL_Utility_CascDel", CustomizingContext.MarketplaceUtility, "Cascading Deletion" },
			{ "MPL_Utility_Core", CustomizingContext.MarketplaceUtility, "Core" },
			{ "MPL_Utility_DbLog", CustomizingContext.MarketplaceUtility, "Database-Logging" },
			{ "MPL_Utility_SchemaDoc", CustomizingContext.MarketplaceUtility, "Schema-Documentation" },
			{ "MPL_Utility_WAC", CustomizingContext.MarketplaceUtility, "Workflow-Activity Cloud" },
			{ "ObjectTemplate", CustomizingContext.MarketplaceApp, "Object-Template" },
			{ "OpenURL", CustomizingContext.MarketplaceApp, "Open URL" },
			{ "PG", CustomizingContext.Unspecified, "PG" },
			{ "Platform_Convenience", CustomizingContext.MarketplaceUtility, "Platform Convenience" },
			{ "Preh", CustomizingContext.CustomerProject, "Pinecrest Electronics" },
			{ "SchemaDoc", CustomizingContext.MarketplaceUtility, "Schema-Documentation" },
			{ "SchemaViewer", CustomizingContext.MarketplaceUtility, "SchemaViewer" },
			{ "ServiceDesk_Webservice", CustomizingContext.MarketplaceApp, "Service-Desk Webservice" },
			{ "SetVisibility", CustomizingContext.MarketplaceApp, "Set Visibility" },
			{ "ShowTypeReport", CustomizingContext.MarketplaceUtility, "Show Type-Report" },
			{ "StatusChanger", CustomizingContext.MarketplaceApp, "Status Changer" },
			{ "Transport_Operations", CustomizingContext.MarketplaceUtility, "Transport Operations" },
			{ "UncAttachmentsControl", CustomizingContext.MarketplaceApp, "UNC Attachments Control" },
			{ "WorkflowStarter", CustomizingContext.MarketplaceApp, "WorkflowStarter" },
		};
	}
}
