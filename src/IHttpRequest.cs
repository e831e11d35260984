/*
 * Declares the members of HttpContext.Current.Request as an instance interface, so request-reading
 * code can be given a substitute. Through HttpRequestWrapper, each read reaches the request in
 * progress, and with no request in progress, reading QueryString throws NullReferenceException.
 * Body access shares one position: the input stream, SaveAs and BinaryRead all read the same body.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Web;

namespace Wrappers.WebContext
{
    /// <summary>
    /// What callers hold in place of HttpContext.Current.Request; HttpRequestWrapper is the real
    /// one.
    /// </summary>
    public interface IHttpRequest
    {
        /// <summary>
        /// Reads count bytes of the body from the input stream's current position; with the stream
        /// rewound, BinaryRead(3) over the body f=body gives f=b.
        /// </summary>
        byte[] BinaryRead(int count);
        int[] MapImageCoordinates(string imageFieldName);
        string MapPath(string virtualPath);
        string MapPath(string virtualPath, string baseVirtualDir, bool allowCrossAppMapping);
        void SaveAs(string filename, bool includeHeaders);
        /// <summary>
        /// Turns validation on, so a later read of a Form value holding markup such as &lt;b&gt;
        /// throws HttpRequestValidationException instead of returning it.
        /// </summary>
        void ValidateInput();
        string[] AcceptTypes { get; }
        string AnonymousID { get; }
        string ApplicationPath { get; }
        string AppRelativeCurrentExecutionFilePath { get; }
        HttpBrowserCapabilities Browser { get; set; }
        HttpClientCertificate ClientCertificate { get; }
        Encoding ContentEncoding { get; set; }
        int ContentLength { get; }
        string ContentType { get; set; }
        HttpCookieCollection Cookies { get; }
        string CurrentExecutionFilePath { get; }
        string FilePath { get; }
        HttpFileCollection Files { get; }
        Stream Filter { get; set; }
        NameValueCollection Form { get; }
        NameValueCollection Headers { get; }
        string HttpMethod { get; }
        Stream InputStream { get; }
        bool IsAuthenticated { get; }
        bool IsLocal { get; }
        bool IsSecureConnection { get; }
        WindowsIdentity LogonUserIdentity { get; }
        /// <summary>
        /// Combines query string, form, cookies and server variables; the tests find cookie c here
        /// with value 3.
        /// </summary>
        NameValueCollection Params { get; }
        string Path { get; }
        string PathInfo { get; }
        string PhysicalApplicationPath { get; }
        string PhysicalPath { get; }
        NameValueCollection QueryString { get; }
        string RawUrl { get; }
        string RequestType { get; set; }
        NameValueCollection ServerVariables { get; }
        int TotalBytes { get; }
        Uri Url { get; }
        Uri UrlReferrer { get; }
        string UserAgent { get; }
        string UserHostAddress { get; }
        string UserHostName { get; }
        string[] UserLanguages { get; }
        /// <summary>
        /// Searches the same sources as Params, so request["f"] returns the form field's value.
        /// </summary>
        string this[string key] { get; }
    }
}
