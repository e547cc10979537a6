/*
 * Checks how EmpirumEndpointPathes.Create turns the endpoint settings into the core service
 * address, and which exception message each kind of incomplete or invalid settings produces.
 */
using System;
using Valnonex.UEMConsole.Contracts.Models.Empirum;
using Valnonex.UEMConsole.Domain.Models;
using Xunit;

public class EmpirumEndpointPathesTests
{
    static UEMSettingsDomain Settings(string protocol, string ip, int? port) =>
        new UEMSettingsDomain { EmpirumSettings = new EmpirumSettingsDomain { Protocol = protocol, IP = ip, Port = port } };

    [Fact]
    public void Create_BuildsTheCoreServicePathFromTheSettings()
    {
        // The host is trimmed and lower-cased and set between protocol and port. The fixed service
        // path follows.
        Assert.Equal("net.tcp://empirum01:9000/Services/Valnonex.Empirum.PLF.EmpirumAPI.Service.CoreService/CoreService",
            EmpirumEndpointPathes.Create(Settings("net.tcp", " EMPIRUM01 ", 9000)).CoreServicePath);
    }

    [Fact]
    public void Create_RejectsMissingOrInvalidSettings()
    {
        Assert.Equal("It isn't settings for UEM.", Assert.Throws<Exception>(() => EmpirumEndpointPathes.Create(null)).Message);
        Assert.Equal("It isn't settings for Empirum Endpoint.", Assert.Throws<Exception>(() => EmpirumEndpointPathes.Create(new UEMSettingsDomain())).Message);
        Assert.StartsWith("Protocol for Empirum Endpoint has invalid value.", Assert.Throws<Exception>(() => EmpirumEndpointPathes.Create(Settings("ftp", "e", 1))).Message);
        // Missing IP and port are reported even though the protocol ftp is invalid, so the
        // missing-values check comes before the protocol check.
        Assert.Equal("Missing value(s) (IP,Port) for Empirum Endpoint.", Assert.Throws<Exception>(() => EmpirumEndpointPathes.Create(Settings("ftp", "", null))).Message);
    }
}
