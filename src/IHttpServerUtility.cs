/*
 * Declares the members of HttpContext.Current.Server as an instance interface, so code that
 * encodes text, maps paths or runs other handlers can be given a substitute.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Web;

namespace Wrappers.WebContext
{
    /// <summary>
    /// What callers hold in place of HttpContext.Current.Server; HttpServerUtilityWrapper is the
    /// real one.
    /// </summary>
    public interface IHttpServerUtility
    {
        /// <summary>
        /// After this call, GetLastError returns null.
        /// </summary>
        void ClearError();
        object CreateObject(string progID);
        object CreateObject(Type type);
        object CreateObjectFromClsid(string clsid);
        void Execute(string path);
        void Execute(string path, bool preserveForm);
        void Execute(string path, TextWriter writer);
        void Execute(string path, TextWriter writer, bool preserveForm);
        /// <summary>
        /// Runs the handler's ProcessRequest with its output going to writer, against the current
        /// request and its query string.
        /// </summary>
        void Execute(IHttpHandler handler, TextWriter writer, bool preserveForm);
        Exception GetLastError();
        string HtmlDecode(string s);
        /// <summary>
        /// Each TextWriter overload writes its result to the writer instead of returning it,
        /// appended with no separator.
        /// </summary>
        void HtmlDecode(string s, TextWriter output);
        string HtmlEncode(string s);
        void HtmlEncode(string s, TextWriter output);
        string MapPath(string path);
        void Transfer(string path);
        void Transfer(string path, bool preserveForm);
        void Transfer(IHttpHandler handler, bool preserveForm);
        void TransferRequest(string path);
        void TransferRequest(string path, bool preserveForm);
        void TransferRequest(string path, bool preserveForm, string method, NameValueCollection headers);
        string UrlDecode(string s);
        void UrlDecode(string s, TextWriter output);
        /// <summary>
        /// Spaces become + and reserved characters become lowercase hex, so d e/ gives d+e%2f.
        /// </summary>
        string UrlEncode(string s);
        void UrlEncode(string s, TextWriter output);
        string UrlPathEncode(string s);
        string MachineName { get; }
        int ScriptTimeout { get; set; }
    }
}
