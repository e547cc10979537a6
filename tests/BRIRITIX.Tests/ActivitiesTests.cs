/*
 * Drives the activities through WorkflowInvoker with named inputs and checks their outputs, and
 * calls the static helpers of CustomString, CustomDate and ErrorLog directly. Tests that change
 * shared state, the thread culture or GlobalConfig.LogFilePath, put the old value back in a
 * finally block. The GetM42Config test builds a throwaway installation directory whose bin folder
 * holds an SPS.config with the lines the activity parses.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using BRIRITIX;
using Xunit;

public class ActivitiesTests
{
    /// <summary>
    /// Each tuple's first item must equal an InArgument property name of the activity, and a name
    /// given twice makes ToDictionary throw before the activity runs.
    /// </summary>
    static IDictionary<string, object> Run(Activity a, params (string, object)[] inputs) =>
        WorkflowInvoker.Invoke(a, inputs.ToDictionary(i => i.Item1, i => i.Item2));

    [Fact]
    public void ReplaceSpecialChars_TransliteratesUmlautsAndMasksTheRest()
    {
        var outputs = Run(new ReplaceSpecialChars(), ("string_expression", "Jürgen Groß-Öl!"));
        // Expected value traced letter by letter: ü becomes ue, ß becomes ss, Ö becomes Oe, the
        // space is dropped, and both '-' and '!' become '_'.
        Assert.Equal("JuergenGross_Oel_", outputs["replaced_string"]);
    }

    [Fact]
    public void GenerateRandomString_KeepsLengthBoundsAndCharacterClasses()
    {
        // Only digits are enabled, so every character must pass char.IsDigit, and the length has
        // to fall within 8 to 10, both ends included.
        var outputs = Run(new GenerateRandomString(),
            ("UseSmallLetters", false), ("UseBigLetters", false), ("UseNumbers", true), ("UseSpecialSigns", false),
            ("GeneratedStringMinLength", 8), ("GeneratedStringMaxLength", 10));
        var s = (string)outputs["GeneratedString"];
        Assert.InRange(s.Length, 8, 10);
        Assert.True(s.All(char.IsDigit), s);
    }

    [Fact]
    public void GenerateRandomString_MinAboveMaxIsRejected()
    {
        // The minimum length 5 is above the maximum 2, which is expected to throw
        // ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => CustomString.GenerateRandomString(5, 2, true, true, true, true));
    }

    [Fact]
    public void ParseForState_ScalesGigabytesAndTerabytes()
    {
        // GB values are multiplied by 1000 and TB values by 1,000,000, and the result comes back
        // as a plain digit string.
        Assert.Equal("16000", CustomString.ParseForState("16 GB"));
        Assert.Equal("2000000", CustomString.ParseForState("2 TB"));
    }

    [Fact]
    public void CustomDate_FormatsLogDatesAndConvertsIsoAndGermanDates()
    {
        var old = Thread.CurrentThread.CurrentCulture;
        // Now() must give the same yyyy-MM-dd@HH:mm:ss shape under de-DE and en-US, so its format
        // cannot depend on the culture's separators.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.Matches(@"^\d{4}-\d{2}-\d{2}@\d{2}:\d{2}:\d{2}$", CustomDate.Now());
            Assert.Matches(@"^\d{4}-\d{2}-\d{2}$", CustomDate.Now("d"));
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Assert.Matches(@"^\d{4}-\d{2}-\d{2}@\d{2}:\d{2}:\d{2}$", CustomDate.Now());
        }
        finally { Thread.CurrentThread.CurrentCulture = old; }
        // These conversions run after the finally block has put the original culture back. An ISO
        // value keeps its seconds, while the German value without seconds comes back without them.
        Assert.Equal("14/03/2025 09:15:00", CustomDate.ConvertToDateTimeFormat("2025-03-14T09:15:00"));
        Assert.Equal("14/03/2025 09:15", CustomDate.ConvertToDateTimeFormat("14.03.2025 09:15"));
        // a value without digits is not parsed: the current time is returned instead
        Assert.Matches(@"^\d{2}/\d{2}/\d{4} ", CustomDate.ConvertToDateTimeFormat("yesterday"));
        // Eight digits with no separators are not parsed, and unlike the digit-free value above,
        // which yields the current time, they yield the fixed date 01/01/1900 00:00:00.
        Assert.Equal("01/01/1900 00:00:00", CustomDate.ConvertToDateTimeFormat("20261224"));
    }

    [Fact]
    public void ErrorLog_AppendsLinesWithTheirLevel()
    {
        var old = GlobalConfig.LogFilePath;
        // A new file name for each run ensures that lines[0] and lines[1] are the two writes
        // below; level 2 is written as WARN and level 3 as ERROR.
        GlobalConfig.LogFilePath = Path.Combine(Path.GetTempPath(), "log-" + Guid.NewGuid().ToString("N") + ".log");
        try
        {
            ErrorLog.WriteToLog("first", 2);
            ErrorLog.WriteToLog("second", 3);
            var lines = File.ReadAllLines(GlobalConfig.LogFilePath);
            Assert.EndsWith(" [WARN] first", lines[0]);
            Assert.EndsWith(" [ERROR] second", lines[1]);
        }
        finally { GlobalConfig.LogFilePath = old; }
    }

    [Fact]
    public void GetM42Config_ReadsProductionAndArchiveFromSpsConfig()
    {
        // The activity reads <dir>/bin/SPS.config. The first databaseConnectString is expected as
        // production and the second as archive, with data source mapped to the server, initial
        // catalog to the database, and connector SQLServer to provider System.Data.SqlClient.
        var dir = Path.Combine(Path.GetTempPath(), "m42_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "bin"));
        File.WriteAllLines(Path.Combine(dir, "bin", "SPS.config"), new[]
        {
            "  databaseConnectString=\"data source=sqlprod;initial catalog=M42Production;integrated security=true\"",
            "  databaseConnector=\"SQLServer\"",
            "  serviceAccount=\"DOM\\svc\"",
            "  productVersion=\"10.1\"",
            "  ADStagingDB=\"ADStage\"",
            "  databaseConnectString=\"data source=sqlarch;initial catalog=M42Archive\"",
            "  databaseConnector=\"SQLServer\"",
            "  installationID=\"abc-1\"",
        });
        var outputs = Run(new GetM42Config(), ("CustomM42InstallationDirectory", dir));
        // On success WorkflowExceptions is an empty string, not null.
        Assert.Equal("", outputs["WorkflowExceptions"]);
        Assert.Equal("sqlprod", outputs["M42SQLServerProduction"]);
        Assert.Equal("M42Production", outputs["M42SQLDBProduction"]);
        Assert.Equal("System.Data.SqlClient", outputs["M42SQLDBProviderProduction"]);
        Assert.Equal("sqlarch", outputs["M42SQLServerArchive"]);
        Assert.Equal("M42Archive", outputs["M42SQLDBArchive"]);
        Assert.Equal("DOM\\svc", outputs["M42ServiceAccountUser"]);
        Assert.Equal("ADStage", outputs["ADStagingDB"]);
        Assert.Equal("abc-1", outputs["M42InstallationID"]);
    }
}
