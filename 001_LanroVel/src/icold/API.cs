/*
 * Client calls for the cloud service. Each API method builds a form-field dictionary whose method
 * entry names the server action, posts it to a URL from Endpoint and deserializes the JSON reply
 * into a result object. Every method catches all exceptions and returns a result with Success
 * false and the exception message in Result, so callers test Success instead of catching. Endpoint
 * rebuilds each URL from Public.RemoteServer and Public.RemoteServerPort on every access, so
 * changes to those fields apply to the next call. Signin keeps the server's cookies in the shared
 * Consts.Public.cookies container, ServerErrorCode turns error codes into messages, and WebsiteURL
 * returns fixed page addresses.
 */
using LanroVel.icold.Jo;
using LanroVel.icold.Models;
using LanroVel.icold.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace LanroVel.icold
{
    public class API
    {
        /// <summary>
        /// Sends the current password as password and the new one as newpassword; the reply is
        /// mapped directly onto BaseResultJo.
        /// </summary>
        public static BaseResultJo ChangePassword(string username, string orginPassword, string newPassowrd)
        {
            try
            {
                var dic = new Dictionary<string, object>()
                {
                    {"method", "updatePasswword"},
                    {"username", username},
                    {"password", orginPassword},
                    {"newpassword", newPassowrd},
                };
                string resultString = HttpUtil.DoPost(Endpoint.ChangePassword, dic);
                BaseResultJo resultJo = JsonConvert.DeserializeObject<BaseResultJo>(resultString);
                return resultJo;
            }
            catch (Exception ex)
            {
                return new BaseResultJo() { Success = false, Result = ex.Message };
            }
        }

        /// <summary>
        /// guids is sent unchanged as the single localIds field, so any list format the server
        /// expects must already be in the string.
        /// </summary>
        public static BaseResultJo DeleteHistoryRecord(string guids)
        {
            try
            {
                var dic = new Dictionary<string, object>()
                {
                    {"method", "delete"},
                    {"localIds", guids},
                };

                string resultString = HttpUtil.DoPost(Endpoint.DeleteHistoryRecord, dic);

                BaseResultJo resultJo = JsonConvert.DeserializeObject<BaseResultJo>(resultString);
                return resultJo;
            }
            catch (Exception ex)
            {
                return new BaseResultJo() { Success = false, Result = ex.Message };
            }
        }
  
        /// <summary>
        /// Starts from a failed result, so ApiAdvertiseVo is filled only when the reply's success
        /// field is true.
        /// </summary>
        public static AdvertiseResultJo GetAdvertise()
        {
            AdvertiseResultJo resultJo = new AdvertiseResultJo() { Success = false };
            try
            {
                var dic = new Dictionary<string, object>()
                {
                    {"method", "getAdvertiseInfo"}
                };

                string resultString = HttpUtil.DoPost(Endpoint.GetAdvertise, dic);

                JObject jo = JObject.Parse(resultString);
                // A missing success key gives a null token, which Convert.ToBoolean turns into
                // false, sending control to the else branch.
                bool success = Convert.ToBoolean(jo["success"]);
                if (success)
                {
                    // On success only the result member is deserialized, into AdvertiseVo;
                    // otherwise the whole reply is read as AdvertiseResultJo so the server's error
                    // fields are kept.
                    var realR = JsonConvert.DeserializeObject<Vo.AdvertiseVo>(jo["result"].ToString());
                    resultJo.Success = true;
                    resultJo.ApiAdvertiseVo = realR;
                }
                else
                {
                    resultJo = JsonConvert.DeserializeObject<AdvertiseResultJo>(resultString);
                }

                return resultJo;
            }
            catch (Exception ex)
            {
                return new AdvertiseResultJo() { Success = false, Result = ex.Message };
            }
        }

        /// <summary>
        /// The request carries only method=get and no user argument.
        /// </summary>
        public static TLogUserResultJo GetTLogUser()
        {
            try
            {
                var dic = new Dictionary<string, object>()
                {
                    {"method", "get"}
                };

                string resultString = HttpUtil.DoPost(Endpoint.GetTLogUser, dic);

                TLogUserResultJo resultJo = JsonConvert.DeserializeObject<TLogUserResultJo>(resultString);
                return resultJo;
            }
            catch (Exception ex)
            {
                return new TLogUserResultJo() { Success = false, Result = ex.Message };
            }
        }

        /// <summary>
        /// page and rows are sent as given, with no range check here.
        /// </summary>
        public static TLogFileResultJo ListHistoryRecord(int page, int rows)
        {
            try
            {
                var dic = new Dictionary<string, object>()
                {
                    {"method", "getList"},
                    {"page", page},
                    {"rows", rows}
                };

                string resultString = HttpUtil.DoPost(Endpoint.ListHistoryRecord, dic);

                TLogFileResultJo resultJo = JsonConvert.DeserializeObject<TLogFileResultJo>(resultString);
                return resultJo;
            }
            catch (Exception ex)
            {
                return new TLogFileResultJo() { Success = false, Result = ex.Message };
            }
        }

        /// <summary>
        /// Builds its own HttpWebRequest instead of using HttpUtil. It sets the shared
        /// Consts.Public.cookies container, a 20-second timeout and a form-encoded body.
        /// </summary>
        public static UserResultJo Signin(string username, string password)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Endpoint.Signin);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.CookieContainer = Consts.Public.cookies;
                request.Timeout = 20000;        // 超时20秒
                StreamWriter writer = new StreamWriter(request.GetRequestStream());
                // Both values are URL-encoded, so characters such as & or = inside them stay
                // within their own field.
                string param = string.Format("method=login&username={0}&password={1}", WebUtility.UrlEncode(username), WebUtility.UrlEncode(password));
                writer.Write(param);
                writer.Close();
                StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream());
                string resultString = reader.ReadToEnd();
                // After the response is read, the cookies held for the base server address,
                // without the port, are added to the shared container.
                CookieCollection cookies = request.CookieContainer.GetCookies(new Uri(Public.RemoteServer));
                Consts.Public.cookies.Add(cookies);
                request.Abort();
                // A reply that is not valid JSON makes DeserializeObject throw, and the catch
                // turns that into a failed result.
                UserResultJo jo = JsonConvert.DeserializeObject<UserResultJo>(resultString);
                return jo;
            }
            catch (Exception ex)
            {
                return new UserResultJo() { Success = false, Result = ex.Message };
            }
        }

        public static BaseResultJo Signout()
        {
            try
            {
                var dic = new Dictionary<string, object>()
                {
                     { "method", "logout" }
                };

                string resultString = HttpUtil.DoPost(Endpoint.Signout, dic);

                BaseResultJo resultJo = JsonConvert.DeserializeObject<BaseResultJo>(resultString);
                return resultJo;
            }
            catch (Exception ex)
            {
                return new BaseResultJo() { Success = false, Result = ex.Message };
            }
        }
 
        /// <summary>
        /// Uploads one record as a PDF file plus form fields that all carry the file[0]. prefix.
        /// </summary>
        public static UploadHRResultJo UploadHistoryRecord(HistoryRecord hr, string filePath)
        {
            UploadHRResultJo resultJo = new UploadHRResultJo() { Success = false };
            try
            {
                // Readings are formatted with Public.DecimalPlaces, so with the default F1 a value
                // of 25.36 is sent rounded to 25.4. StartedAt must have a value: .Value on null
                // throws, and the call ends in the catch.
                var dic = new Dictionary<string, object>()
                {
                     { "method", "upload" },
                     { "file[0].localId", hr.GUID },
                     { "file[0].sn", hr.SerialNumber },
                     { "file[0].deviceType", hr.DeviceTypeName },
                     { "file[0].dataName", hr.DataName },
                     { "file[0].travelNumber", hr.TravelNumber },
                     { "file[0].recordCount", hr.RecordCount },
                     { "file[0].readCount", hr.ReadCount },
                     { "file[0].maxValue1", hr.MaxValue1.ToString(Public.DecimalPlaces) },
                     { "file[0].minValue1", hr.MinValue1.ToString(Public.DecimalPlaces) },
                     { "file[0].maxValue2", hr.MaxValue2.ToString(Public.DecimalPlaces) },
                     { "file[0].minValue2", hr.MinValue2.ToString(Public.DecimalPlaces) },
                     { "file[0].sensor2Available", hr.Sensor2Available },
                     { "file[0].tempUnit", hr.TempUnit },
                     { "file[0].startAt", hr.StartedAt.Value.ToString("yyyy-MM-dd HH:mm:ss") },
                     { "file[0].warning", hr.Warning },
                     { "file[0].signed", hr.Signed },
                     { "file[0].sensor1Type", hr.Sensor1Type },
                     { "file[0].sensor2Type", hr.Sensor2Type },
                     { "file[0].travelDesc", hr.TripDesc },
                     { "file[0].comment", hr.Remark },
                     { "file[0].pdfFileName", Path.GetFileName(filePath) },
                     { "file[0].createTime", hr.Ts },
                };

                // The file goes under the form name pdf, while the pdfFileName field carries only
                // its file name, without the directory.
                string resultString = HttpUtil.UploadFile(Endpoint.UploadHistoryRecord, "pdf", filePath, dic);

                JObject jo = JObject.Parse(resultString);
                bool success = Convert.ToBoolean(jo["success"]);
                if (success)
                {
                    // On success the result member is an array of HistoryRecordVo.
                    var realR = JsonConvert.DeserializeObject<Models.HistoryRecordVo[]>(jo["result"].ToString());
                    resultJo.Success = true;
                    resultJo.Records = realR;
                }
                else
                {
                    resultJo = JsonConvert.DeserializeObject<UploadHRResultJo>(resultString);
                }

                return resultJo;
            }
            catch (Exception ex)
            {
                return new UploadHRResultJo() { Success = false, Result = ex.Message };
            }
        }
    }

    class ServerErrorCode
    {
        /// <summary>
        /// Known codes map to fixed messages. Any other code, including null, falls to default,
        /// which appends a newline and the code itself.
        /// </summary>
        public static string GetErrorMessage(string errorCode)
        {
            switch (errorCode)
            {
                case "error":
                    return T._("服务器出现异常");
                case "disabled":
                    return T._("服务器拒绝访问，过期或者超过访问量");
                case "invalid":
                    return T._("服务器拒绝访问，未开通 API 服务");
                case "login":
                    return T._("服务器 token 过期，请重新登录");
                case "usernoexist":
                    return T._("不存在此用户");
                case "passworderror":
                    return T._("用户名密码错误");
                case "noLocalIds":
                    return T._("LocalIds 为空");
                case "noauthority":
                    return T._("无权删除");
                case "samefile":
                    return T._("文件名相同");
                case "norecords":
                    return T._("没文件上传");
                case "snorfileempt":
                    return T._("SN 为空");
                case "nodevice":
                    return T._("未上传 file 为空");
                case "nouser":
                    return T._("用户不存在");
                case "errorpassword":
                    return T._("密码错误");
                default:
                    return T._("服务器出现未知错误") + ":\n" + errorCode;
            }
        }
    }

    class Endpoint
    {
        public const string CnPlatform = "http://api.cn-vendor.example";
        public const string EnPlatform = "http://api.cloud-vendor.example";
        public const string TestPlatform = "http://apibeta.cn-vendor.example";

        /// <summary>
        /// The port is left out when it equals Default.RemoteServerPort (80); port 8080 gives
        /// server:8080, while 80 gives the bare server address.
        /// </summary>
        public static string GetRemoteHost()
        {
            if (Public.RemoteServerPort == Default.RemoteServerPort)
            {
                return Public.RemoteServer;
            }
            else
            {
                return string.Format("{0}:{1}", Public.RemoteServer, Public.RemoteServerPort);
            }
        }

        /// <summary>
        /// Several actions share one path, and the method form field tells them apart; for example,
        /// upload, delete and getList all post to apiTlogFileAction.do.
        /// </summary>
        public static string Signin => GetRemoteHost() + "/apiLoginAction.do";
        public static string Signout => GetRemoteHost() + "/apiLoginAction.do";
        public static string GetTLogUser => GetRemoteHost() + "/apiTlogUserAction.do";
        public static string UploadHistoryRecord => GetRemoteHost() + "/apiTlogFileAction.do";
        public static string DeleteHistoryRecord => GetRemoteHost() + "/apiTlogFileAction.do";
        public static string ListHistoryRecord => GetRemoteHost() + "/apiTlogFileAction.do";
        public static string ChangePassword => GetRemoteHost() + "/apiUserAction.do";
        public static string GetAdvertise => GetRemoteHost() + "/apiAdvertiseAction.do";
    }

    /// <summary>
    /// Unlike Endpoint, these addresses are fixed and do not follow Public.RemoteServer or its
    /// port.
    /// </summary>
    class WebsiteURL
    {
        // 达钱助手或者达来眼已经启动的时候
        public static string GetCalibrationAdvertiseURL() { return "http://calibration.cn-vendor.example:8888"; }
        // 首次启动主界面，或者达钱助手和达来眼没启动的时候
        public static string GetCloudServiceAdvertiseURL() { return "http://tlog.cn-vendor.example/notice"; }
        // 从达来眼同步到云端
        public static string GetUserRegisterURL() { return "http://tlog.cn-vendor.example/user/register"; }
        public static string GetUserCenterURL() { return "http://tlog.cn-vendor.example/service/list"; }
        public static string GetForgotPasswordURL() { return "http://cn-vendor.example/loginAction2.do?method=forgotPwdName&from=tlog"; }
    }
}
