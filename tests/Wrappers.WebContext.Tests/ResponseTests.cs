/*
 * Drives HttpResponseWrapper inside Site.Run and compares Site.Sent, where the worker request
 * writes the status line, one line per header, and then the body. The tests cover headers and
 * cookies, the write overloads, clearing and filtering, redirects, caching and substitution,
 * buffering and suppression. They also cover the rule that headers cannot be added after a flush.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using Xunit;

namespace Wrappers.WebContext.Tests
{
    public class ResponseTests
    {
        [Fact]
        public void Writes_status_headers_cookies_and_body()
        {
            var sent = Site.Run(() =>
            {
                IHttpResponse response = new HttpResponseWrapper();
                var file = Path.GetTempFileName();
                File.WriteAllText(file, "gh");
                response.ContentType = "text/plain";
                response.ContentEncoding = Encoding.GetEncoding("iso-8859-1");
                // Read after ContentEncoding is set, so it gives that encoding's name, iso-8859-1.
                var charset = response.Charset;
                response.StatusCode = 201;
                response.StatusDescription = "Made";
                response.AddHeader("X-Added", "1");
                response.AppendHeader("X-Appended", "2");
                response.Cookies.Add(new HttpCookie("one", "1"));
                response.AppendCookie(new HttpCookie("two", "2"));
                // SetCookie after AppendCookie with the same name still leaves both in the sent
                // headers, as the expected two=2 and two=3 lines show.
                response.SetCookie(new HttpCookie("two", "3"));
                response.Write('a');
                response.Write((object)1);
                response.Write("b");
                // Index 1 with count 1 writes only the middle character, c.
                response.Write(new[] { 'x', 'c', 'x' }, 1, 1);
                response.BinaryWrite(Encoding.ASCII.GetBytes("d"));
                response.Output.Write("e");
                response.OutputStream.Write(Encoding.ASCII.GetBytes("f"), 0, 1);
                response.WriteFile(file);
                // WriteFile and TransmitFile each add the file's text gh, hence the body's ending
                // ghgh.
                response.TransmitFile(file);
                var status = response.Status;
                response.Flush();
                return charset + "|" + status + "\n" + Site.Sent;
            });

            // The body a1bcdefghgh follows the writes in order: a, 1, b, c, d, e, f, then gh
            // twice. The status line and headers come first because the flush sends them ahead of
            // the body.
            Assert.Equal("iso-8859-1|201 Made\n201 Made\nX-Added: 1\nX-Appended: 2\nX-AspNet-Version: 4.0.30319\n"
                + "Cache-Control: private\nContent-Type: text/plain; charset=iso-8859-1\n"
                + "Set-Cookie: one=1; path=/\nSet-Cookie: two=2; path=/\nSet-Cookie: two=3; path=/\na1bcdefghgh", sent);
        }

        [Fact]
        public void Clears_and_filters()
        {
            var sent = Site.Run(() =>
            {
                IHttpResponse response = new HttpResponseWrapper();
                response.AppendHeader("X-Dropped", "1");
                response.ClearHeaders();
                response.Write("one");
                // Clear and ClearContent drop one and two while they are still buffered, so only
                // kept reaches the client.
                response.Clear();
                response.Write("two");
                response.ClearContent();
                response.Write("kept");
                response.Flush();
                var filtered = new MemoryStream();
                // Set after the first flush, so filtered lands in the memory stream while kept,
                // already sent, stays the only body in Site.Sent.
                response.Filter = filtered;
                response.Write("filtered");
                response.Flush();
                return Encoding.ASCII.GetString(filtered.ToArray()) + "\n" + Site.Sent;
            });

            // ClearHeaders removed the X-Dropped line, and Content-Type falls back to text/html.
            Assert.Equal("filtered\n200 OK\nX-AspNet-Version: 4.0.30319\nCache-Control: private\n"
                + "Content-Type: text/html\nkept", sent);
        }

        [Fact]
        public void Redirects_and_carries_on()
        {
            var sent = Site.Run(() =>
            {
                IHttpResponse response = new HttpResponseWrapper();
                response.Redirect("/next", false);
                response.Write("after");
                response.Flush();
                return response.RedirectLocation + "\n" + Site.Sent;
            });

            Assert.StartsWith("/next\n302 Found\nLocation: /next\n", sent);
            // The redirect writes a short HTML body of its own, and after follows it because the
            // request was not ended.
            Assert.EndsWith("</body><html>\r\nafter", sent);
        }

        [Fact]
        public void Sets_caching_and_substitutes()
        {
            var sent = Site.Run(() =>
            {
                IHttpResponse response = new HttpResponseWrapper();
                response.CacheControl = "public";
                response.Cache.SetMaxAge(TimeSpan.FromMinutes(1));
                response.Expires = 5;
                var expires = response.ExpiresAbsolute;
                // Replaces the five-minute expiry read just before, and the Expires header shows
                // this date.
                response.ExpiresAbsolute = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);
                response.AddCacheItemDependency("key");
                response.AddFileDependency(Path.GetTempFileName());
                response.Write("a");
                response.WriteSubstitution(context => "b");
                response.Write("c");
                response.Flush();
                // The earlier ExpiresAbsolute minus now rounds to 5 minutes.
                return (expires - DateTime.Now).TotalMinutes.ToString("0") + "|" + response.CacheControl + "\n" + Site.Sent;
            });

            // SetMaxAge of one minute appears as max-age=60 after the public cache control.
            Assert.Equal("5|public\n200 OK\nX-AspNet-Version: 4.0.30319\nExpires: Thu, 02 Jan 2020 03:04:05 GMT\n"
                + "Cache-Control: public, max-age=60\nContent-Type: text/html\nabc", sent);
        }

        [Fact]
        public void Sends_unbuffered_and_suppressed_output()
        {
            var sent = Site.Run(() =>
            {
                IHttpResponse response = new HttpResponseWrapper();
                response.Buffer = false;
                response.Write("a");
                // With buffering off, a goes out at once, so Site.Sent already holds the headers
                // and a before any flush.
                var unbuffered = response.BufferOutput + "|" + Site.Sent;
                response.Buffer = true;
                response.Write("b");
                response.Flush();
                response.SuppressContent = true;
                response.Write("c");
                response.Flush();
                return unbuffered + "|" + Site.Sent;
            });

            // c never appears because SuppressContent was set before it was written; b follows a
            // once the flush sends it.
            Assert.Equal("False|200 OK\nX-AspNet-Version: 4.0.30319\nCache-Control: private\nContent-Type: text/html\na|"
                + "200 OK\nX-AspNet-Version: 4.0.30319\nCache-Control: private\nContent-Type: text/html\nab", sent);
        }

        [Fact]
        public void Headers_cannot_be_added_once_sent()
        {
            // The flush sends the headers, so AddHeader throws and Site.Run returns the exception
            // text instead of added.
            Assert.Equal("threw HttpException: Headers have been already sent", Site.Run(() =>
            {
                IHttpResponse response = new HttpResponseWrapper();
                response.Write("a");
                response.Flush();
                response.AddHeader("X-Late", "1");
                return "added";
            }));
        }
    }
}
