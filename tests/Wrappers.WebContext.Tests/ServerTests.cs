/*
 * Calls HttpServerUtilityWrapper inside Site.Run. It encodes and decodes both as return values and
 * into a TextWriter, maps a path, and reads the machine name and script timeout. It also runs
 * another handler and clears the last error.
 */
using System;
using System.IO;
using System.Web;
using Xunit;

namespace Wrappers.WebContext.Tests
{
    public class ServerTests
    {
        [Fact]
        public void Encodes_decodes_and_maps_paths()
        {
            var read = Site.Run(() =>
            {
                IHttpServerUtility server = new HttpServerUtilityWrapper();
                var written = new StringWriter();
                server.HtmlEncode("<a&b>", written);
                server.HtmlDecode("&lt;c&gt;", written);
                server.UrlEncode("d e/", written);
                server.UrlDecode("f+g%2F", written);
                server.ScriptTimeout = 30;
                return string.Join("|", server.HtmlEncode("<a&b>"), server.HtmlDecode("&lt;c&gt;"),
                    server.UrlEncode("d e/"), server.UrlDecode("f+g%2F"), server.UrlPathEncode("h?i j"), written,
                    server.MapPath("~/x.txt") == Path.Combine(HttpRuntime.AppDomainAppPath, "x.txt"),
                    server.MachineName == Environment.MachineName, server.ScriptTimeout);
            });

            // The writer collects the four TextWriter results back to back, so its text is the
            // first four values joined with no separator.
            Assert.Equal("&lt;a&amp;b&gt;|<c>|d+e%2f|f g/|h?i j|&lt;a&amp;b&gt;<c>d+e%2ff g/|True|True|30", read);
        }

        [Fact]
        public void Executes_another_handler_and_clears_the_last_error()
        {
            var read = Site.Run(() =>
            {
                IHttpServerUtility server = new HttpServerUtilityWrapper();
                var written = new StringWriter();
                // Greeting writes into written and reads name=you from the request's query string,
                // giving hello you.
                server.Execute(new Greeting(), written, true);
                // Adds an error to the current context so GetLastError has one to return before
                // ClearError.
                HttpContext.Current.AddError(new InvalidOperationException("broken"));
                var error = server.GetLastError().Message;
                server.ClearError();
                return written + " then " + error + "|" + (server.GetLastError() == null);
            }, "/page.aspx?name=you");

            Assert.Equal("hello you then broken|True", read);
        }

        /// <summary>
        /// A handler whose output shows that Execute sends the handler's writes to the given
        /// writer.
        /// </summary>
        class Greeting : IHttpHandler
        {
            public bool IsReusable => false;
            public void ProcessRequest(HttpContext context)
            => context.Response.Write("hello " + context.Request.QueryString["name"]);
        }
    }
}
