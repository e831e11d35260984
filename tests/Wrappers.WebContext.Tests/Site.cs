using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Xunit;

// All tests share the one site and what it has sent.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Wrappers.WebContext.Tests
{
    /// <summary>
    /// Runs a test's code in a request to a real System.Web site: an ASP.NET application domain
    /// over the test folder, with HttpContext.Current set from a worker request, and returns what
    /// the code returns, or "threw " and the exception's type and message. The code runs in the
    /// site's domain, so it captures no variables, and it returns what it read rather than asserting
    /// there.
    /// </summary>
    public class Site : MarshalByRefObject
    {
        static Site host;
        static StringWriter sent;

        /// <summary>
        /// A line per status and header that the response has sent, then the body it has sent.
        /// </summary>
        public static string Sent => sent.ToString();

        public static string Run(Func<string> test, string url = "/page.aspx", string form = null,
            bool session = true, params string[] headers)
        {
            host = host ?? (Site)ApplicationHost.CreateApplicationHost(
                typeof(Site), "/", Path.GetDirectoryName(typeof(Site).Assembly.Location));
            return host.Request(test, url, form, session, headers);
        }

        public string Request(Func<string> test, string url, string form, bool session, string[] headers)
        {
            sent = new StringWriter();
            var parts = url.Split(new[] { '?' }, 2);
            var context = new HttpContext(new WorkerRequest(url, parts[0].TrimStart('/'),
                parts.Length > 1 ? parts[1] : "", sent, form, headers));
            context.ApplicationInstance = new HttpApplication();
            if (session)
                SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer(
                    "session1", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
                    HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            try
            {
                return test();
            }
            catch (Exception e)
            {
                return "threw " + e.GetType().Name + ": " + e.Message;
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        class WorkerRequest : SimpleWorkerRequest
        {
            readonly string rawUrl;
            readonly TextWriter output;
            readonly byte[] form;
            readonly NameValueCollection headers = new NameValueCollection();

            public WorkerRequest(string rawUrl, string page, string query, TextWriter output, string form,
                string[] headers)
                : base(page, query, output)
            {
                this.rawUrl = rawUrl;
                this.output = output;
                foreach (var header in headers)
                {
                    var nameAndValue = header.Split(new[] { ':' }, 2);
                    this.headers.Add(nameAndValue[0], nameAndValue[1].Trim());
                }
                if (form == null)
                    return;
                this.form = Encoding.UTF8.GetBytes(form);
                this.headers["Content-Type"] = this.headers["Content-Type"] ?? "application/x-www-form-urlencoded";
                this.headers["Content-Length"] = this.form.Length.ToString();
            }

            public override string GetRawUrl() => rawUrl;
            public override string GetHttpVerbName() => form == null ? "GET" : "POST";
            public override string GetKnownRequestHeader(int index) => headers[GetKnownRequestHeaderName(index)];
            public override byte[] GetPreloadedEntityBody() => form;
            public override bool IsEntireEntityBodyIsPreloaded() => true;
            public override void SendResponseFromFile(string filename, long offset, long length)
            => output.Write(File.ReadAllText(filename).Substring((int)offset, (int)length));
            public override void SendStatus(int statusCode, string statusDescription)
            => output.WriteLine(statusCode + " " + statusDescription);
            public override void SendKnownResponseHeader(int index, string value)
            => output.WriteLine(GetKnownResponseHeaderName(index) + ": " + value);
            public override void SendUnknownResponseHeader(string name, string value)
            => output.WriteLine(name + ": " + value);
        }
    }
}
