/*
 * Builds Empirum service URLs from UEM settings. Because the constructor is private, Create is the
 * only way to get an instance, and it validates the settings first. Url then joins protocol, IP
 * and port, and CoreServicePath appends the core service route to it.
 */
using Valnonex.UEMConsole.Domain.Models;
using System;
using System.Collections.Generic;

namespace Valnonex.UEMConsole.Contracts.Models.Empirum
{
    public class EmpirumEndpointPathes
    {
        private UEMSettingsDomain _uemSettings;

        private string Url
        {
            get
            {
                return string.Format("{0}{1}",_uemSettings.EmpirumSettings.Protocol.Trim().ToLower() + "://", _uemSettings.EmpirumSettings.IP.Trim().ToLower() + ":" + _uemSettings.EmpirumSettings.Port + "/");
            }
        }

        public string CoreServicePath
        {
            get
            {
                return Url + @"Services/Valnonex.Empirum.PLF.EmpirumAPI.Service.CoreService/CoreService";
            }
        }

        private EmpirumEndpointPathes(UEMSettingsDomain uemSettings)
        {
            _uemSettings = uemSettings;
        }

        public static EmpirumEndpointPathes Create(UEMSettingsDomain uemSettings)
        {
            string validationResult = null;

            // Null settings or null Empirum settings throw at once, before any field is checked.
            if(uemSettings == null)
                throw new Exception("It isn't settings for UEM.");

            if (uemSettings.EmpirumSettings == null)
                throw new Exception("It isn't settings for Empirum Endpoint.");

            List<string> listNullOrEmpty = new List<string>();
            
            if (string.IsNullOrEmpty(uemSettings.EmpirumSettings.IP))
                listNullOrEmpty.Add("IP");
            if (!uemSettings.EmpirumSettings.Port.HasValue)
                listNullOrEmpty.Add("Port");
            if (string.IsNullOrEmpty(uemSettings.EmpirumSettings.Protocol))
                listNullOrEmpty.Add("Protocol");

            // Compared exactly, before any trimming or lowercasing, so "HTTP" or "http " fails
            // here even though Url would normalise them; a null protocol fails too.
            if (uemSettings.EmpirumSettings.Protocol != "net.tcp"
                && uemSettings.EmpirumSettings.Protocol != "http"
                && uemSettings.EmpirumSettings.Protocol != "https")
            {
                validationResult = "Protocol for Empirum Endpoint has invalid value. Use net.tcp, http, https.";
            }
            // A missing-fields message replaces any protocol message, so only it is thrown.
            // Example: no IP and no port gives "Missing value(s) (IP,Port) for Empirum Endpoint.".
            if(listNullOrEmpty.Count > 0)
                validationResult = string.Format("Missing value(s) ({0}) for Empirum Endpoint.", String.Join(",", listNullOrEmpty));

            if (!string.IsNullOrEmpty(validationResult))
                throw new Exception(validationResult);

            return new EmpirumEndpointPathes(uemSettings);

        }
    }
}
