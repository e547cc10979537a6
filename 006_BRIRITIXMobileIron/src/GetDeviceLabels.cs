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

        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<Guid> ConfigurationSiteID { get; set; }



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
            Guid ConfigurationSiteID = context.GetValue(this.ConfigurationSiteID);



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
                        if ((!sWholeLine.Contains(DeviceUUID.ToString())) && (sWholeLine != "MobileIronSitConfigurationID;DeviceUUID;LabelID;RequestTimeStamp"))
                        {
                            csvToWrite = csvToWrite + sWholeLine + "\r\n";
                        }
                    }
                    sr.Close();
                }

            }

            csvToWrite = "MobileIronSitConfigurationID;DeviceUUID;LabelID;RequestTimeStamp\r\n" + csvToWrite;


            {
                try
                {

                    JsonReqObj jsonReqObj = MobileIronFunctions.GetAllDeviceLabels(Server, Port, User, Password, AdminSpaceID, DeviceUUID);

                    if (jsonReqObj.StatusCode == 200)
                    {
                        HttpReqObj httpReqObj = new HttpReqObj();
                        httpReqObj.StatusCode = jsonReqObj.StatusCode;
                        httpReqObj.StatusDescription = jsonReqObj.StatusDescription;

                        csvToWrite = csvToWrite + (MobileIronFunctions.ReadAllDeviceLabelsData(jsonReqObj, ConfigurationSiteID, DeviceUUID)).Replace("\"", "'");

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

                    ErrorLog.WriteToLog(e.ToString(), 3);
                    Successfully.Set(context, false);
                }

            }
        }
    }
}
