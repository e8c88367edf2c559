/*
 * Wraps the cloud service's HTTP endpoints as static calls that each return a result object. Most
 * calls go through HttpUtil with an Endpoint address and deserialize the JSON reply with
 * Newtonsoft.Json. Signin and ChangePassword build their own HttpWebRequest on the shared
 * Public.cookies container, so the session cookies carry over to later requests. Every public call
 * except the history iterator catches all exceptions and returns Code -9999 with the exception
 * message, so callers check the result code instead of catching. GetListHistoryRecord pages
 * through ListHistoryRecord and fills Public.LoginUser.HistoryRecord as it yields.
 */
using LanroVel;
using LanroVel.Consts;
using LanroVel.icold2.Jo;
using LanroVel.icold2.Models;
using LanroVel.icold2.Utils;
using LanroVel.icold2.Vo;
using LanroVel.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace LanroVel.icold2
{
    public class API
    {
        public static AdvertiseResultJo GetAdvertise()
        {
            // Code starts at 0 and is set to 0 again on success; on the failure path the whole
            // object is replaced.
            AdvertiseResultJo result = new AdvertiseResultJo();
            result.Code = 0;
            try
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>
                {
                    {"method","getAdvertiseInfo" }
                };
                string response = HttpUtil.DoPost(Endpoint.GetAdvertise, parameters);
                JObject jObject = JObject.Parse(response);
                // A missing "success" field gives a null token, and Convert.ToBoolean(null)
                // returns false, so such a reply takes the failure branch.
                bool success = Convert.ToBoolean(jObject["success"]);
                if (success)
                {
                    // If "result" is absent, the indexer returns null and ToString throws, which
                    // the catch below turns into Code -9999.
                    AdvertiseVo vo = JsonConvert.DeserializeObject<AdvertiseVo>(jObject["result"].ToString());
                    result.Code = 0;
                    result.ApiAdvertiseVo = vo;
                }
                else
                {
                    // On failure the whole reply is read as an AdvertiseResultJo, so the code and
                    // message come from the server's own fields.
                    result = JsonConvert.DeserializeObject<AdvertiseResultJo>(response);
                }
                return result;
            }
            catch (Exception ex)
            {
                return new AdvertiseResultJo { Code = -9999, Result = ex.Message };
            }
        }
        public static TLogFileResultJo ListHistoryRecord(int page, int rows)
        {
            try
            {
                // Callers in this file start at page 1. Both values are ints, so they go into the
                // query string as they are.
                string response = HttpUtil.DoGet($"{Endpoint.ListHistoryRecord}?pageNum={page}&pageSize={rows}");
                TLogFileResultJo result = JsonConvert.DeserializeObject<TLogFileResultJo>(response, JsonUtil.IgnoreNullValueJsonSerializerSetting);
                return result;
            }
            catch (Exception ex)
            {
                return new TLogFileResultJo { Code = -9999, Result = ex.Message };
            }
        }
        /// <summary>
        /// The property is an iterator, so its body runs only when it is enumerated, and it runs
        /// again on each new enumeration, clearing and refetching Public.LoginUser.HistoryRecord
        /// every time. A user who is not logged in gets nothing and the list is left as it was. A
        /// logged-in user without VIP gets nothing and an emptied list.
        /// </summary>
        public static IEnumerable<HistoryRecordVo> GetListHistoryRecord
        {
            get
            {
                if (VIP.IsCloudUserLogin())
                {
                    Public.LoginUser.HistoryRecord = new List<HistoryRecordVo>();
                    if (VIP.IsVIP())
                    {
                        // Requests a single row only to learn the server's Total before paging.
                        TLogFileResultJo jo = API.ListHistoryRecord(1, 1);
                        if (jo.IsSuccess)
                        {
                            int total = jo.Data.Total;
                            if (total > 0)
                            {
                                int pageNum = 1;
                                int pageSize = 10;
                                int getNum = 0;
                                // Example: Total 25 fetches pages 1 and 2 with 10 rows each, so
                                // getNum reaches 20. Page 3 returns 5 rows, getNum reaches 25, and
                                // the short page ends the loop. With Total 20, the loop ends after
                                // page 2 without a third call.
                                while (getNum < total)
                                {
                                    TLogFileResultJo objFile = API.ListHistoryRecord(pageNum, pageSize);
                                    if (objFile.IsSuccess)
                                    {
                                        // The whole page goes into the cache before any item is
                                        // yielded, so the cache holds the full page even if the
                                        // consumer stops partway through it.
                                        Public.LoginUser.HistoryRecord.AddRange(objFile.Data.List);
                                        foreach (HistoryRecordVo item in objFile.Data.List)
                                        {
                                            yield return item;
                                        }
                                        getNum += objFile.Data.List.Length;

                                        // A short or empty page ends paging. With an empty page
                                        // getNum would never grow, so without this check a Total
                                        // larger than what the server returns would repeat the
                                        // same request forever.
                                        if (objFile.Data.List.Length < pageSize)
                                        {
                                            break;
                                        }
                                        pageNum++;
                                    }
                                    else
                                    {
                                        // A failed page ends enumeration quietly; the pages
                                        // already fetched stay in the cache, and no error reaches
                                        // the consumer.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// guids is sent unchanged as a single "localIds" form value, so the caller decides how
        /// several ids are joined.
        /// </summary>
        public static BaseResultJo DeleteHistoryRecord(string guids)
        {
            try
            {
                Dictionary<string, object> parameters = new Dictionary<string, object>
                {
                    {"method","delete" },
                    {"localIds",guids }
                };
                string response = HttpUtil.DoPost(Endpoint.DeleteHistoryRecord, parameters);
                BaseResultJo result = JsonConvert.DeserializeObject<BaseResultJo>(response);
                return result;
            }
            catch (Exception ex)
            {
                return new BaseResultJo { Code = -9999, Result = ex.Message };
            }
        }
        public static BaseResultJo ChangePassword(string username, string oldPassWord, string newPassWord)
        {
            try
            {
                // Requires Public.LoginUser to hold a token, which is sent as a bearer
                // Authorization header together with the shared cookies.
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(Endpoint.ChangePassword);

                webRequest.Method = "POST";
                webRequest.ContentType = "application/json";
                webRequest.Headers.Add("Authorization", "bearer " + Public.LoginUser.Token);
                webRequest.CookieContainer = Public.cookies;
                // A 20000 ms timeout; running out throws, and the catch reports it as -9999.
                webRequest.Timeout = 20000;
                JObject jsonAuth = new JObject();
                jsonAuth["oldPassWord"] = oldPassWord;
                jsonAuth["newPassWord"] = newPassWord;

                string requestData = Newtonsoft.Json.JsonConvert.SerializeObject(jsonAuth);

                StreamWriter requestWriter = new StreamWriter(webRequest.GetRequestStream());

                requestWriter.Write(requestData);
                // Closing the writer before GetResponse flushes and ends the request body; reading
                // the response before that would not send the full JSON.
                requestWriter.Close();
                // GetResponse throws a WebException for an error HTTP status, so such a rejection
                // arrives as -9999 with the exception message, not as a parsed server body.
                StreamReader responseReader = new StreamReader(webRequest.GetResponse().GetResponseStream());
                string responseData = responseReader.ReadToEnd();

                CookieCollection cookieCollection = webRequest.CookieContainer.GetCookies(new Uri(Public.RemoteServer));

                Public.cookies.Add(cookieCollection);

                webRequest.Abort();
                BaseResultJo result = Newtonsoft.Json.JsonConvert.DeserializeObject<BaseResultJo>(responseData);
                return result;
            }
            catch (Exception ex)
            {
                return new BaseResultJo { Code = -9999, Result = ex.Message };
            }
        }

        public static BaseResultJo UpdateHistoryRecord(string postData)
        {
            try
            {
                // postData is sent as the raw PUT body; building the JSON is up to the caller.
                string response = HttpUtil.DoPut(Endpoint.UpdateHistoryRecord, postData);
                BaseResultJo result = JsonConvert.DeserializeObject<BaseResultJo>(response);
                return result;
            }
            catch (Exception ex)
            {
                return new BaseResultJo { Code = -9999, Result = ex.Message };
            }
        }

        public static UploadHRResultJo UploadHistoryRecord(HistoryRecord hr, string timeZone, string[] filePaths)
        {
            try
            {
                // The decimal extremes are formatted with Public.DecimalPlaces as a .NET format
                // string. The optional times are converted with ToTimestampSec, or sent as null
                // when absent. SID goes out as "id", TripDesc as "travelDesc" and Remark as
                // "userDesc".
                Dictionary<string, object> parameters = new Dictionary<string, object>
                {
                    { "id", hr.SID },
                    { "localId", hr.LocalId },
                    { "deviceSN", hr.DeviceSN },
                    { "deviceTypeName", hr.DeviceTypeName },
                    { "dataName", hr.DataName },
                    { "travelNumber", hr.TravelNumber },
                    { "recordCount", hr.RecordCount },
                    { "readCount", hr.ReadCount },
                    { "maxValue1", hr.MaxValue1.ToString(Public.DecimalPlaces) },
                    { "minValue1", hr.MinValue1.ToString(Public.DecimalPlaces) },
                    { "maxValue2", hr.MaxValue2.ToString(Public.DecimalPlaces) },
                    { "minValue2", hr.MinValue2.ToString(Public.DecimalPlaces) },
                    { "sensor2Available", hr.Sensor2Available },
                    { "tempUnit", hr.TempUnit },
                    { "startAtStamp", hr.StartAt.HasValue ? hr.StartAt.Value.ToTimestampSec():(long?)null },
                    { "stopAtStamp", hr.StopAt.HasValue ? hr.StopAt.Value.ToTimestampSec() : (long?)null },
                    { "warning", hr.Warning },
                    { "signed",hr.Signed },
                    { "sensor1Type", hr.Sensor1Type },
                    { "sensor2Type", hr.Sensor2Type },
                    { "travelDesc", hr.TripDesc },
                    { "userDesc", hr.Remark },
                    { "createTime", hr.CreatedAt.HasValue ? hr.CreatedAt.Value.ToTimestampSec() : (long?)null },
                    { "timezone", timeZone },
                };

                // Sends the form fields and every file in filePaths in one upload request.
                string response = HttpUtil.UploadFile(Endpoint.UploadHistoryRecord, filePaths, parameters);

                UploadHRResultJo result = JsonConvert.DeserializeObject<UploadHRResultJo>(response, JsonUtil.IgnoreNullValueJsonSerializerSetting);
                return result;
            }
            catch (Exception ex)
            {
                return new UploadHRResultJo { Code = -9999, Result = ex.Message };
            }
        }

        public static VipInfoJo GetCloudServiceInfo()
        {
            try
            {
                string response = HttpUtil.DoGet(Endpoint.GetCloudServiceInfo);
                VipInfoJo result = JsonConvert.DeserializeObject<VipInfoJo>(response, JsonUtil.IgnoreNullValueJsonSerializerSetting);
                return result;
            }
            catch (Exception ex)
            {
                return new VipInfoJo { Code = -9999, Result = ex.Message };
            }
        }

        public static BaseResultJo Signout()
        {
            try
            {
                string response = HttpUtil.DoGet(Endpoint.Signout);
                BaseResultJo result = JsonConvert.DeserializeObject<BaseResultJo>(response);
                return result;
            }
            catch (Exception ex)
            {
                return new BaseResultJo { Code = -9999, Result = ex.Message };
            }
        }

        public static UserResultJo Signin(string username, string password)
        {
            try
            {
                // The OR adds TLS 1.2 and 1.1 while keeping any protocols already enabled. The
                // setting applies to the whole process, so it also affects every later request. It
                // runs before the request is created so that the first connection can use these
                // protocols.
                ServicePointManager.SecurityProtocol = ServicePointManager.SecurityProtocol | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11;

                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(Endpoint.Signin);

                webRequest.Method = "POST";
                webRequest.ContentType = "application/json";
                webRequest.CookieContainer = Public.cookies;
                webRequest.Timeout = 20000;
                JObject jsonAuth = new JObject();
                jsonAuth["loginType"] = 4;
                jsonAuth["userName"] = username;
                // Only the EncryptUtil.Md5 result of the password goes into the body, never the
                // plain text.
                jsonAuth["accountPassword"] = EncryptUtil.Md5(password);

                string requestData = Newtonsoft.Json.JsonConvert.SerializeObject(jsonAuth);

                StreamWriter requestWriter = new StreamWriter(webRequest.GetRequestStream());

                requestWriter.Write(requestData);
                requestWriter.Close();
                StreamReader responseReader = new StreamReader(webRequest.GetResponse().GetResponseStream());
                string responseData = responseReader.ReadToEnd();

                CookieCollection cookieCollection = webRequest.CookieContainer.GetCookies(new Uri(Public.RemoteServer));

                Public.cookies.Add(cookieCollection);

                webRequest.Abort();
                // Parsing is handed to GetUserResultJo so that a reply which does not fit
                // UserResultJo can still yield its code.
                UserResultJo result = GetUserResultJo(responseData);
                return result;
            }
            catch (Exception ex)
            {
                return new UserResultJo { Code = -9999, Result = ex.Message };
            }
        }
        /// <summary>
        /// Falls back in two steps. A reply that deserializes fully is returned as it is. Otherwise
        /// only its "code" field is read into an otherwise empty result. If that also fails, the
        /// result gets Code -9999.
        /// </summary>
        private static UserResultJo GetUserResultJo(string responseData)
        {
            UserResultJo result = new UserResultJo();
            try
            {
                result = JsonConvert.DeserializeObject<UserResultJo>(responseData);
                return result;
            }
            catch (Exception ex)
            {
                try
                {
                    using (JsonTextReader reader = new JsonTextReader(new StringReader(responseData)))
                    {
                        JObject jsonAuth = JObject.Load(reader);
                        // A missing "code" makes GetValue return null, so reading it throws and
                        // the inner catch takes over.
                        result.Code = jsonAuth.GetValue("code").Value<int>();
                    }
                }
                catch (Exception)
                {
                    result.Code = -9999;
                    // This reports the message of the first, deserialization exception, not the
                    // error from reading "code".
                    result.Result = ex.Message;
                }
                return result;

            }
        }
    }
}
