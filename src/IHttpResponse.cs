/*
 * Declares the members of HttpContext.Current.Response as an instance interface, so
 * response-writing code can be given a substitute. The status, headers and cookies collect until
 * output is first sent, which puts them ahead of the body; after that, adding a header throws
 * HttpException. While buffering is on, body writes wait for a flush and can still be cleared,
 * filtered or suppressed.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Caching;

namespace Wrappers.WebContext
{
    /// <summary>
    /// What callers hold in place of HttpContext.Current.Response; HttpResponseWrapper is the real
    /// one.
    /// </summary>
    public interface IHttpResponse
    {
        void AddCacheDependency(params CacheDependency[] dependencies);
        void AddCacheItemDependencies(string[] cacheKeys);
        void AddCacheItemDependencies(ArrayList cacheKeys);
        void AddCacheItemDependency(string cacheKey);
        void AddFileDependencies(ArrayList filenames);
        void AddFileDependencies(string[] filenames);
        void AddFileDependency(string filename);
        void AddHeader(string name, string value);
        void AppendCookie(HttpCookie cookie);
        void AppendHeader(string name, string value);
        void AppendToLog(string param);
        string ApplyAppPathModifier(string virtualPath);
        void BinaryWrite(byte[] buffer);
        /// <summary>
        /// Clear drops both the buffered body and the headers, ClearContent only the body, and
        /// ClearHeaders only the headers; none of them take back what a flush has already sent.
        /// </summary>
        void Clear();
        void ClearContent();
        void ClearHeaders();
        void Close();
        void DisableKernelCache();
        void End();
        void Flush();
        void Pics(string value);
        void Redirect(string url);
        /// <summary>
        /// With endResponse false the request carries on, so later writes follow the redirect's own
        /// short HTML body.
        /// </summary>
        void Redirect(string url, bool endResponse);
        void SetCookie(HttpCookie cookie);
        void TransmitFile(string filename);
        void TransmitFile(string filename, long offset, long length);
        void Write(char ch);
        void Write(object obj);
        void Write(string s);
        void Write(char[] buffer, int index, int count);
        void WriteFile(string filename);
        void WriteFile(string filename, bool readIntoMemory);
        void WriteFile(string filename, long offset, long size);
        void WriteFile(IntPtr fileHandle, long offset, long size);
        /// <summary>
        /// The callback's string goes into the body at this point: writing a, substituting b, then
        /// writing c sends abc.
        /// </summary>
        void WriteSubstitution(HttpResponseSubstitutionCallback callback);
        /// <summary>
        /// Buffer and BufferOutput set the same switch; after Buffer = false, BufferOutput reads
        /// False and each write is sent at once.
        /// </summary>
        bool Buffer { get; set; }
        bool BufferOutput { get; set; }
        HttpCachePolicy Cache { get; }
        string CacheControl { get; set; }
        string Charset { get; set; }
        Encoding ContentEncoding { get; set; }
        string ContentType { get; set; }
        HttpCookieCollection Cookies { get; }
        /// <summary>
        /// Counts minutes from now: Expires = 5 puts ExpiresAbsolute about five minutes ahead, and
        /// a later set of ExpiresAbsolute decides the Expires header.
        /// </summary>
        int Expires { get; set; }
        DateTime ExpiresAbsolute { get; set; }
        /// <summary>
        /// Output written after this is set goes through the given stream instead of to the client.
        /// </summary>
        Stream Filter { get; set; }
        Encoding HeaderEncoding { get; set; }
        NameValueCollection Headers { get; }
        bool IsClientConnected { get; }
        bool IsRequestBeingRedirected { get; }
        TextWriter Output { get; }
        Stream OutputStream { get; }
        string RedirectLocation { get; set; }
        /// <summary>
        /// Code and description together, as in 201 Made.
        /// </summary>
        string Status { get; set; }
        int StatusCode { get; set; }
        string StatusDescription { get; set; }
        int SubStatusCode { get; set; }
        /// <summary>
        /// When true, body written afterwards is not sent.
        /// </summary>
        bool SuppressContent { get; set; }
        bool TrySkipIisCustomErrors { get; set; }
    }
}
