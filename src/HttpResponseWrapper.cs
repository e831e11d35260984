/*
 * Exposes the current ASP.NET response through IHttpResponse by forwarding each member to
 * HttpContext.Current.Response. The response is resolved at the moment of each call, so the
 * wrapper keeps no state of its own. Writes always go to the response of the calling thread's
 * request. With no active request HttpContext.Current is null, and every member throws a
 * NullReferenceException. The rules of the underlying response still apply: headers, cookies and
 * status must be set before output is flushed to the client, and End and the one-argument Redirect
 * stop normal processing of the request.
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
    public class HttpResponseWrapper : IHttpResponse
    {
        /// <summary>
        /// Ties the output-cache entry for this response to the given dependencies, so the cached
        /// page is invalidated when any of them changes.
        /// </summary>
        public void AddCacheDependency(params CacheDependency[] dependencies)
        => HttpContext.Current.Response.AddCacheDependency(dependencies);
        public void AddCacheItemDependencies(string[] cacheKeys)
        => HttpContext.Current.Response.AddCacheItemDependencies(cacheKeys);
        public void AddCacheItemDependencies(ArrayList cacheKeys)
        => HttpContext.Current.Response.AddCacheItemDependencies(cacheKeys);
        /// <summary>
        /// The cached output is invalidated when the cache item with this key is removed or
        /// changes.
        /// </summary>
        public void AddCacheItemDependency(string cacheKey)
        => HttpContext.Current.Response.AddCacheItemDependency(cacheKey);
        public void AddFileDependencies(ArrayList filenames)
        => HttpContext.Current.Response.AddFileDependencies(filenames);
        public void AddFileDependencies(string[] filenames)
        => HttpContext.Current.Response.AddFileDependencies(filenames);
        /// <summary>
        /// The cached output is invalidated when this file changes on disk.
        /// </summary>
        public void AddFileDependency(string filename)
        => HttpContext.Current.Response.AddFileDependency(filename);
        /// <summary>
        /// AddHeader and AppendHeader both add a header to the outgoing response. Calling either
        /// after headers have been sent throws.
        /// </summary>
        public void AddHeader(string name, string value)
        => HttpContext.Current.Response.AddHeader(name, value);
        public void AppendCookie(HttpCookie cookie)
        => HttpContext.Current.Response.AppendCookie(cookie);
        public void AppendHeader(string name, string value)
        => HttpContext.Current.Response.AppendHeader(name, value);
        /// <summary>
        /// Adds the text to the IIS log entry for this request, not to the response body.
        /// </summary>
        public void AppendToLog(string param)
        => HttpContext.Current.Response.AppendToLog(param);
        /// <summary>
        /// When sessions are cookieless, inserts the session ID into the path; otherwise the path
        /// comes back unchanged.
        /// </summary>
        public string ApplyAppPathModifier(string virtualPath)
        => HttpContext.Current.Response.ApplyAppPathModifier(virtualPath);
        public void BinaryWrite(byte[] buffer)
        => HttpContext.Current.Response.BinaryWrite(buffer);
        /// <summary>
        /// Only buffered output is removed; content already flushed to the client cannot be
        /// recalled.
        /// </summary>
        public void Clear()
        => HttpContext.Current.Response.Clear();
        public void ClearContent()
        => HttpContext.Current.Response.ClearContent();
        public void ClearHeaders()
        => HttpContext.Current.Response.ClearHeaders();
        /// <summary>
        /// Closes the connection to the client at once, without completing the normal end of the
        /// response.
        /// </summary>
        public void Close()
        => HttpContext.Current.Response.Close();
        public void DisableKernelCache()
        => HttpContext.Current.Response.DisableKernelCache();
        /// <summary>
        /// Sends buffered output and stops the request by throwing ThreadAbortException on the
        /// calling thread, so code after this call does not run.
        /// </summary>
        public void End()
        => HttpContext.Current.Response.End();
        public void Flush()
        => HttpContext.Current.Response.Flush();
        public void Pics(string value)
        => HttpContext.Current.Response.Pics(value);
        /// <summary>
        /// This overload ends the response the same way End does. The overload below with
        /// endResponse false sets the redirect and lets execution continue.
        /// </summary>
        public void Redirect(string url)
        => HttpContext.Current.Response.Redirect(url);
        public void Redirect(string url, bool endResponse)
        => HttpContext.Current.Response.Redirect(url, endResponse);
        public void SetCookie(HttpCookie cookie)
        => HttpContext.Current.Response.SetCookie(cookie);
        /// <summary>
        /// Sends the file straight to the client without buffering it in memory; the offset and
        /// length overload sends only that byte range.
        /// </summary>
        public void TransmitFile(string filename)
        => HttpContext.Current.Response.TransmitFile(filename);
        public void TransmitFile(string filename, long offset, long length)
        => HttpContext.Current.Response.TransmitFile(filename, offset, length);
        public void Write(char ch)
        => HttpContext.Current.Response.Write(ch);
        public void Write(object obj)
        => HttpContext.Current.Response.Write(obj);
        public void Write(string s)
        => HttpContext.Current.Response.Write(s);
        public void Write(char[] buffer, int index, int count)
        => HttpContext.Current.Response.Write(buffer, index, count);
        public void WriteFile(string filename)
        => HttpContext.Current.Response.WriteFile(filename);
        /// <summary>
        /// With readIntoMemory true, the whole file is loaded into memory before it is written.
        /// </summary>
        public void WriteFile(string filename, bool readIntoMemory)
        => HttpContext.Current.Response.WriteFile(filename, readIntoMemory);
        public void WriteFile(string filename, long offset, long size)
        => HttpContext.Current.Response.WriteFile(filename, offset, size);
        public void WriteFile(IntPtr fileHandle, long offset, long size)
        => HttpContext.Current.Response.WriteFile(fileHandle, offset, size);
        /// <summary>
        /// The callback runs every time the cached page is served, so this region is regenerated
        /// while the rest comes from the output cache.
        /// </summary>
        public void WriteSubstitution(HttpResponseSubstitutionCallback callback)
        => HttpContext.Current.Response.WriteSubstitution(callback);
        /// <summary>
        /// Buffer and BufferOutput control the same setting; when false, output goes to the client
        /// as it is written.
        /// </summary>
        public bool Buffer
        {
            get => HttpContext.Current.Response.Buffer; set => HttpContext.Current.Response.Buffer = value;
        }
        public bool BufferOutput
        {
            get => HttpContext.Current.Response.BufferOutput; set => HttpContext.Current.Response.BufferOutput = value;
        }
        public HttpCachePolicy Cache => HttpContext.Current.Response.Cache;
        public string CacheControl
        {
            get { return HttpContext.Current.Response.CacheControl; }
            set { HttpContext.Current.Response.CacheControl = value; }
        }
        public string Charset
        {
            get { return HttpContext.Current.Response.Charset; }
            set { HttpContext.Current.Response.Charset = value; }
        }
        public Encoding ContentEncoding
        {
            get { return HttpContext.Current.Response.ContentEncoding; }
            set { HttpContext.Current.Response.ContentEncoding = value; }
        }
        public string ContentType
        {
            get { return HttpContext.Current.Response.ContentType; }
            set { HttpContext.Current.Response.ContentType = value; }
        }
        public HttpCookieCollection Cookies => HttpContext.Current.Response.Cookies;
        /// <summary>
        /// Expires is a number of minutes from now; ExpiresAbsolute sets a fixed expiry time
        /// instead.
        /// </summary>
        public int Expires
        {
            get { return HttpContext.Current.Response.Expires; }
            set { HttpContext.Current.Response.Expires = value; }
        }
        public DateTime ExpiresAbsolute
        {
            get { return HttpContext.Current.Response.ExpiresAbsolute; }
            set { HttpContext.Current.Response.ExpiresAbsolute = value; }
        }
        public Stream Filter
        {
            get { return HttpContext.Current.Response.Filter; }
            set { HttpContext.Current.Response.Filter = value; }
        }
        public Encoding HeaderEncoding
        {
            get { return HttpContext.Current.Response.HeaderEncoding; }
            set { HttpContext.Current.Response.HeaderEncoding = value; }
        }
        public NameValueCollection Headers => HttpContext.Current.Response.Headers;
        /// <summary>
        /// Turns false once the client has disconnected; checking it before long work avoids
        /// producing output nobody will receive.
        /// </summary>
        public bool IsClientConnected => HttpContext.Current.Response.IsClientConnected;
        public bool IsRequestBeingRedirected => HttpContext.Current.Response.IsRequestBeingRedirected;
        public TextWriter Output => HttpContext.Current.Response.Output;
        public Stream OutputStream => HttpContext.Current.Response.OutputStream;
        /// <summary>
        /// Sets the Location header only; the status code must be set separately for a redirect.
        /// </summary>
        public string RedirectLocation
        {
            get { return HttpContext.Current.Response.RedirectLocation; }
            set { HttpContext.Current.Response.RedirectLocation = value; }
        }
        public string Status
        {
            get { return HttpContext.Current.Response.Status; }
            set { HttpContext.Current.Response.Status = value; }
        }
        /// <summary>
        /// StatusCode, Status and StatusDescription all describe one status line; setting any of
        /// them after headers are sent throws.
        /// </summary>
        public int StatusCode
        {
            get { return HttpContext.Current.Response.StatusCode; }
            set { HttpContext.Current.Response.StatusCode = value; }
        }
        public string StatusDescription
        {
            get { return HttpContext.Current.Response.StatusDescription; }
            set { HttpContext.Current.Response.StatusDescription = value; }
        }
        public int SubStatusCode
        {
            get { return HttpContext.Current.Response.SubStatusCode; }
            set { HttpContext.Current.Response.SubStatusCode = value; }
        }
        /// <summary>
        /// When true, no response body is sent to the client.
        /// </summary>
        public bool SuppressContent
        {
            get { return HttpContext.Current.Response.SuppressContent; }
            set { HttpContext.Current.Response.SuppressContent = value; }
        }
        /// <summary>
        /// Asks IIS in integrated mode not to replace this error response with its own custom error
        /// page.
        /// </summary>
        public bool TrySkipIisCustomErrors
        {
            get { return HttpContext.Current.Response.TrySkipIisCustomErrors; }
            set { HttpContext.Current.Response.TrySkipIisCustomErrors = value; }
        }
    }
}
