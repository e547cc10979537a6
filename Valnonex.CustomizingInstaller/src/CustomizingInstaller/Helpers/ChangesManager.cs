/*
 * Records an installer run as a change-log object in the data layer. WriteDocumentationOfChange
 * initializes the data layer and checks that the change-log type exists in the schema. It then
 * fills the name, description, date and user from app settings and the current Windows identity.
 * WriteChanges creates the object and adds one numbered fragment per change entry, with each
 * fragment's type chosen from the entry text by GetFileType. Nothing is written when the argument
 * is null or the type is missing from the schema.
 */
using System;
using System.Configuration;
using update4u.SPS.DataLayer;

using CustomizingInstaller.DataContracts;

namespace CustomizingInstaller.Helpers
{
	public class ChangesManager
	{
		public static void WriteDocumentationOfChange(ChangeLogObject changeObj)
		{
			// Runs before the check, so ChangeManagerExists reads the schema through an
			// initialized data layer; it runs even when changeObj is null.
			DataLayerHelper.InitializeDataLayer();
			if (changeObj != null && ChangeManagerExists())
			{
				// A missing setting yields null, which string.Format and concatenation render as
				// empty text, giving a name such as " - feature".
				string companyName = ConfigurationManager.AppSettings["companyName"];
                string featureName = ConfigurationManager.AppSettings["featureName"];
                string defaultContent = string.Format("Customizing installer installed '{0}': '{1}'.", companyName, featureName);

				changeObj.Description = defaultContent;
                changeObj.Name = companyName + " - " + featureName;
				changeObj.ChangeDate = DateTime.Now;
				// This is the Windows account the installer process runs under, not a value taken
				// from changeObj.
				changeObj.User = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
				
				WriteChanges(changeObj);
			}
		}

		/// <summary>
		/// Gates all writing: when the schema lacks the change-log type, WriteDocumentationOfChange
		/// does nothing.
		/// </summary>
		public static bool ChangeManagerExists()
		{
			bool retVal = false;
			retVal = SPSDataEngineSchemaReader.TypeExists("CUSTU4UCustomizingChangeLogType");
			return retVal;
		}

		private static void WriteChanges(ChangeLogObject obj)
		{
			SPSObject documentationObj = ObjectBroker.CreateObject(SPSDataEngineSchemaReader.TypeGetIDFromName("CUSTU4UCustomizingChangeLogType"), Guid.NewGuid());
			documentationObj["CUSTU4UCustomizingChangeLogClassBase"]["Name"] = obj.Name;
			documentationObj["CUSTU4UCustomizingChangeLogClassBase"]["Description"] = obj.Description;
			documentationObj["CUSTU4UCustomizingChangeLogClassBase"]["Owner"] = obj.User;
			documentationObj["CUSTU4UCustomizingChangeLogClassBase"]["ChangeDate"] = obj.ChangeDate;
			documentationObj["CUSTU4UCustomizingChangeLogClassBase"]["ReleaseState"] = Custu4UCustomizingPickupReleaseState.Abgeschlossen;

            // Update is called once for the header and again after each fragment, so N entries
            // cause N+1 updates.
            documentationObj.Update();
            int index = 0;
			foreach (ChangeLogEntry entry in obj.ChangeEntries)
			{
				// Position is 1-based: the first entry gets 1 and the third gets 3.
				index++;
                System.Data.DataRow row = documentationObj.CreateFragment("CUSTU4UCustomizingChangeLogClassEntry", Guid.NewGuid());
                row["Change"] = entry.ChangeDescription;
                row["Position"] = index;
				// The type is derived from the entry text, e.g. "Deleted: C:\x\a.dll" ends in
				// ".dll" and maps to Binaries.
				row["Type"] = GetFileType(entry.ChangeDescription);
				documentationObj.AddFragment("CUSTU4UCustomizingChangeLogClassEntry", row);
                documentationObj.Update();
			}
		}

		/// <summary>
		/// The first matching rule wins. ".ascx" and ".rdl" match anywhere in the text, so
		/// "a.rdl.bak" maps to Reports. The other rules test the suffix case-sensitively, so
		/// "A.DLL" maps to Undefiniert. A null path throws.
		/// </summary>
		private static Custu4UCustomizingPickupChangeLogEntryType GetFileType(string filePath)
		{
			Custu4UCustomizingPickupChangeLogEntryType retVal = Custu4UCustomizingPickupChangeLogEntryType.Undefiniert;
			if (filePath.Contains(".ascx"))
			{
				retVal = Custu4UCustomizingPickupChangeLogEntryType.Dialog;
			}
			else if (filePath.Contains(".rdl"))
			{
				retVal = Custu4UCustomizingPickupChangeLogEntryType.Reports;
			}
			else if (filePath.EndsWith(".dll"))
			{
				retVal = Custu4UCustomizingPickupChangeLogEntryType.Binaries;
			}
			else if (filePath.EndsWith(".txt"))
			{
				// ".txt" maps to the same value as the fallback branch.
				retVal = Custu4UCustomizingPickupChangeLogEntryType.Undefiniert;
			}
			else if (filePath.EndsWith(".dat") || filePath.EndsWith(".post") || filePath.EndsWith(".pre")				
						|| filePath.EndsWith(".class")	|| filePath.EndsWith(".pickup") || filePath.EndsWith(".type"))
			{
				retVal = Custu4UCustomizingPickupChangeLogEntryType.Schema;
			}
			else
			{
				retVal = Custu4UCustomizingPickupChangeLogEntryType.Undefiniert;
			}
			return retVal;
		}
        
	}
}
