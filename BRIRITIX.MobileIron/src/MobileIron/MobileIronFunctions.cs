/*
 * Calls a MobileIron server's REST API and turns the JSON replies into objects or
 * semicolon-separated text rows. Every request goes through GetJsonResponse (body parsed into a
 * JsonObject) or GetHttpResponse (body kept as a raw string). Both build an https URL from the
 * server, an optional port and a path, and send Basic credentials. On failure they log and return
 * a response object whose StatusDescription holds the exception text. The Get and Device methods
 * pick the path and HTTP verb, and every one that takes an admin space id replaces 0 with 1. The
 * Read methods flatten a JsonReqObj reply into text, logging errors instead of throwing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Json;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace BRIRITIX.MobileIron
{
    public class MobileIronFunctions
    {
        #region Read Values from Json File

        /// <summary>
        /// Expects each top-level value to be a JsonObject whose members are objects with "name"
        /// and "value". Each such member becomes name:value. JsonValue.ToString yields JSON text,
        /// so string names and values keep their quotes, and a null value is written as "".
        /// </summary>
        public static String ReadJsonByNameAndValue(JsonReqObj JSONFile)
        {
            if (!GlobalConfig.ConfigIsInitialized) GlobalConfig.InitializeConfig();
            string resultText = "";
            foreach (var dynEntry in JSONFile.HttpReqResponseBody)
            {
                resultText = resultText + "{";
                // A top-level value that is not a JsonObject makes this cast throw, and this
                // method does not catch it.
                foreach (var entry in (JsonObject)JSONFile.HttpReqResponseBody[dynEntry.Key])
                {
                    if (entry.Value.ContainsKey("name"))
                    {
                        string entryName = entry.Value["name"].ToString();
                        string entryValue = string.Empty;
                        if (entry.Value["value"] == null)
                            entryValue = "\"\"";
                        else
                            entryValue = entry.Value["value"].ToString();
                        resultText = resultText + entryName + ":" + entryValue + ",";
                    }
                }
                // Removes the trailing comma of this entry's pairs. If the entry contributed no
                // pair, it removes the opening brace instead.
                resultText = resultText.Substring(0, resultText.Length - 1);
            }
            // The closing brace is added once after the loop, so the text forms a single object
            // when the body has one top-level entry. An empty body yields just "}".
            resultText = resultText + "}";
            return resultText;
        }

        public static MobileDevice ReadDeviceDetailData(JsonReqObj JSONFile)
        {
            MobileDevice mobileDevice = new MobileDevice();
            // The three uuid keys are renamed before the prefixes are stripped; otherwise all
            // three would collapse into one "uuid" key. For example, "common.uuid" becomes
            // "uuid_common" while "common.model" becomes "model".
            string resultText = ReadJsonByNameAndValue(JSONFile).Replace("user.uuid", "uuid_user").Replace("common.uuid", "uuid_common").Replace("ios.uuid", "uuid_ios");
            resultText = resultText.Replace("common.", "");
            resultText = resultText.Replace("ios.", "");
            resultText = resultText.Replace("user.", "");
            // This replaces spaces anywhere in the text, values included, so "os version" becomes
            // "os_version" and a value like "New York" becomes "New_York".
            resultText = resultText.Replace(" ", "_");
            try
            {
                mobileDevice = JsonConvert.DeserializeObject<MobileDevice>(resultText);
            }
            catch (Exception ErrorMessage)
            {
                // On a deserialization error the empty MobileDevice created above is returned, and
                // the offending text is logged with it.
                ErrorLog.WriteToLog(ErrorMessage + "\r\n" + resultText, 3);
            }
            return mobileDevice;
        }

        public static string ReadAllDeviceData(JsonReqObj JSONFile)
        {
            string resultText = String.Empty;
            // If totalCount exists, it appears twice: once in this header and again as a line in
            // the loop below.
            resultText = resultText + @"Total Count:" + JSONFile.HttpReqResponseBody["totalCount"]?.ToString() + "\r\n" + "\r\n";

            foreach (var dynEntry in JSONFile.HttpReqResponseBody)
            {
                resultText = resultText + dynEntry.Key + ":" + JSONFile.HttpReqResponseBody[dynEntry.Key]?.ToString() + "\r\n";
            }
            return resultText;
        }

        public static JsonReqObj GetDeviceDetailData(String Server, int Port, String User, String Password, Guid UUID, int AdminSpaceID)
        {
            // For example, AdminSpaceID 0 and a Guid give "/api/v2/devices/<hyphenated
            // guid>/details?adminDeviceSpaceId=1".
            if (AdminSpaceID == 0) { AdminSpaceID = 1; }
            string URLParameters = @"/api/v2/devices/" + UUID + "/details?adminDeviceSpaceId=" + AdminSpaceID;
            return GetJsonResponse(Server, Port, User, Password, URLParameters, "GET");
        }

        public static JsonReqObj GetAllDevicesByState(String Server, int Port, String User, String Password, string State)
        {
            // State is inserted into the query without URL encoding.
            string URLParameters = @"/api/v1/dm/devices?status=" + State;
            return GetJsonResponse(Server, Port, User, Password, URLParameters, "GET");
        }

        public static JsonReqObj GetAllDeviceSpaces(String Server, int Port, String User, String Password, int AdminSpaceID)
        {
            if (AdminSpaceID == 0) { AdminSpaceID = 1; }
            string URLParameters = @"/api/v2/device_spaces?adminDeviceSpaceId=" + AdminSpaceID;
            return GetJsonResponse(Server, Port, User, Password, URLParameters, "GET");
        }


        public static JsonReqObj GetAllDeviceLabels(String Server, int Port, String User, String Password, int AdminSpaceID, Guid DeviceUUID)
        {
            if (AdminSpaceID == 0) { AdminSpaceID = 1; }
            string URLParameters = @"/api/v1/dm/labels/devices/" + DeviceUUID + "?adminDeviceSpaceId=" + AdminSpaceID;
            return GetJsonResponse(Server, Port, User, Password, URLParameters, "GET");
        }
        
        public static JsonReqObj GetAllAdminSpaceLabels(String Server, int Port, String User, String Password, int AdminSpaceID)
        {
            if (AdminSpaceID == 0) { AdminSpaceID = 1; }
            string URLParameters = @"/api/v2/labels/label_summary?adminDeviceSpaceId=" + AdminSpaceID;
            return GetJsonResponse(Server, Port, User, Password, URLParameters, "GET");
        }

        #endregion

        public static JsonReqObj GetJsonResponse(String Server, int Port, String User, String Password, String URLParameters = "", String RequestMethod = "GET")
        {
            JsonReqObj reqResponse = new JsonReqObj();
            string baseURL = "https://" + Server + (Port != 0 ? ":" + Port : "") + URLParameters;


            string Credentials = User + ":" + Password; //Username and Password of Mobile Iron Server
            // The "user:password" text is turned into bytes with Encoding.Default, then Base64, as
            // the Basic scheme requires. How non-ASCII characters come out depends on that
            // encoding.
            Credentials = Convert.ToBase64String(Encoding.Default.GetBytes(Credentials));
            HttpWebRequest webRequest;
            // The URI is built outside the try, so a malformed server name or path throws to the
            // caller instead of being logged.
            webRequest = WebRequest.Create(new System.Uri(baseURL)) as HttpWebRequest;
            webRequest.Headers["Authorization"] = "Basic " + Credentials;
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = RequestMethod;
            try
            {

                using (var httpResponse = webRequest.GetResponse() as HttpWebResponse)
                {
                    reqResponse.StatusDescription = httpResponse.StatusDescription;
                    reqResponse.StatusCode = Convert.ToInt32(httpResponse.StatusCode);
                    // GetResponse already throws for error statuses. This check also sends other
                    // non-200 replies, such as 204, to the catch, with StatusCode already
                    // recorded.
                    if (httpResponse.StatusCode != HttpStatusCode.OK)
                        throw new Exception(String.Format(
                        "Server error (HTTP {0}: {1}).",
                        httpResponse.StatusCode,
                        httpResponse.StatusDescription));
                    // The cast on the next line fails if the body is a JSON array or primitive.
                    // The failure is caught below, and HttpReqResponseBody stays unset.
                    var results = System.Json.JsonValue.Parse(new StreamReader(httpResponse.GetResponseStream()).ReadToEnd());
                    reqResponse.HttpReqResponseBody = (JsonObject)results;
                    return reqResponse;
                }
            }
            catch (System.Exception fehler)
            {
                ErrorLog.WriteToLog(fehler.ToString(), 3);
                // Callers can recognise a failure by the exception text plus URL in
                // StatusDescription and an unset body.
                reqResponse.StatusDescription = fehler.ToString() + baseURL;
                return reqResponse;
            }
        }

        /// <summary>
        /// Works like GetJsonResponse but returns the body as a raw string with a two-minute
        /// timeout. URI construction sits inside the outer try, so a bad URL is logged and returned
        /// instead of thrown.
        /// </summary>
        public static HttpReqObj GetHttpResponse(String Server, int Port, String User, String Password, String URLParameters = "", String RequestMethod = "GET")
        {
            HttpReqObj reqResponse = new HttpReqObj();
            string baseURL = "https://" + Server + (Port != 0 ? ":" + Port : "") + URLParameters;

            string Credentials = User + ":" + Password; //Username and Password of Mobile Iron Server
            Credentials = Convert.ToBase64String(Encoding.Default.GetBytes(Credentials));
            try
            {
                HttpWebRequest webRequest;
                webRequest = WebRequest.Create(new System.Uri(baseURL)) as HttpWebRequest;
                webRequest.Headers["Authorization"] = "Basic " + Credentials;
                webRequest.ContentType = "application/json; charset=utf-8";
                webRequest.Method = RequestMethod;
                webRequest.Timeout = 120000; //2Min
                try
                {
                    using (var httpResponse = webRequest.GetResponse() as HttpWebResponse)
                    {
                        reqResponse.StatusDescription = httpResponse.StatusDescription;
                        reqResponse.StatusCode = Convert.ToInt32(httpResponse.StatusCode);
                        if (httpResponse.StatusCode != HttpStatusCode.OK)
                            throw new Exception(String.Format(
                            "Server error (HTTP {0}: {1}).",
                            httpResponse.StatusCode,
                            httpResponse.StatusDescription));
                        StreamReader readStream = new StreamReader(httpResponse.GetResponseStream());
                        reqResponse.HttpReqResponseBody = readStream.ReadToEnd();
                        return reqResponse;
                    }
                }
                catch (System.Exception fehler)
                {
                    // On a request failure the URL and user name are also logged at info level to
                    // help trace which call failed.
                    ErrorLog.WriteToLog(fehler.ToString(), 3);
                    ErrorLog.WriteToLog(baseURL,1);
                    ErrorLog.WriteToLog(User,1);
                    reqResponse.StatusDescription = fehler.ToString() + baseURL;
                    return reqResponse;
                }
            }
            catch (System.Exception fehler2)
            {
                ErrorLog.WriteToLog(fehler2.ToString(), 3);
                ErrorLog.WriteToLog(baseURL, 1);
                reqResponse.StatusDescription = fehler2.ToString() + baseURL;
                return reqResponse;
            }
        }

        /// <summary>
        /// Overwrites SaveToPath with the body. If a write fails, it logs the failure, waits three
        /// seconds and retries once; a second failure propagates to the caller.
        /// </summary>
        public static Boolean SaveHttpReqObjToFile(string SaveToPath, HttpReqObj HttpObj)
        {
            using (StreamWriter objWrite = new StreamWriter(SaveToPath))
            {
                try
                {
                    objWrite.WriteLine(HttpObj.HttpReqResponseBody);
                }
                catch (System.Exception PProblem)
                {
                    ErrorLog.WriteToLog(PProblem.ToString(), 1);
                    Thread.Sleep(3000); 
                    objWrite.WriteLine(HttpObj.HttpReqResponseBody);
                }
            }
            // This checks only that the file exists, not what it contains.
            if (File.Exists(SaveToPath))
                return true;
            else
                return false;
        }

        #region Read Values from Generated Import File

        public static JsonReqObj GetDeviceAppInventory(String Server, int Port, String User, String Password, Guid DeviceUUID, int AdminSpaceID = 1)
        {
            if (AdminSpaceID == 0) { AdminSpaceID = 1; }
            // Requests the inventory of one device through the deviceUuids query parameter.
            string URLParameters = @"/api/v2/devices/appinventory" + "?adminDeviceSpaceId=" + AdminSpaceID.ToString() + "&deviceUuids=" + DeviceUUID;
            return GetJsonResponse(Server, Port, User, Password, URLParameters, "GET");
        }

        /// <summary>
        /// Emits one row per element of "results": site
        /// id;id;name;description;isStatic;criteria;deviceCount;deviceSpaceId; and then CRLF, so
        /// each row ends with a semicolon.
        /// </summary>
        public static String ReadAllAdminSpaceLabelsData(JsonReqObj JSONFile, Guid MobileIronSiteConfigurationID)
        {
            string resultText = String.Empty;
            try
            {
                MobileIronLabel MobileIronLabel = new MobileIronLabel();
                //this is a collection of JsonValue objects
                JsonArray labels = (JsonArray)JSONFile.HttpReqResponseBody["results"];
                foreach (JsonValue label in labels)
                {
                    //label is a JsonValue, so we cast it to JsonObject
                    JsonObject labelObject = (JsonObject)label;
                    MobileIronLabel = JsonConvert.DeserializeObject<MobileIronLabel>(labelObject.ToString());
                    resultText = resultText + MobileIronSiteConfigurationID.ToString() + ";";
                    resultText = resultText + MobileIronLabel.id + ";";
                    resultText = resultText + MobileIronLabel.name + ";";
                    resultText = resultText + MobileIronLabel.description + ";";
                    resultText = resultText + MobileIronLabel.isStatic + ";";
                    resultText = resultText + MobileIronLabel.criteria + ";";
                    resultText = resultText + MobileIronLabel.deviceCount + ";";
                    resultText = resultText + MobileIronLabel.deviceSpaceId + ";";

                    resultText = resultText + "\r\n";
                }
            }
            catch (Exception ErrorMessage)
            {
                // On an error, the rows built so far are returned and the error is logged only at
                // info level.
                ErrorLog.WriteToLog(ErrorMessage.ToString(), 1);
            }
            return resultText;
        }

        public static string ReadAllDeviceSpacesData(JsonReqObj JSONFile, Guid MobileIronSiteConfigurationID)
        {
            string resultText = String.Empty;
            try
            {
                MobileIronDeviceSpace MobileIronDeviceSpace = new MobileIronDeviceSpace();
                //this is a collection of JsonValue objects
                JsonArray deviceSpaceIds = (JsonArray)JSONFile.HttpReqResponseBody["results"];
                foreach (JsonValue deviceSpaceId in deviceSpaceIds)
                {
                    //deviceSpaceId is a JsonValue, so we cast it to JsonObject
                    JsonObject deviceSpaceIdObject = (JsonObject)deviceSpaceId;
                    MobileIronDeviceSpace = JsonConvert.DeserializeObject<MobileIronDeviceSpace>(deviceSpaceIdObject.ToString());
                    resultText = resultText + MobileIronSiteConfigurationID.ToString() + ";";
                    resultText = resultText + MobileIronDeviceSpace.id + ";";
                    resultText = resultText + MobileIronDeviceSpace.name + ";";
                    // Adds a path column built from the id alone, so id 3 gives "/3/".
                    resultText = resultText + @"/" + MobileIronDeviceSpace.id + "/;";

                    resultText = resultText + MobileIronDeviceSpace.priority + ";";
                    resultText = resultText + MobileIronDeviceSpace.status + ";";
                    resultText = resultText + MobileIronDeviceSpace.criteria + ";";
                    resultText = resultText + MobileIronDeviceSpace.deviceCount + ";";
                    resultText = resultText + MobileIronDeviceSpace.admins + ";";

                    resultText = resultText + "\r\n";
                }
            }
            catch (Exception ErrorMessage)
            {
                ErrorLog.WriteToLog(ErrorMessage.ToString(), 1);
            }
            return resultText;
        }

        /// <summary>
        /// Reads the labels from the nested labels.label array and emits site id;device uuid;label
        /// id;timestamp per label, with no trailing semicolon.
        /// </summary>
        public static String ReadAllDeviceLabelsData(JsonReqObj JSONFile, Guid MobileIronSiteConfigurationID, Guid DeviceUUID)
        {
            String resultText = String.Empty;
            try
            {
                MobileIronLabel MobileIronLabel = new MobileIronLabel();
                JsonArray labels = (JsonArray)JSONFile.HttpReqResponseBody["labels"]["label"];
                foreach (JsonValue label in labels)
                {
                    JsonObject labelObject = (JsonObject)label;
                    // Every "@" in the label JSON is removed, in keys and values alike, so a key
                    // such as "@id" maps to the id property.
                    MobileIronLabel = JsonConvert.DeserializeObject<MobileIronLabel>(labelObject.ToString().Replace("@",""));
                    resultText = resultText + MobileIronSiteConfigurationID.ToString() + ";";
                    resultText = resultText + DeviceUUID.ToString() + ";";

                    resultText = resultText + MobileIronLabel.id + ";";
                    resultText = resultText + CustomDate.Now("dt");
                    resultText = resultText + "\r\n";
                }
            }
            catch (Exception ErrorMessage)
            {
                ErrorLog.WriteToLog(ErrorMessage.ToString(), 1);
            }
            return resultText;
        }

        /// <summary>
        /// Produces one row per app: device
        /// uuid;timestamp;name;identifier;manufacturer;version;platform;status;vpnname. It returns
        /// null when the server's first message type is not Info. It returns an empty string when
        /// there are no apps or when an exception reaches the outer catch.
        /// </summary>
        public static string ReadDeviceAppInventoryData(JsonReqObj JSONFile)
        {
            string resultText = String.Empty;
            try
            {
                JsonArray apps = new JsonArray();
                string Message = string.Empty;
                try
                {

                    // ToString returns JSON text, so the type keeps its quotes, which is why the
                    // comparison below includes them.
                    Message = JSONFile.HttpReqResponseBody["messages"][0]["type"].ToString();
                }
                catch (KeyNotFoundException ErrorMessage)
                {
                    ErrorLog.WriteToLog(ErrorMessage.ToString(), 1);
                }

                // If "messages" was missing, Message stays empty and the else branch runs.
                // Indexing "messages" there throws, the outer catch handles it, and "" is returned
                // instead of null.
                if (Message == "\"Info\"")
                {
                    // Only the first entry of "results" is used.
                    apps = (JsonArray)JSONFile.HttpReqResponseBody["results"][0]["appInventory"];
                    MobileApplication MobileApplication = new MobileApplication();
                    //this is a collection of JsonValue objects
                    foreach (JsonValue app in apps)
                    {
                        //app is a JsonValue, so we cast it to JsonObject
                        JsonObject appObject = (JsonObject)app;
                        MobileApplication = JsonConvert.DeserializeObject<MobileApplication>(appObject.ToString());
                        try
                        {
                            resultText = resultText + JSONFile.HttpReqResponseBody["results"][0]["deviceUuid"].ToString().Replace("\"", "") + ";";
                            resultText = resultText + CustomDate.Now("dt") + ";";

                            // With the identifier split at each ".", "com.vendor.app" gives name
                            // "app" (the last segment) and manufacturer "vendor" (the second
                            // segment). A single-segment identifier gives an empty manufacturer.
                            String[] splitString = CustomString.String_split(MobileApplication.identifier, new string[] { "." });
                            MobileApplication.name = splitString[splitString.Length - 1];

                            resultText = resultText + MobileApplication.name + ";";

                            resultText = resultText + MobileApplication.identifier + ";";

                            MobileApplication.manufacturer = splitString.Length > 1 ? splitString[1] : String.Empty;
                            resultText = resultText + MobileApplication.manufacturer + ";";
                            resultText = resultText + MobileApplication.version + ";";

                            // An unlisted platform code adds no column, so that row has one field
                            // fewer.
                            switch (MobileApplication.platformType)
                            {
                                case "I":
                                    resultText = resultText + "ioS" + ";";
                                    break;
                                case "A":
                                    resultText = resultText + "Android" + ";";
                                    break;
                                case "M":
                                    resultText = resultText + "Windows Phone" + ";";
                                    break;
                                case "E":
                                    resultText = resultText + "Windows 10 and Windows 8.1" + ";";
                                    break;
                                case "Q":
                                    resultText = resultText + "Web Application" + ";";
                                    break;
                            }

                            resultText = resultText + MobileApplication.status + ";";
                            resultText = resultText + MobileApplication.vpnname;
                            resultText = resultText + "\r\n";
                        }
                        catch (KeyNotFoundException ErrorMessage)
                        {
                            ErrorLog.WriteToLog(ErrorMessage.ToString(), 1);
                        }
                    }
                }
                else
                {
                    ErrorLog.WriteToLog(JSONFile.HttpReqResponseBody["messages"][0]["type"].ToString(), 1);
                    ErrorLog.WriteToLog(JSONFile.HttpReqResponseBody["messages"][0]["messageKey"].ToString(), 1);
                    ErrorLog.WriteToLog(JSONFile.HttpReqResponseBody["messages"][0]["localizedMessage"].ToString(), 1);
                    // Null here tells the caller that the server reported a non-Info message,
                    // which is different from an empty inventory.
                    resultText = null;
                }
            }
            catch (Exception ErrorMessage)
            {
                ErrorLog.WriteToLog(ErrorMessage.ToString(), 1);
            }
            return resultText;
        }

        #endregion

        #region Device Action

        public static String ReplaceBadPattern(String TheString)
        {
            // The pattern is anchored at the start and matches 16 characters: a digit, a space,
            // "d", four digits, "T" and a hh:mm:ss time.
            Regex isValid = new Regex("^\\d{1} d\\d{2}\\d{2}T\\d{2}:\\d{2}:\\d{2}");
            if (isValid.IsMatch(TheString))
            {
                // On a match, the first 18 characters are kept and every "T" in them becomes a
                // space. Other strings are returned unchanged.
                TheString = TheString.Substring(0, 18);
                TheString = TheString.Replace("T", " ");
            }
            return TheString;
        }

        public static HttpReqObj GetAllFieldFiles(String Server, int Port, String User, String Password, int AdminSpaceID = 1, String State = "")
        {
            if (AdminSpaceID == 0) { AdminSpaceID = 1; }
            // UrlEncode turns the commas in the field-group list into %2c. The query is left empty
            // and all fields are requested.
            String URLParameters = @"/api/v2/devices?adminDeviceSpaceId=" + AdminSpaceID + "&fieldGroups=" + HttpUtility.UrlEncode("USER,COMMON,ANDROID,IOS,WINDOWS_PHONE") + "&query=" + "&fields=*";
            
            // The status filter is added only when State is non-null and not blank.
            if (State != null && State.Trim() != "")
            {
                URLParameters = URLParameters + @"&status=" + State;
            }
            HttpReqObj httpResponse = new HttpReqObj();
            try
            {
                // Unlike most calls here, this one sends POST, and it returns the raw body instead
                // of a parsed object.
                httpResponse = GetHttpResponse(Server, Port, User, Password, URLParameters, "POST");
            }
            catch (Exception ErrorMessage)
            {
                ErrorLog.WriteToLog(ErrorMessage.ToString(), 3);
                ErrorLog.WriteToLog(URLParameters, 1);
            } 
            return httpResponse;
        }

        public static JsonReqObj DeviceWipe(String Server, int Port, String User, String Password, Guid DeviceUUID)
        {
            // The reason text is fixed and already URL-encoded, with %20 for each space.
            String URLParameters = @"/api/v1/dm/devices/wipe/" + DeviceUUID + "?Reason=Device%20stolen";
            return GetJsonResponse(Server, Port, User, Password, URLParameters, "PUT");
        }

        public static JsonReqObj DeviceLock(String Server, int Port, String User, String Password, Guid DeviceUUID)
        {
            String URLParameters = @"/api/v1/dm/devices/lock/" + DeviceUUID + "?Reason=User%20lost%20device";
            return GetJsonResponse(Server, Port, User, Password, URLParameters, "PUT");
        }

        public static JsonReqObj DeviceManipulateLabel(String Server, int Port, String User, String Password, Guid DeviceUUID, String LabelName, String LabelAction)
        {
            // LabelName and LabelAction are placed into the path and query without encoding.
            // LabelActions.apply.ToString() gives "apply", for example.
            String URLParameters = @"/api/v1/dm/labels/" + LabelName + "/" + DeviceUUID + "?action=" + LabelAction;
            return GetJsonResponse(Server, Port, User, Password, URLParameters, "PUT");
        }
        #endregion
    }
}
