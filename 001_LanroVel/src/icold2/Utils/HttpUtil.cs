/*
 * Sends HTTP requests to the cloud platform with HttpWebRequest and returns each response body as
 * a string. DoPost sends URL-encoded form fields, DoGet sends no body, DoPut sends a JSON string,
 * and UploadFile sends form fields and files as multipart/form-data. Each request carries a bearer
 * token from Public.LoginUser, though only DoPost and DoPut check for a login first, and each
 * waits up to 20 seconds. Exceptions from building, sending or reading a request are rethrown to
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Collections.Specialized;
using System.Linq;

namespace LanroVel.icold2.Utils
{
  class HttpUtil
  {

    /// <summary>
    /// http post 方式
    /// </summary>
    /// <param name="url">地址</param>
    /// <param name="dicParams">Dictionary类型的参数</param>
    /// <returns></returns>
    public static string DoPost(string url, Dictionary<string, object> dicParams)
    {
      try
      {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
        request.Method = "POST";
        request.ContentType = "application/x-www-form-urlencoded";
        // The token header is skipped when nobody is logged in, so the request goes out without
        // authorization.
        if (Public.IsCloudUserLogin())
          request.Headers.Add("Authorization", "bearer " + Public.LoginUser.Token);
        // Cookies come from the container on LanroVel.Consts.Public, so cookies set by responses
        // carry over to later calls sharing it.
        request.CookieContainer = LanroVel.Consts.Public.cookies;
        request.Timeout = 20 * 1000;

        // The body must be written and closed before GetResponse sends the request.
        StreamWriter sw = new StreamWriter(request.GetRequestStream());
        string postData = DictionaryToString(dicParams);
        sw.Write(postData);
        sw.Close();
        StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream());
        string responseResult = sr.ReadToEnd();
        return responseResult;
      }
      catch (Exception ex)
      {
        throw (ex);
      }
    }

    public static string DoGet(string url)
    {
      try
      {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
        request.Method = "GET";

        // Requires a logged-in user: LoginUser is read without the null check DoPost uses.
        request.Headers.Add("Authorization", "bearer " + Public.LoginUser.Token);

        request.CookieContainer = LanroVel.Consts.Public.cookies;
        request.Timeout = 20 * 1000;

        StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream());

        string responseResult = sr.ReadToEnd();
        return responseResult;
      }
      catch (Exception ex)
      {
        throw (ex);
      }
    }

    /// <summary>
    /// http put 方式
    /// </summary>
    /// <param name="url">地址</param>
    /// <param name="postData">Json格式的请求数据</param>
    /// <returns></returns>
    public static string DoPut(string url, string postData)
    {
      try
      {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
        request.Method = "PUT";
        // postData is written as given, so it must already be serialized JSON.
        request.ContentType = "application/json";
        if (Public.IsCloudUserLogin())
          request.Headers.Add("Authorization", "bearer " + Public.LoginUser.Token);
        request.CookieContainer = LanroVel.Consts.Public.cookies;
        request.Timeout = 20 * 1000;

        StreamWriter sw = new StreamWriter(request.GetRequestStream());
        sw.Write(postData);
        sw.Close();
        StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream());
        string responseResult = sr.ReadToEnd();
        return responseResult;
      }
      catch (Exception ex)
      {
        throw (ex);
      }
    }


    /// <summary>
    /// Joins non-null entries as key=value pairs, URL-encoding both sides, and trims the final
    /// ampersand. Example: a="x y", b=null, c=3 gives a=x+y&amp;c=3; an empty dictionary or
    /// all-null values give an empty string.
    /// </summary>
    private static string DictionaryToString(Dictionary<string, object> dicParams)
    {
      string postData = "";
      foreach (var p in dicParams)
      {
        if (p.Value == null)
        {
          continue;
        }
        postData += $"{WebUtility.UrlEncode(p.Key)}={WebUtility.UrlEncode(p.Value.ToString())}&";
      }
      postData = postData.TrimEnd('&');
      return postData;
    }

    /// <summary>
    /// Like DictionaryToString, drops null values and stores each remaining value's ToString text,
    /// unencoded, for the multipart fields.
    /// </summary>
    private static NameValueCollection DictionaryToNameValueCollection(Dictionary<string, object> dicParams)
    {
      NameValueCollection nameValue = new NameValueCollection();
      foreach (var p in dicParams)
      {
        if (p.Value == null)
        {
          continue;
        }
        nameValue.Add(p.Key, p.Value.ToString());
      }
      return nameValue;
    }

    public static string UploadFile(string url, string[] filePaths, Dictionary<string, object> dicParams)
    {
      try
      {
        NameValueCollection stringDict = DictionaryToNameValueCollection(dicParams);

        // Add these, as we're doing a POST
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
        request.Method = "POST";
        request.Timeout = Const.Const.HttpTimeout;
        //加时间戳，防止边界符重复
        string boundary = "---------------" + DateTime.Now.Ticks.ToString("x");  //分隔符
        request.ContentType = "multipart/form-data; boundary=" + boundary;

        // Token read unconditionally; a login is required here too.
        request.Headers.Add("Authorization", "bearer " + Public.LoginUser.Token);

        // Start with the preamble boundary.
        byte[] boundarybytes = Encoding.ASCII.GetBytes("--" + boundary + "\r\n");

        // Write out our post data
        MemoryStream postDataStream = new MemoryStream();

        // The "key, value" pairs.
        string stringKeyHeader = "\r\n--" + boundary +
                                 "\r\nContent-Disposition: form-data; name=\"{0}\"" +
                                 "\r\n\r\n{1}";

        //写入参数
        foreach (byte[] formitembytes in from string key in stringDict.Keys.Cast<string>()
                                         select string.Format(stringKeyHeader, key, stringDict[key]) into formitem
                                         select Encoding.UTF8.GetBytes(formitem))
        {
          // Each field is written as CRLF, the boundary line, its Content-Disposition header, a
          // blank line and the value, so the body opens with a CRLF that multipart parsers treat
          // as preamble.
          postDataStream.Write(formitembytes, 0, formitembytes.Length);
        }

        //写入文件
        for (int i = 0; i < filePaths.Length; i++)
        {
          //开始
          var bytes2 = Encoding.ASCII.GetBytes("\r\n");
          // This CRLF ends the previous part's content before the next boundary line.
          postDataStream.Write(bytes2, 0, bytes2.Length);
          postDataStream.Write(boundarybytes, 0, boundarybytes.Length);

          // Files are named file[0], file[1] and so on by position, with the filename taken from
          // the path's last segment and the content type looked up from that name.
          string formitem = $"Content-Disposition: form-data; name=\"{String.Format("file[{0}]", i)}\"; filename=\"{Path.GetFileName(filePaths[i])}\"\r\nContent-Type: {Const.MIMEType.GetMIMETypeByFilename(Path.GetFileName(filePaths[i]))}\r\n\r\n";
          byte[] formitembytes = Encoding.UTF8.GetBytes(formitem);
          postDataStream.Write(formitembytes, 0, formitembytes.Length);

          // Write the file data directly to the Stream, rather than serializing it to a string
          byte[] buffer = new byte[1024];
          // Copied in 1024-byte chunks until Read returns 0, appending the whole file to the
          // in-memory body.
          FileStream stream = new FileStream(filePaths[i], FileMode.Open, FileAccess.Read);
          while (true)
          {
            int bytesRead = stream.Read(buffer, 0, buffer.Length);
            if (bytesRead == 0)
            {
              break;
            }
            postDataStream.Write(buffer, 0, bytesRead);
          }
          stream.Close();
        }
        // The closing boundary adds two trailing dashes to mark the end of the body.
        var bytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
        postDataStream.Write(bytes, 0, bytes.Length);
        // The whole body is assembled in memory first so ContentLength can be set before the
        // request stream opens.
        byte[] pd = new byte[postDataStream.Length];
        postDataStream.Position = 0;
        postDataStream.Read(pd, 0, pd.Length);
        postDataStream.Close();

        // Set the content length in the request headers    
        request.ContentLength = pd.Length;

        // Write request data
        Stream reqStream = request.GetRequestStream();
        reqStream.Write(pd, 0, pd.Length);
        reqStream.Close();

        String responseFromServer = null;
        HttpWebResponse response = (HttpWebResponse)request.GetResponse();
        // The response is decoded as UTF-8 regardless of its declared charset.
        using (var streamReader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("utf-8")))
        {
          responseFromServer = streamReader.ReadToEnd();
        }
        response.Close();
        request.Abort();
        return responseFromServer;
      }
      catch (Exception ex)
      {
        throw (ex);
      }

    }
  }
}
