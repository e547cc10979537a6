/*
 * Workflow activity that asks a MobileIron server for the devices in one chosen state and exposes
 * the response as outputs. Execute reads the connection arguments and passes them, with the enum
 * name of DeviceStatus as the state, to GetAllDevicesByState. It then hands the returned request
 * object to ReadAllDeviceData for a summary and sets the body, status code and summary.
 */
namespace BRIRITIX.MobileIron
{
    using System.Activities;
    using System.ComponentModel;
    using System.Json;

    public sealed class GetDevicesByState : CodeActivity
    {
        [RequiredArgument, Category("01 Server Options")]
        public InArgument<string> Server { get; set; }
        [Category("01 Server Options")]
        public InArgument<int> Port { get; set; }
        [Category("01 Server Options")]
        public InArgument<string> User { get; set; }
        [Category("01 Server Options")]
        public InArgument<string> Password { get; set; }
        [Category("01 Server Options")]
        public DeviceStatuses DeviceStatus { get; set; }

        [Category("02 Response")]
        public OutArgument<JsonObject> ResponseBody { get; set; }
        // Define an activity output argument of type int
        [Category("02 Response")]
        public OutArgument<int> StatusCode { get; set; }
        [Category("02 Response")]
        public OutArgument<string> StatusDescription { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            string mobileIronHost = context.GetValue(this.Server);
            int mobileIronPort = context.GetValue(this.Port);
            string mobileIronUser = context.GetValue(this.User);
            string mobileIronPassword = context.GetValue(this.Password);

            JsonReqObj jsonReqObj = MobileIronFunctions.GetAllDevicesByState(mobileIronHost, mobileIronPort, mobileIronUser, mobileIronPassword, DeviceStatus.ToString());

            // This uses the request object from the previous call, so the query must finish first.
            string resultSummary = MobileIronFunctions.ReadAllDeviceData(jsonReqObj);

            // The outputs are assigned only after both calls return, so an exception in either
            // call leaves them unset.
            ResponseBody.Set(context, jsonReqObj.HttpReqResponseBody);
            StatusCode.Set(context, jsonReqObj.StatusCode);
            StatusDescription.Set(context, resultSummary);
        }

    }
}
