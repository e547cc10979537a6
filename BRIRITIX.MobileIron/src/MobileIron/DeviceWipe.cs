/*
 * Workflow activity that asks the MobileIron server to wipe one device, identified by its UUID,
 * through MobileIronFunctions.DeviceWipe. Execute reads the bound arguments and loads GlobalConfig
 * if no earlier activity has done so. It then sends the request and turns the returned status into
 * the Successfully and ErrorDescription outputs, also logging any failure to ErrorLog.
 */
using System;
using System.Activities;
using System.ComponentModel;

namespace BRIRITIX.MobileIron
{
    public sealed class DeviceWipe : CodeActivity
    {
        // Define an activity input argument of type string
        [RequiredArgument]
        [Category("01 Server Options")]
        public InArgument<string> Server { get; set; }

        /// <summary>
        /// Port has no RequiredArgument attribute, so it is the one server option a workflow may
        /// leave unbound.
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

            //Es muss immer die Konfiguration aus der Datei geladen werden, sofern dies nicht schon zuvor passiert ist.
            if (!GlobalConfig.ConfigIsInitialized)
            {
                GlobalConfig.InitializeConfig();
            }

            // Server, port, credentials and UUID are forwarded unchanged, and the request itself
            // is handled inside MobileIronFunctions.DeviceWipe, which hands back the status as a
            // JsonReqObj.
            JsonReqObj jsonReqObj = MobileIronFunctions.DeviceWipe(mobileIronHost, mobileIronPort, mobileIronUser, mobileIronPassword, deviceUUID);

            if (jsonReqObj.StatusCode == 200)
            {
                //Erfolgreich
                this.ErrorDescription.Set(context, jsonReqObj.StatusDescription);
                this.Successfully.Set(context, true);
            }
            else
            {
                //Nicht erfolgreich
                this.Successfully.Set(context, false);
                this.ErrorDescription.Set(context, jsonReqObj.StatusDescription);
                // ErrorDescription receives the status text in both branches, and on any code
                // other than 200 it is also logged with 1 as the second argument.
                ErrorLog.WriteToLog(jsonReqObj.StatusDescription, 1);
            }
        }
    }
}
