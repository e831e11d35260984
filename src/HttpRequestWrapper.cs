/*
 * Exposes the current ASP.NET request through IHttpRequest by forwarding each member to
 * HttpContext.Current.Request. The context is looked up on every call rather than captured once,
 * so one instance can serve successive requests. Each access sees whichever request is running on
 * the calling thread. Outside a request HttpContext.Current is null, so any member then throws a
 * NullReferenceException.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Web;

namespace Wrappers.WebContext
{
    public class HttpRequestWrapper : IHttpRequest
    {
        public byte[] BinaryRead(int count)
        => HttpContext.Current.Request.BinaryRead(count);
        public int[] MapImageCoordinates(string imageFieldName)
        => HttpContext.Current.Request.MapImageCoordinates(imageFieldName);
        public string MapPath(string virtualPath)
        => HttpContext.Current.Request.MapPath(virtualPath);
        /// <summary>
        /// With allowCrossAppMapping false the virtual path must belong to the current application;
        /// true lets it map into another application.
        /// </summary>
        public string MapPath(string virtualPath, string baseVirtualDir, bool allowCrossAppMapping)
        => HttpContext.Current.Request.MapPath(virtualPath, baseVirtualDir, allowCrossAppMapping);
        /// <summary>
        /// Writes the raw request to the given file, with the request headers included only when
        /// includeHeaders is true.
        /// </summary>
        public void SaveAs(string filename, bool includeHeaders)
        => HttpContext.Current.Request.SaveAs(filename, includeHeaders);
        /// <summary>
        /// Turns on validation of Cookies, Form and QueryString; the check runs when those
        /// collections are next read, not at this call.
        /// </summary>
        public void ValidateInput()
        => HttpContext.Current.Request.ValidateInput();
        public string[] AcceptTypes => HttpContext.Current.Request.AcceptTypes;
        public string AnonymousID => HttpContext.Current.Request.AnonymousID;
        public string ApplicationPath => HttpContext.Current.Request.ApplicationPath;
        public string AppRelativeCurrentExecutionFilePath => HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath;
        /// <summary>
        /// Setters here and below write through to the live request, so the new value is seen by
        /// all later code in the same request, including other wrapper instances.
        /// </summary>
        public HttpBrowserCapabilities Browser
        {
            get => HttpContext.Current.Request.Browser; set => HttpContext.Current.Request.Browser = value;
        }
        public HttpClientCertificate ClientCertificate => HttpContext.Current.Request.ClientCertificate;
        public Encoding ContentEncoding
        {
            get { return HttpContext.Current.Request.ContentEncoding; }
            set { HttpContext.Current.Request.ContentEncoding = value; }
        }
        public int ContentLength => HttpContext.Current.Request.ContentLength;
        public string ContentType
        {
            get { return HttpContext.Current.Request.ContentType; }
            set { HttpContext.Current.Request.ContentType = value; }
        }
        public HttpCookieCollection Cookies => HttpContext.Current.Request.Cookies;

        public string CurrentExecutionFilePath => HttpContext.Current.Request.CurrentExecutionFilePath;
        public string FilePath => HttpContext.Current.Request.FilePath;
        public HttpFileCollection Files => HttpContext.Current.Request.Files;
        public Stream Filter
        {
            get { return HttpContext.Current.Request.Filter; }
            set { HttpContext.Current.Request.Filter = value; }
        }
        public NameValueCollection Form => HttpContext.Current.Request.Form;
        public NameValueCollection Headers => HttpContext.Current.Request.Headers;
        public string HttpMethod => HttpContext.Current.Request.HttpMethod;
        public Stream InputStream => HttpContext.Current.Request.InputStream;
        public bool IsAuthenticated => HttpContext.Current.Request.IsAuthenticated;
        public bool IsLocal => HttpContext.Current.Request.IsLocal;
        public bool IsSecureConnection => HttpContext.Current.Request.IsSecureConnection;
        public WindowsIdentity LogonUserIdentity => HttpContext.Current.Request.LogonUserIdentity;
        /// <summary>
        /// Params combines QueryString, Form, Cookies and ServerVariables into one collection.
        /// </summary>
        public NameValueCollection Params => HttpContext.Current.Request.Params;
        public string Path => HttpContext.Current.Request.Path;
        public string PathInfo => HttpContext.Current.Request.PathInfo;
        public string PhysicalApplicationPath => HttpContext.Current.Request.PhysicalApplicationPath;
        public string PhysicalPath => HttpContext.Current.Request.PhysicalPath;
        public NameValueCollection QueryString => HttpContext.Current.Request.QueryString;
        public string RawUrl => HttpContext.Current.Request.RawUrl;
        public string RequestType
        {
            get { return HttpContext.Current.Request.RequestType; }
            set { HttpContext.Current.Request.RequestType = value; }
        }
        public NameValueCollection ServerVariables => HttpContext.Current.Request.ServerVariables;
        public int TotalBytes => HttpContext.Current.Request.TotalBytes;
        public Uri Url => HttpContext.Current.Request.Url;
        /// <summary>
        /// Null when the request carries no Referer header, so check before use.
        /// </summary>
        public Uri UrlReferrer => HttpContext.Current.Request.UrlReferrer;
        public string UserAgent => HttpContext.Current.Request.UserAgent;
        public string UserHostAddress => HttpContext.Current.Request.UserHostAddress;
        public string UserHostName => HttpContext.Current.Request.UserHostName;
        /// <summary>
        /// Null when the request has no Accept-Language header.
        /// </summary>
        public string[] UserLanguages => HttpContext.Current.Request.UserLanguages;
        /// <summary>
        /// Searches QueryString, then Form, Cookies and ServerVariables, and returns the first
        /// match or null. With key "id" present in both the query string and a cookie, the
        /// query-string value is returned.
        /// </summary>
        public string this[string key] => HttpContext.Current.Request[key];
    }
}
