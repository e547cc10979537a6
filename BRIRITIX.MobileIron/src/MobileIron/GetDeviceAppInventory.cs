/*
 * Workflow activity that fetches the app inventory of one device from the MobileIron server and
 * merges it into a shared semicolon-separated CSV file named by
 * GlobalConfig.FileMobileApplicationInventory. Before the request it rereads that file and keeps
 * the rows of other devices, dropping the header, blank lines and every row containing the
 * requested UUID. After a 200 response it appends the newly read inventory rows and writes the
 * whole file back. Other status codes leave the file as it was and are logged.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;

namespace BRIRITIX.MobileIron
{
    public sealed class GetDeviceAppInventory : CodeActivity
    {
        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<string> Server { get; set; }

        [Category("01 Server Options")]
        public InArgument<int> Port { get; set; }

        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<string> User { get; set; }

        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<string> Password { get; set; }

        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<Guid> DeviceUUID { get; set; }

        /// <summary>
        /// AdminSpaceID is optional and is passed straight through to the inventory request.
        /// </summary>
        [Category("01 Server Options")]
        public InArgument<int> AdminSpaceID { get; set; }

        [Category("02 Response")]
        public OutArgument<bool> Successfully { get; set; }

        [Category("02 Response")]
        public OutArgument<string> ErrorDescription { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            //Nehme die übergebenen Argumente
            string mobileIronHost = context.GetValue(this.Server);
            int mobileIronPort = context.GetValue(this.Port);
            string mobileIronUser = context.GetValue(this.User);
            string mobileIronPassword = context.GetValue(this.Password);
            Guid deviceUUID = context.GetValue(this.DeviceUUID);
            int adminSpaceID = context.GetValue(this.AdminSpaceID);

            //Es muss immer die Konfiguration aus der Datei geladen werden, sofern dies nicht schon zuvor passiert ist.
            if (!GlobalConfig.ConfigIsInitialized)
            {
                GlobalConfig.InitializeConfig();
            }

            string fileDeviceAppInventory = GlobalConfig.FileMobileApplicationInventory;
            string fileDeviceAppInventBody = string.Empty;

            // Schaue ob schon ein letztes Result vorliegt. Datenentnahme, falls vorhanden.
            if (File.Exists(fileDeviceAppInventory))
            {
                using (StreamReader sr = new StreamReader(fileDeviceAppInventory))
                {
                    string line = string.Empty;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Eintrag muss drin, darf aber nicht die gleiche UUID haben
                        if (!line.Contains(deviceUUID.ToString()))
                        {
                            // The header is skipped here and prepended once below, so repeated
                            // runs never pile up header copies. For example, if the file holds the
                            // header, a row for device A and a row for device B, a run for B keeps
                            // only the A row.
                            if (line.Trim() != "" && line != "DeviceUUID;RequestTimeStamp;name;identifier;manufacturer;version;platformType;status;vpnname")
                            {
                                fileDeviceAppInventBody = fileDeviceAppInventBody + line + "\r\n";
                            }
                        }
                    }

                    sr.Close();
                }
            }

            // Each kept line already ends in \r\n, so the new rows start on a fresh line, and when
            // no file exists the body is just the header.
            fileDeviceAppInventBody = "DeviceUUID;RequestTimeStamp;name;identifier;manufacturer;version;platformType;status;vpnname\r\n" + fileDeviceAppInventBody;

            // Führe Web-Request aus
            JsonReqObj jsonReqObj = MobileIronFunctions.GetDeviceAppInventory(mobileIronHost, mobileIronPort, mobileIronUser, mobileIronPassword, deviceUUID, adminSpaceID);

            // The status is copied into an HttpReqObj because SaveHttpReqObjToFile is given that
            // type, and its body becomes the complete file content.
            HttpReqObj httpReqObj = new HttpReqObj();
            httpReqObj.StatusCode = jsonReqObj.StatusCode;
            httpReqObj.StatusDescription = jsonReqObj.StatusDescription;

            if (jsonReqObj.StatusCode == 200)
            {
                // Stelle aktuelles Ergebnis an Datensatz voran und Speichere Datei ab. CSV-Datei.
                string apps = MobileIronFunctions.ReadDeviceAppInventoryData(jsonReqObj);
                httpReqObj.HttpReqResponseBody = fileDeviceAppInventBody + apps;
                MobileIronFunctions.SaveHttpReqObjToFile(fileDeviceAppInventory, httpReqObj);

                //Erfolgreich, wenn der Server die Inventur meldet (kein Fehlertext)
                this.Successfully.Set(context, apps != null && MobileIronFunctions.SaveHttpReqObjToFile(fileDeviceAppInventory, httpReqObj));
            }
            else
            {
                //Nicht erfolgreich
                this.Successfully.Set(context, false);
                this.ErrorDescription.Set(context, httpReqObj.StatusDescription);
                ErrorLog.WriteToLog(httpReqObj.StatusDescription, 1);
            }
        }
    }
}
