/*
 * Sends synchronous HTTP POST requests and returns the response body as a string. DoPost sends
 * URL-encoded form fields. UploadFile sends the same kind of fields plus one file as
 * multipart/form-data. Both first pass the caller's dictionary through a helper that appends the
 * logged-in user's token, or "" when nobody is logged in, and drops null values. Each call blocks
 * until the response arrives or the 20000 ms timeout in Const.HttpTimeout elapses. Exceptions are
 * rethrown to the caller, which must handle failures and parse the returned text itself.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace LanroVel.icold.Utils
{
    class HttpUtil
    {

        /// <summary>
        /// POST表单元素
        /// </summary>
        /// <param name="url"></param>
        /// <param name="dicParams"></param>
        /// <returns></returns>
        public static string DoPost(string url, Dictionary<string, Object> dicParams)
        {
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                // All DoPost calls share this cookie container, so cookies a response sets are
                // sent again on later requests that use it.
                httpWebRequest.CookieContainer = Consts.Public.cookies;
                httpWebRequest.Timeout = Const.Const.HttpTimeout;
                // The body must be written and the writer closed before GetResponse. Closing the
                // writer also closes the request stream, which completes the upload.
                StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream());
                string toPost = DictionaryToString(dicParams);
                streamWriter.Write(toPost);
                streamWriter.Close();

                // GetResponse throws a WebException for error HTTP statuses as well as for network
                // failures and timeouts. The catch below passes it on unchanged.
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                StreamReader reader = new StreamReader(httpWebResponse.GetResponseStream());
                string returnXml = reader.ReadToEnd();

                return returnXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 参数转换
        /// </summary>
        /// <param name="dicParams"></param>
        /// <returns></returns>
        static string DictionaryToString(Dictionary<string, Object> dicParams)
        {
            // Add writes "token" into the caller's own dictionary. A dictionary that already holds
            // "token", for example one reused for a second call, makes Add throw
            // ArgumentException.
            dicParams.Add("token", Public.LoginUser == null ? "" : Public.LoginUser.Token);
            string parameters = "";
            foreach (KeyValuePair<string, Object> item in dicParams)
            {
                // Null values are skipped, but an empty string is sent. For example, {"a":"x
                // y","b":null} with token "t" produces "a=x+y" and "token=t" joined by '&',
                // because UrlEncode turns a space into '+'.
                if (item.Value != null)//参数不为空值时才参与提交
                    parameters += WebUtility.UrlEncode(item.Key) + "=" + WebUtility.UrlEncode(item.Value.ToString()) + "&";
            }
            // Removes the trailing '&' left by the last pair that was appended.
            parameters = parameters.TrimEnd('&');

            return parameters;
        }

        /// <summary>
        /// 参数转换
        /// </summary>
        /// <param name="dicParams"></param>
        /// <returns></returns>
        static NameValueCollection DictionaryToNameValueCollection(Dictionary<string, Object> dicParams)
        {
            NameValueCollection nameValueCollection = new NameValueCollection();
            // Same token rule as DictionaryToString: the caller's dictionary is changed, and a key
            // "token" already in it throws ArgumentException.
            dicParams.Add("token", Public.LoginUser == null ? "" : Public.LoginUser.Token);
            foreach (KeyValuePair<string, Object> item in dicParams)
            {
                //参数不为空值时才参与提交
                if (item.Value != null)
                    nameValueCollection.Add(item.Key, item.Value.ToString());
            }
            return nameValueCollection;
        }

        /// <summary>
        /// 文件POST表单
        /// </summary>
        /// <param name="url"></param>
        /// <param name="fileKeyName"></param>
        /// <param name="filePath"></param>
        /// <param name="dicParams"></param>
        /// <returns></returns>
        public static String UploadFile(string url, string fileKeyName, string filePath, Dictionary<string, Object> dicParams)
        {
            string result = null;
            HttpWebRequest webRequest = null;
            string boundary = null;
            int contentLen;
            try
            {
                NameValueCollection stringDict = DictionaryToNameValueCollection(dicParams);
                webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Method = "POST";
                webRequest.Timeout = Const.Const.HttpTimeout;

                //Generate post objects
                boundary = "---------------" + DateTime.Now.Ticks.ToString("x");
                // The boundary is 15 dashes followed by the current tick count in lowercase hex;
                // for example, 255 ticks would give the suffix "ff".
                webRequest.ContentType = "multipart/form-data; boundary=" + boundary;

                byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("--" + boundary + "\r\n");
                MemoryStream memoryStream = new MemoryStream();

                // Each field part is CRLF, "--" plus the boundary, CRLF, its Content-Disposition
                // header, a blank line, then the value. The parts are encoded as UTF-8.
                string stringKeyHeader = "\r\n--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";

                foreach (byte[] formitembytes in from string key in stringDict.Keys
                                                 select string.Format(stringKeyHeader, key, stringDict[key]) into formitem
                                                 select Encoding.UTF8.GetBytes(formitem))
                {
                    memoryStream.Write(formitembytes, 0, formitembytes.Length);
                }

                byte[] crlfbytes = System.Text.Encoding.ASCII.GetBytes("\r\n");
                // A CRLF followed by "--boundary" and CRLF opens the file part after the last
                // field.
                memoryStream.Write(crlfbytes, 0, crlfbytes.Length);

                //Write the 'boundary' to stream
                memoryStream.Write(boundarybytes, 0, boundarybytes.Length);


                // The part is sent under the form name fileKeyName. Only the file name, not its
                // directory, goes into the filename attribute. The Content-Type is chosen from
                // that file name.
                string headerTemplate = string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n",
                    fileKeyName,
                    Path.GetFileName(filePath),
                    Const.MIMEType.GetMIMETypeByFilename(Path.GetFileName(filePath)));

                byte[] headerManglebytes = Encoding.UTF8.GetBytes(headerTemplate);
                memoryStream.Write(headerManglebytes, 0, headerManglebytes.Length);

                //Write the file data to stream
                byte[] buffer = new byte[1024];
                int bytesRead = 0;
                // The file is copied in 1024-byte chunks into the memory stream. The whole body,
                // file included, stays in memory, so memory use grows with the file size.
                FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    memoryStream.Write(buffer, 0, bytesRead);
                }

                // Write the end of the request
                byte[] endbytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
                // The closing delimiter is the boundary followed by "--", which ends the multipart
                // body.
                memoryStream.Write(endbytes, 0, endbytes.Length);
                byte[] memoryStreamdatas = new byte[memoryStream.Length];
                memoryStream.Position = 0;
                memoryStream.Read(memoryStreamdatas, 0, memoryStreamdatas.Length);//将内存流读到到上面定义的byte[]数组
                Stream stream_sendRequest;
                memoryStream.Close();
                contentLen = memoryStreamdatas.Length;
                // The body is built in full before this point because ContentLength must hold its
                // exact byte count before GetRequestStream opens the connection.
                webRequest.ContentLength = contentLen;
                stream_sendRequest = webRequest.GetRequestStream();
                //此处发送Stream出去      
                stream_sendRequest.Write(memoryStreamdatas, 0, memoryStreamdatas.Length);
                stream_sendRequest.Close();
                //read the response        
                HttpWebResponse httpWebResponse = (HttpWebResponse)webRequest.GetResponse();

                // The response text is decoded as UTF-8 regardless of any charset the server
                // sends.
                using (StreamReader httpStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding("utf-8")))
                {
                    result = httpStreamReader.ReadToEnd();
                }
                fileStream.Close();
                httpWebResponse.Close();
                webRequest.Abort();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

    }
}
