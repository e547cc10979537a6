/*
 * Workflow activity that sends one text message through a gateway's api.php. The credentials,
 * recipient and text go in the query string, and the HTTP status description is returned.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Activities;

namespace BRIRITIX
{
    public sealed class SendSMS : CodeActivity
    {        
        [Category("01 Options")]
        [RequiredArgument]
        public InArgument<string> Protocol { get; set; }
        [Category("01 Options")]
        [RequiredArgument]
        public InArgument<string> Gateway_DNSName { get; set; }
        [Category("01 Options")]
        public InArgument<string> Gateway_User { get; set; }
        [Category("01 Options")]
        public InArgument<string> Gateway_Password { get; set; }
        [Category("01 Options")]
        [RequiredArgument]
        public InArgument<string> Recipient_Phonenumber { get; set; }
        [Category("01 Options")]
        [RequiredArgument]
        public InArgument<string> SMSText { get; set; }

        [Category("02 Response")]
        public OutArgument<string> GatewayResponse { get; set; }

        // Execute
        protected override void Execute(CodeActivityContext context)
        {
            string CProtocol = context.GetValue(this.Protocol);
            string CGateway_DNSName= context.GetValue(this.Gateway_DNSName);
            // User, password and text are URL-encoded so spaces, & and = in them stay inside their
            // own query values. A missing user or password adds an empty value.
            string CGateway_User = System.Web.HttpUtility.UrlEncode(context.GetValue(this.Gateway_User));
            string CGateway_Password = System.Web.HttpUtility.UrlEncode(context.GetValue(this.Gateway_Password));
            string CRecipient_Phonenumber = context.GetValue(this.Recipient_Phonenumber);
            string CSMSText = System.Web.HttpUtility.UrlEncode(context.GetValue(this.SMSText));

            // Spaces are removed and every + becomes the international prefix 00, so "+1 555 0100"
            // becomes "0015550100".
            CRecipient_Phonenumber = CRecipient_Phonenumber.Replace(" ","");
            CRecipient_Phonenumber = CRecipient_Phonenumber.Replace("+", "00");
            CRecipient_Phonenumber = System.Web.HttpUtility.UrlEncode(CRecipient_Phonenumber);

            // Protocol goes in front of "://", so it must be the scheme name alone, such as http
            // or https. The request uses the default GET method.
            var request = (HttpWebRequest)WebRequest.Create(CProtocol + "://" + CGateway_DNSName + "/api.php?mode=number&username=" + CGateway_User + "&password=" + CGateway_Password + "&to=" + CRecipient_Phonenumber + "&text=" + CSMSText);
            // GetResponse throws WebException for error status codes, so the activity fails on
            // those and only a success description reaches GatewayResponse.
            var response = (HttpWebResponse)request.GetResponse();
            string Response = response.StatusDescription;
            response.Close();

            GatewayResponse.Set(context, Response);
        }
    }
}
