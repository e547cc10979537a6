/*
 * Workflow activity that downloads the full-field hardware inventory of all devices, filtered by
 * State, from a MobileIron server and saves it unchanged as a CSV at the path from GlobalConfig.
 * It follows the same delete-then-fetch order as the other export activities. Unlike them, it
 * builds no header and adds no configuration id: the HttpReqObj from
 * MobileIronFunctions.GetAllFieldFiles is written as returned.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;

namespace BRIRITIX.MobileIron
{
    public sealed class GetAllDevicesHardwareInventoryFile : CodeActivity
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

        [Category("01 Server Options")]
        public InArgument<String> State { get; set; }


        [Category("02 Response")]
        public OutArgument<Boolean> Successfully { get; set; }

        [Category("02 Response")]
        public OutArgument<String> ErrorDescription { get; set; }

        /// <summary>
        /// Set at the start of Execute, before any deletion or request, so callers get the path
        /// even when the run fails and no file was written.
        /// </summary>
        [Category("02 Response")]
        public OutArgument<String> CSVFilePath { get; set; }

        #endregion Properties

        protected override void Execute(CodeActivityContext context)
        {
            String server = context.GetValue(this.Server);
            int port = context.GetValue(this.Port);
            String user = context.GetValue(this.User);
            String password = context.GetValue(this.Password);
            int adminSpaceID = context.GetValue(this.AdminSpaceID);
            // Forwarded to GetAllFieldFiles as is; it is null when the argument is not bound.
            String state = context.GetValue(this.State);

            if (!GlobalConfig.ConfigIsInitialized)
                GlobalConfig.InitializeConfig();

            String strFileMobileDevicesAllFieldsInventory = GlobalConfig.FileMobileDevicesAllFieldsInventory;

            this.CSVFilePath.Set(context, strFileMobileDevicesAllFieldsInventory);

            if (File.Exists(strFileMobileDevicesAllFieldsInventory))
            {
                try
                {
                    File.Delete(strFileMobileDevicesAllFieldsInventory);
                }
                catch (Exception ex)
                {
                    this.Successfully.Set(context, false);

                    ErrorLog.WriteToLog(ex.ToString(), Convert.ToInt32(ADAPConstEnum.Error));
                }
            }

            // Only reached with no file present. A failed delete above leaves the old file, skips
            // the download and leaves Successfully false.
            if (!File.Exists(strFileMobileDevicesAllFieldsInventory))
            {
                try
                {
                    HttpReqObj httpOutputKVPObject = MobileIronFunctions.GetAllFieldFiles(server, port, user, password, adminSpaceID, state);

                    if (httpOutputKVPObject.StatusCode == 200)
                    {
                        // Success depends on writing the file, not only on the 200 status.
                        this.Successfully.Set(context, MobileIronFunctions.SaveHttpReqObjToFile(strFileMobileDevicesAllFieldsInventory, httpOutputKVPObject));
                    }
                    else
                    {
                        // On a non-200 reply the status description is both returned in
                        // ErrorDescription and logged as a warning. Exceptions caught below are
                        // logged but leave ErrorDescription unset.
                        this.Successfully.Set(context, false);
                        this.ErrorDescription.Set(context, httpOutputKVPObject.StatusDescription);
                        ErrorLog.WriteToLog(httpOutputKVPObject.StatusDescription, Convert.ToInt32(ADAPConstEnum.Warn));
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
