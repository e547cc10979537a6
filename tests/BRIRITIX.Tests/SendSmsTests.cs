using System;
using System.Activities;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using Xunit;

// Starts the SMS gateway stand-in of stubs/smsgateway with a fresh outbox.
public sealed class SmsGateway : IDisposable
{
    public readonly string Address;
    /// <summary>
    /// A unique file for each fixture ensures that Last() is the message this class sent.
    /// </summary>
    public readonly string Outbox = Path.Combine(Path.GetTempPath(), "sms-" + Guid.NewGuid().ToString("N") + ".jsonl");
    readonly Process process;

    public SmsGateway()
    {
        process = StandIn.Start("stubs/smsgateway/server.py 0 " + Outbox, out Address);
    }

    public void Dispose() { if (!process.HasExited) process.Kill(); }
}

public class SendSmsTests : IClassFixture<SmsGateway>
{
    readonly SmsGateway gateway;
    public SendSmsTests(SmsGateway g) { gateway = g; }

    /// <summary>
    /// Only the password and phone number vary. The text contains '&amp;' and 'ä' to check that
    /// they reach the gateway unchanged.
    /// </summary>
    IDictionary<string, object> Send(string password, string phone) =>
        WorkflowInvoker.Invoke(new BRIRITIX.SendSMS(), new Dictionary<string, object>
        {
            ["Protocol"] = "http", ["Gateway_DNSName"] = gateway.Address, ["Gateway_User"] = "smsuser",
            ["Gateway_Password"] = password, ["Recipient_Phonenumber"] = phone, ["SMSText"] = "Ihr Passwort: a&b ä",
        });

    [Fact]
    public void SendSMS_SendsToTheNumberInInternationalForm()
    {
        Assert.Equal("Sent", Send("smspass", "+49 170 1234567")["GatewayResponse"]);
        var line = File.ReadAllLines(gateway.Outbox).Last();
        // "+49 170 1234567" is expected as 00491701234567: the plus becomes 00 and the spaces are
        // dropped.
        Assert.Contains("\"to\": \"00491701234567\"", line);
        Assert.Contains("\"text\": \"Ihr Passwort: a&b \\u00e4\"", line);
    }
}
