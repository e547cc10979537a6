/*
 * Workflow activity that applies a label action to one device on the MobileIron server through
 * MobileIronFunctions.DeviceManipulateLabel, naming both the label and the action. Execute reads
 * the arguments and loads GlobalConfig if no earlier activity did. It then sends the request and
 * maps the status onto Successfully and ErrorDescription, logging failures to ErrorLog.
 */
using System;
using System.Activities;
using System.ComponentModel;

namespace BRIRITIX.MobileIron
{
    /// <summary>
    /// Although it derives from NativeActivity rather than CodeActivity, Execute runs synchronously
    /// and schedules no child activities.
    /// </summary>
    public sealed class DeviceManipulateLabel : NativeActivity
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
        [Category("02 Label Options")]
        public InArgument<Guid> DeviceUUID { get; set; }

        [RequiredArgument]
        [Category("02 Label Options")]
        public InArgument<string> LabelName { get; set; }

        /// <summary>
        /// This is a plain property, not an InArgument, so its value is fixed when the workflow is
        /// designed and cannot be bound to a variable or expression at run time.
        /// </summary>
        public LabelActions LabelAction { get; set; }

        [Category("03 Response")]
        public OutArgument<bool> Successfully { get; set; }

        [Category("03 Response")]
        public OutArgument<string> ErrorDescription { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            //Nehme die übergebenen Argumente
            string mobileIronHost = context.GetValue(this.Server);
            int mobileIronPort = context.GetValue(this.Port);
            string mobileIronUser = context.GetValue(this.User);
            string mobileIronPassword = context.GetValue(this.Password);
            Guid deviceUUID = context.GetValue(this.DeviceUUID);
            string labelName = context.GetValue(this.LabelName);

            //Es muss immer die Konfiguration aus der Datei geladen werden, sofern dies nicht schon zuvor passiert ist.
            if (!GlobalConfig.ConfigIsInitialized)
            {
                GlobalConfig.InitializeConfig();
            }

            // The action travels to the request as the text produced by LabelAction.ToString(),
            // next to the label name taken from the bound argument.
            JsonReqObj jsonReqObj = MobileIronFunctions.DeviceManipulateLabel(mobileIronHost, mobileIronPort, mobileIronUser, mobileIronPassword, deviceUUID, labelName, this.LabelAction.ToString());

            // Only 200 is success, and every other code sets Successfully to false and is logged
            // with 1 as the second argument. ErrorDescription gets the status text either way.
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
                ErrorLog.WriteToLog(jsonReqObj.StatusDescription, 1);
            }
        }
    }
}
