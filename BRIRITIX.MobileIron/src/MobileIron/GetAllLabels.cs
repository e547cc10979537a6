/*
 * Workflow activity that fetches all labels of an admin space from a MobileIron server and writes
 * them to a semicolon-separated file at GlobalConfig.FileAdminSpacesAllLabels. It runs the same
 * sequence as the device-space export: initialize GlobalConfig once and delete the previous file.
 * Only if that delete succeeded does it call MobileIronFunctions.GetAllAdminSpaceLabels, build a
 * header plus the rows from ReadAllAdminSpaceLabelsData (passing in ConfigurationSiteID) and save
 * them. Successfully carries the result, and ErrorDescription is set only when the server answers
 * with a status other than 200.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Data;
using System.Json;
using System.IO;

namespace BRIRITIX.MobileIron
{
    public sealed class GetAllLabels : CodeActivity
    {
        #region Properties

        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<String> Server { get; set; }

        [Category("01 Server Options")]
        public InArgument<int> Port { get; set; }

        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<String> User { get; set; }

        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<String> Password { get; set; }

        [Category("01 Server Options")]
        public InArgument<int> AdminSpaceID { get; set; }

        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<Guid> ConfigurationSiteID { get; set; }


        [Category("02 Response")]
        public OutArgument<Boolean> Successfully { get; set; }

        [Category("02 Response")]
        public OutArgument<String> ErrorDescription { get; set; }        

        #endregion Properties

        protected override void Execute(CodeActivityContext context)
        {
            String server = context.GetValue(this.Server);
            int port = context.GetValue(this.Port);
            String user = context.GetValue(this.User);
            String password = context.GetValue(this.Password);
            int adminSpaceID = context.GetValue(this.AdminSpaceID);
            Guid configurationSiteID = context.GetValue(this.ConfigurationSiteID);

            if (!GlobalConfig.ConfigIsInitialized)
                GlobalConfig.InitializeConfig();            

            // Read after the initialization check, so it is already a full path under
            // MobileIronFileImportDirectory.
            String strFileSpacesAllLabels = GlobalConfig.FileAdminSpacesAllLabels;

            if (File.Exists(strFileSpacesAllLabels))
            {
                try
                {
                    File.Delete(strFileSpacesAllLabels);
                }
                catch (Exception ex)
                {
                    // A failed delete sets Successfully false here. The existence check below then
                    // skips the request, so this value stands as the final result.
                    this.Successfully.Set(context, false);

                    ErrorLog.WriteToLog(ex.ToString(), Convert.ToInt32(ADAPConstEnum.Error));
                }
            }

            if (!File.Exists(strFileSpacesAllLabels))
            {
                try
                {
                    JsonReqObj jsonReqObject = MobileIronFunctions.GetAllAdminSpaceLabels(server, port, user, password, adminSpaceID);

                    if (jsonReqObject.StatusCode == 200)
                    {
                        HttpReqObj httpOutputKVPObject = new HttpReqObj();
                        httpOutputKVPObject.StatusCode = jsonReqObject.StatusCode;
                        httpOutputKVPObject.StatusDescription = jsonReqObject.StatusDescription;

                        // Eight header columns, each ending in a semicolon, followed by one
                        // newline before the data rows.
                        String body = "MobileIronSiteConfigurationID;";
                        body += "LabelID;";
                        body += "LabelName;";
                        body += "LabelDescription;";
                        body += "IsStatic;";
                        body += "Criteria;";
                        body += "DeviceCount;";
                        body += "SpaceID;";
                        body += Environment.NewLine;

                        // Double quotes in the row text become single quotes before saving, so a
                        // description He said "ok" is stored as He said 'ok'. The header is built
                        // earlier and is not affected.
                        body += MobileIronFunctions.ReadAllAdminSpaceLabelsData(jsonReqObject, configurationSiteID).Replace("\"", "'");

                        httpOutputKVPObject.HttpReqResponseBody = body;

                        this.Successfully.Set(context, MobileIronFunctions.SaveHttpReqObjToFile(strFileSpacesAllLabels, httpOutputKVPObject));
                    }
                    else
                    {
                        // On a non-200 reply no file is written; the status description goes to
                        // ErrorDescription and to the log as a warning.
                        this.Successfully.Set(context, false);
                        this.ErrorDescription.Set(context, jsonReqObject.StatusDescription);
                        ErrorLog.WriteToLog(jsonReqObject.StatusDescription, Convert.ToInt32(ADAPConstEnum.Warn));
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.WriteToLog(ex.ToString(), Convert.ToInt32(ADAPConstEnum.Error));
                    this.Successfully.Set(context, false);
                }
            }
        }
    }
}
