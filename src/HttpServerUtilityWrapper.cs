/*
 * Exposes the current ASP.NET server utility through IHttpServerUtility by forwarding each member
 * to HttpContext.Current.Server. The server object is resolved on every call. This applies even to
 * the plain encoding and decoding helpers, which therefore also need an active request and
 * otherwise throw a NullReferenceException.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Web;

namespace Wrappers.WebContext
{
    public class HttpServerUtilityWrapper : IHttpServerUtility
    {
        /// <summary>
        /// Clears the pending unhandled exception so the default error handling does not run for
        /// it; GetLastError reads that same exception.
        /// </summary>
        public void ClearError()
        => HttpContext.Current.Server.ClearError();
        public object CreateObject(string progID)
        => HttpContext.Current.Server.CreateObject(progID);
        public object CreateObject(Type type)
        => HttpContext.Current.Server.CreateObject(type);
        public object CreateObjectFromClsid(string clsid)
        => HttpContext.Current.Server.CreateObjectFromClsid(clsid);
        /// <summary>
        /// Runs the handler for the path inside the current request and then returns. Its output
        /// goes to the response or to the supplied writer. With preserveForm true, QueryString and
        /// Form stay available to that handler.
        /// </summary>
        public void Execute(string path)
        => HttpContext.Current.Server.Execute(path);
        public void Execute(string path, bool preserveForm)
        => HttpContext.Current.Server.Execute(path, preserveForm);
        public void Execute(string path, TextWriter writer)
        => HttpContext.Current.Server.Execute(path, writer);
        public void Execute(string path, TextWriter writer, bool preserveForm)
        => HttpContext.Current.Server.Execute(path, writer, preserveForm);
        public void Execute(IHttpHandler handler, TextWriter writer, bool preserveForm)
        => HttpContext.Current.Server.Execute(handler, writer, preserveForm);
        public Exception GetLastError()
        => HttpContext.Current.Server.GetLastError();
        public string HtmlDecode(string s)
        => HttpContext.Current.Server.HtmlDecode(s);
        public void HtmlDecode(string s, TextWriter output)
        => HttpContext.Current.Server.HtmlDecode(s, output);
        public string HtmlEncode(string s)
        => HttpContext.Current.Server.HtmlEncode(s);
        public void HtmlEncode(string s, TextWriter output)
        => HttpContext.Current.Server.HtmlEncode(s, output);
        public string MapPath(string path)
        => HttpContext.Current.Server.MapPath(path);
        /// <summary>
        /// Moves processing to another page on the server without a round trip, so the browser URL
        /// is unchanged. It ends the current page the way Response.End does.
        /// </summary>
        public void Transfer(string path)
        => HttpContext.Current.Server.Transfer(path);
        public void Transfer(string path, bool preserveForm)
        => HttpContext.Current.Server.Transfer(path, preserveForm);
        public void Transfer(IHttpHandler handler, bool preserveForm)
        => HttpContext.Current.Server.Transfer(handler, preserveForm);
        /// <summary>
        /// Restarts the pipeline for the new path instead of running the target inline; this works
        /// only in the IIS integrated pipeline.
        /// </summary>
        public void TransferRequest(string path)
        => HttpContext.Current.Server.TransferRequest(path);
        public void TransferRequest(string path, bool preserveForm)
        => HttpContext.Current.Server.TransferRequest(path, preserveForm);
        public void TransferRequest(string path, bool preserveForm, string method, NameValueCollection headers)
        => HttpContext.Current.Server.TransferRequest(path, preserveForm, method, headers);
        public string UrlDecode(string s)
        => HttpContext.Current.Server.UrlDecode(s);
        public void UrlDecode(string s, TextWriter output)
        => HttpContext.Current.Server.UrlDecode(s, output);
        public string UrlEncode(string s)
        => HttpContext.Current.Server.UrlEncode(s);
        public void UrlEncode(string s, TextWriter output)
        => HttpContext.Current.Server.UrlEncode(s, output);
        /// <summary>
        /// Encodes a URL path; unlike UrlEncode, spaces become %20 rather than a plus sign.
        /// </summary>
        public string UrlPathEncode(string s)
        => HttpContext.Current.Server.UrlPathEncode(s);
        public string MachineName => HttpContext.Current.Server.MachineName;
        /// <summary>
        /// A value in seconds, applied only when debug compilation is off.
        /// </summary>
        public int ScriptTimeout
        {
            get { return HttpContext.Current.Server.ScriptTimeout; }
            set { HttpContext.Current.Server.ScriptTimeout = value; }
        }
    }
}
