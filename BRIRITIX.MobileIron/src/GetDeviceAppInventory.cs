/*
 * Refreshes one device's rows in a shared semicolon-separated app inventory CSV. Execute keeps
 * every existing row that does not mention the device's UUID and puts the header back on top once.
 * It then requests the inventory through MobileIronFunctions. On HTTP 200 it appends the parsed
 * rows and hands the combined text to SaveHttpReqObjToFile; any other status skips the save and
 * reports the status description.
 */
using System;
using System.Linq;
using System.Json;
using System.IO;
using System.Activities;
using System.ComponentModel;


namespace BRIRITIX.MobileIron
{
    public sealed class GetDeviceAppInventory : CodeActivity
    {
        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<string> Server { get; set; }

        /// <summary>
        /// Optional; when unbound, GetValue yields 0, which is passed to the request unchanged.
        /// </summary>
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

        [Category("01 Server Options")]
        public InArgument<int> AdminSpaceID { get; set; }



        [Category("02 Response")]
        public OutArgument<bool> Successfully { get; set; }

        [Category("02 Response")]
        public OutArgument<string> ErrorDescription { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            string Server = context.GetValue(this.Server);
            int Port = context.GetValue(this.Port);
            string User = context.GetValue(this.User);
            string Password = context.GetValue(this.Password);
            Guid DeviceUUID = context.GetValue(this.DeviceUUID);
            int AdminSpaceID = context.GetValue(this.AdminSpaceID);


            // Configuration is loaded only when it is not yet marked initialized, and this must
            // happen before its file path is read.
            if (!GlobalConfig.ConfigIsInitialized)
            {
                GlobalConfig.InitializeConfig();
            }

            string fileMobileApplicationInventory = GlobalConfig.FileMobileApplicationInventory;

            string csvToWrite = String.Empty;

            // A missing file just leaves csvToWrite empty, so the result holds only the header and
            // the new rows.
            if (File.Exists(fileMobileApplicationInventory))
            {
                //Zeilen entfernen und in CSV neu schreiben
                using (StreamReader sr = new StreamReader(fileMobileApplicationInventory))
                {
                    string sWholeLine = String.Empty;

                    while ((sWholeLine = sr.ReadLine()) != null)
                    {
                        // Drops three kinds of line: any containing this device's UUID anywhere (a
                        // case-sensitive match on Guid.ToString's lowercase hyphenated form),
                        // blank or whitespace-only lines, and an exact copy of the header.
                        // Example: a file with a header, a row for A, a row for B and an empty
                        // line, run for A, keeps only B's row.
                        if ((!sWholeLine.Contains(DeviceUUID.ToString())) && (sWholeLine.Trim() != String.Empty) && (sWholeLine != "DeviceUUID;RequestTimeStamp;name;identifier;manufacturer;version;platformType;status;vpnname"))
                        {
                            csvToWrite = csvToWrite + sWholeLine + "\r\n";
                        }
                    }
                    sr.Close();
                }

            }

            // The header was filtered out above, so prepending it here yields exactly one header.
            csvToWrite = "DeviceUUID;RequestTimeStamp;name;identifier;manufacturer;version;platformType;status;vpnname\r\n" + csvToWrite;



            JsonReqObj jsonReqObj = MobileIronFunctions.GetDeviceAppInventory(Server, Port, User, Password, DeviceUUID, AdminSpaceID);

            HttpReqObj httpReqObj = new HttpReqObj();
            httpReqObj.StatusCode = jsonReqObj.StatusCode;
            httpReqObj.StatusDescription = jsonReqObj.StatusDescription;

            // Only 200 counts as success; every other code, including other 2xx codes, takes the
            // error branch.
            if (jsonReqObj.StatusCode == 200)
            {
                httpReqObj.HttpReqResponseBody = csvToWrite + MobileIronFunctions.ReadDeviceAppInventoryData(jsonReqObj);

                MobileIronFunctions.SaveHttpReqObjToFile(fileMobileApplicationInventory, httpReqObj);

                Successfully.Set(context, MobileIronFunctions.SaveHttpReqObjToFile(fileMobileApplicationInventory, httpReqObj));
            }
            else
            {
                Successfully.Set(context, false);
                ErrorDescription.Set(context, httpReqObj.StatusDescription);

                ErrorLog.WriteToLog(httpReqObj.StatusDescription, 1);
            }

        }


    }
}
