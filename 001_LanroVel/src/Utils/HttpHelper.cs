/*
 * Builds a device report PDF and sends it to a remote HTTPS service with form-encoded and
 * multipart POST requests, using the cookie container in Public.cookies as the session. LoginCloud
 * posts credentials through Login into that container, and IsLogged only checks that the container
 * exists. AutoUploadFile draws the curve, exports the PDF to a temporary folder, requires a
 * session, registers the device with AddDevice and then posts the file with ManualUploadFile. Each
 * of the last two steps must answer the text "true" before the next runs. The server methods read
 * the JSON "success" field and return it as a string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using LanroVel.Conf;
using LanroVel.Consts;
using LanroVel.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanroVel.Utils
{
    public class HttpHelper
    {
        private static readonly Encoding DEFAULTENCODE = Encoding.UTF8;


        /// <summary>
        /// Returns true whenever Public.cookies is non-null; it does not ask the server whether
        /// that session is still accepted.
        /// </summary>
        public static bool IsLogged()
        {
            return Public.cookies != null;
        }

        /// <summary>
        /// Returns the "success" token as text, so a JSON true becomes "True". Any exception,
        /// including a response without "success", gives "False".
        /// </summary>
        public static string LoginCloud(string url, string usename, string password)
        {
            try
            {
                string ret = Login(url,  ref Public.cookies, usename, password);
                JObject response = (JObject)JsonConvert.DeserializeObject(ret);
                return response["success"].ToString();
            }
            catch (Exception)
            {
                return "False";
            }
        }

        /// <summary>
        /// Has no exception handling, so network or HTTP errors reach the caller. The request
        /// shares the cookies container, and after the body is read the cookies it holds for url
        /// are added to cookies.
        /// </summary>
        public static string Login( string url, ref CookieContainer cookies, string usename, string password)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.CookieContainer = cookies;

            StreamWriter writer=new StreamWriter(request.GetRequestStream());
            // Both values are URL-encoded so that characters such as '&' or '=' cannot split the
            // form fields; a password "a&b" is sent as "a%26b".
            string param = string.Format("method=login&username={0}&password={1}",WebUtility.UrlEncode(usename),WebUtility.UrlEncode(password));
            writer.Write(param);
            writer.Close();

            StreamReader sr= new StreamReader(request.GetResponse().GetResponseStream());
            string ret = sr.ReadToEnd();

            CookieCollection cols=request.CookieContainer.GetCookies(new Uri(url));
            cookies.Add(cols);

            return ret;
        }

        /// <summary>
        /// Sends deviceID and name without encoding, and lets exceptions, including a missing
        /// "success" key, reach the caller. AutoUploadFile catches them.
        /// </summary>
        public static string AddDevice(UploadConf conf,string deviceID,string name,CookieContainer cookies)
        {
            string url = string.Format("https://{0}/apiDeviceAction.do",conf.IPAdd);
           HttpWebRequest request=(HttpWebRequest)WebRequest.Create(url);

            request.Method = "POST";
            request.KeepAlive = false;
            request.ContentType = "application/x-www-form-urlencoded";
            request.CookieContainer = cookies;
            StreamWriter writer = new StreamWriter(request.GetRequestStream());
            string param = string.Format("method=addRecorder&device.hardid={0}&device.name={1}",deviceID,name);
            writer.Write(param);
            writer.Close();
            // Both the response and the reader are disposed when the block exits, even when
            // parsing throws.
            using(  HttpWebResponse response=(HttpWebResponse)request.GetResponse())
            using (StreamReader sr = new StreamReader(response.GetResponseStream()))
            {
                string ret = sr.ReadToEnd();

                JObject resp = (JObject)JsonConvert.DeserializeObject(ret);
                return resp["success"].ToString();

            }
        }

        /// <summary>
        /// Reads the whole file into memory and writes the multipart body by hand in a fixed order:
        /// a modelId field, the file part named fileKey, an updateTime field, an encrypt field,
        /// then the closing boundary. Returns the "success" text, or an empty string on any
        /// exception.
        /// </summary>
        public static string ManualUploadFile(UploadConf conf, string deviceID, string filePath, string fileKey, CookieContainer cookie)
        {
            try
            {
                string modelID = "<MODEL_ID>";
                string modelTime = "2016-11-03 14:17:25";
                string modelEncrypt = "<MODEL_ENCRYPT_KEY>";

                string upLoadUrl = string.Format("https://{0}/apiDeviceDataAction.do?method=addRecorderData",conf.IPAdd);

                FileStream fd = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                byte[] fileByte = new byte[fd.Length];
                long contentLength = fd.Length;
                // Convert.ToInt32 throws OverflowException for a file longer than int.MaxValue
                // bytes, and the catch block then returns an empty string.
                fd.Read(fileByte, 0, Convert.ToInt32(fd.Length));
                fd.Close();

                string fileBoundary = "test3";
                string newline = "\r\n";

                string partOst = "--" + fileBoundary + newline + "Content-Disposition: form-data; name=\"modelId\"" + newline + newline + modelID + newline;

                // The part header ends with a blank line, so the raw file bytes written next
                // follow it directly as the part content.
                string partHeader = "--" + fileBoundary + newline + "Content-Type:application/octet-stream" + newline + "Content-Disposition: form-data; name=\"" + fileKey + "\"; filename=\"" + Path.GetFileName(filePath) + "\"" + newline + newline;
                // The leading newline ends the file content before the next boundary; without it
                // the boundary would be joined to the last file byte.
                string partTime = newline + "--" + fileBoundary + newline + "Content-Disposition: form-data; name=\"updateTime\"" + newline + newline + modelTime;
                // The final boundary carries the trailing "--" that ends the multipart body.
                string partEnd = newline + "--" + fileBoundary + newline
           + "Content-Disposition: form-data; name=\"encrypt\"" + newline + newline + modelEncrypt + newline + "--" + fileBoundary + "--";

                byte[] ostByte = Encoding.UTF8.GetBytes(partOst);
                byte[] headerbyte = Encoding.UTF8.GetBytes(partHeader);
                byte[] timeBytes = Encoding.UTF8.GetBytes(partTime);
                byte[] endbyte = Encoding.UTF8.GetBytes(partEnd);

                // The device id goes in the query string, not in the multipart body.
                string httpUrl = string.Format("{0}&device.hardid={1}",upLoadUrl,deviceID);

                HttpWebRequest hrequest = (HttpWebRequest)WebRequest.Create(httpUrl);
                hrequest.Method = "POST";
                hrequest.KeepAlive = false;
                hrequest.ContentType = "multipart/form-data;boundary=" + fileBoundary;
                hrequest.CookieContainer = cookie;
                hrequest.Timeout = 5000; //5秒超时
                Stream stream = hrequest.GetRequestStream();
                stream.Write(ostByte, 0, ostByte.Length);
                stream.Write(headerbyte, 0, headerbyte.Length);
                stream.Write(fileByte, 0, fileByte.Length);
                stream.Write(timeBytes, 0, timeBytes.Length);
                stream.Write(endbyte, 0, endbyte.Length);
                stream.Close();

                HttpWebResponse webResponse = (HttpWebResponse)hrequest.GetResponse();
                Stream responseStream = webResponse.GetResponseStream();
                StreamReader stre = new StreamReader(responseStream, Encoding.GetEncoding("utf-8"));
                string result = stre.ReadToEnd();

                stre.Close();
                responseStream.Close();

                JObject resp = (JObject)JsonConvert.DeserializeObject(result);
                return resp["success"].ToString();

            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public  static bool  AutoUploadFile(List<Parameters> devicePar, UploadConf conf, int currentParID, string reportName)
        {
            try
            {
                //1. generate file 
                ExportReport exprot = new ExportReport(currentParID);
                if (!Directory.Exists(Public.TemporaryFiles))
                {
                    Directory.CreateDirectory(Public.TemporaryFiles);
                }

                // The timestamp is passed to the PDF export for the report.
                string currTime = DateTime.Now.ToString(Default.DateTimeFormat, Default.FormatProvider);
                // The curve must be drawn and saved before export; a false result stops the
                // upload.
                if (!Public.drawCurveAndSave(devicePar))
                {
                    return false;
                }

                bool generate = false;
                // For reportName "R1" the file is TemporaryFiles\R1.pdf.
                string outpath = Public.TemporaryFiles + "\\" + reportName + ".pdf";
                // Only the first entry is read. Protocol mode 0 selects the USB export and any
                // other value selects the COM export. An empty list throws, and the catch block
                // returns false.
                if (devicePar[0].DeviceProtocolMode == 0)
                {
                    generate = exprot.ExportPdfSingleUsb(devicePar, outpath, "C:\\WINDOWS\\FONTS\\SIMSUN.TTC,1", 5.5f, currTime, Appliance.StartupPath + "\\tmp.bmp");
                }
                else//com模式
                {
                    generate = exprot.ExportPdfSingleCom(devicePar, outpath, "C:\\WINDOWS\\FONTS\\SIMSUN.TTC,1", 5.5f, currTime, Appliance.StartupPath + "\\tmp.bmp");
                }
                if (!generate)
                {
                    return false;
                }


                string result = "false";
                //2. login  
                if (!IsLogged())
                {
                    // No login is attempted here, so a session must already exist through
                    // LoginCloud.
                    return false;

                }


                //3. add device
                string hardID = "r" + devicePar[0].SerialNum;//add prefix
                // For SerialNum "123" the hard id is "r123" and the device name stays "123".
                result = AddDevice(conf, hardID, devicePar[0].SerialNum, Public.cookies);
                // The comparison ignores case because the JSON boolean comes back as "True".
                if (!string.Equals(result, "true", StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }

                //4. upload
                result = ManualUploadFile(conf, hardID, outpath, "records", Public.cookies);

                // A failed upload returns an empty string, which also fails this comparison.
                if (!string.Equals(result, "true", StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                // Any exception from export, registration or the file system ends the whole
                // process with false.
                return false;
            }

        }
    }
}
