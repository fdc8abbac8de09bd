using System;
using System.Net;
using System.Text;

/// <summary>
/// GET requests through the framework's default web proxy (http_proxy under Mono).
/// </summary>
class WebHttpClass
{
    public string ErrMsg;

    /// <summary>
    /// Returns the UTF-8 body, or null with the reason in ErrMsg.
    /// </summary>
    public string HttpGet(string url)
    {
        try
        {
            WebClient client = new WebClient();
            client.Encoding = Encoding.UTF8;
            string str = client.DownloadString(url);
            client.Dispose();
            return str;
        }
        catch (Exception ex)
        {
            ErrMsg = ex.Message;
            return null;
        }
    }
}
