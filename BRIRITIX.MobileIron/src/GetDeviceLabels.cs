/*
 * Rebuilds a shared semicolon-separated CSV of device labels for one device. Execute keeps the
 * existing rows that neither contain the device's UUID nor equal the header, and puts the header
 * back on top. It then fetches the labels through MobileIronFunctions. On HTTP 200 it appends the
 * parsed rows, with double quotes turned into single quotes, and saves the text through
 * SaveHttpReqObjToFile. A non-200 reply or an exception inside the request, parsing or save sets
 * Successfully to false and logs the cause.
 */
using System;
using System.Linq;
using System.Json;
using System.Activities;
using System.ComponentModel;
using System.IO;

namespace BRIRITIX.MobileIron
{
    public sealed class GetDeviceLabels : CodeActivity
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

        [Category("01 Server Options")]
        public InArgument<int> AdminSpaceID { get; set; }

        /// <summary>
        /// Passed into ReadAllDeviceLabelsData together with the device UUID to build the new rows.
        /// </summary>
        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<Guid> ConfigurationSiteID { get; set; }



        [Category("02 Response")]
        public OutArgument<bool> Successfully { get; set; }

        [Category("02 Response")]
        public OutArgument<string> ErrorDescription { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            string mobileIronHost = context.GetValue(this.Server);
            int mobileIronPort = context.GetValue(this.Port);
            string mobileIronUser = context.GetValue(this.User);
            string mobileIronPassword = context.GetValue(this.Password);
            Guid deviceUUID = context.GetValue(this.DeviceUUID);
            int adminSpaceID = context.GetValue(this.AdminSpaceID);
            Guid configurationSiteID = context.GetValue(this.ConfigurationSiteID);



            if (!GlobalConfig.ConfigIsInitialized)
            {
                GlobalConfig.InitializeConfig();
            }

            string fileDeviceLabels = GlobalConfig.FileDeviceLabels;

            string csvToWrite = String.Empty;

            if (File.Exists(fileDeviceLabels))
            {
                //Zeilen entfernen und in CSV neu schreiben
                using (StreamReader sr = new StreamReader(fileDeviceLabels))
                {
                    string sWholeLine = String.Empty;

                    while ((sWholeLine = sr.ReadLine()) != null)
                    {
                        // Unlike the app inventory filter, blank lines are kept here; only lines
                        // containing the UUID's lowercase hyphenated text, or exactly equal to the
                        // header, are dropped.
                        if ((!sWholeLine.Contains(deviceUUID.ToString())) && (sWholeLine != "MobileIronSitConfigurationID;DeviceUUID;LabelID;RequestTimeStamp"))
                        {
                            csvToWrite = csvToWrite + sWholeLine + "\r\n";
                        }
                    }
                    sr.Close();
                }

            }

            // The header is prepended after filtering, so it appears once however many times the
            // old file held it.
            csvToWrite = "MobileIronSitConfigurationID;DeviceUUID;LabelID;RequestTimeStamp\r\n" + csvToWrite;


            {
                // The try covers only the request, parsing and save; a failure while reading the
                // existing file above is not caught here.
                try
                {

                    JsonReqObj jsonReqObj = MobileIronFunctions.GetAllDeviceLabels(mobileIronHost, mobileIronPort, mobileIronUser, mobileIronPassword, adminSpaceID, deviceUUID);

                    if (jsonReqObj.StatusCode == 200)
                    {
                        HttpReqObj httpReqObj = new HttpReqObj();
                        httpReqObj.StatusCode = jsonReqObj.StatusCode;
                        httpReqObj.StatusDescription = jsonReqObj.StatusDescription;

                        // Every double quote in the parsed rows becomes a single quote; the kept
                        // old rows do not go through this replacement.
                        csvToWrite = csvToWrite + MobileIronFunctions.ReadAllDeviceLabelsData(jsonReqObj, configurationSiteID, deviceUUID).Replace("\"", "'");

                        httpReqObj.HttpReqResponseBody = csvToWrite;
                        Successfully.Set(context, MobileIronFunctions.SaveHttpReqObjToFile(fileDeviceLabels, httpReqObj));
                    }
                    else
                    {
                        Successfully.Set(context, false);
                        ErrorDescription.Set(context, jsonReqObj.StatusDescription);

                        ErrorLog.WriteToLog(jsonReqObj.StatusDescription, 1);
                    }

                }
                catch (Exception e)
                {

                    // Only the log receives the exception text; ErrorDescription stays unassigned
                    // on this path.
                    ErrorLog.WriteToLog(e.ToString(), 3);
                    Successfully.Set(context, false);
                }

            }
        }
    }
}
