/*
 * Runs request-reading code inside a simulated request through Site.Run and compares the values it
 * returns, covering URL parts, headers, cookies, the form, body bytes, uploads and input
 * validation. The code runs in the site's domain, so it joins what it read with | and the
 * assertions happen outside.
 */
using System.IO;
using System.Text;
using System.Web;
using Xunit;

namespace Wrappers.WebContext.Tests
{
    public class RequestTests
    {
        [Fact]
        public void Reads_the_parts_of_the_request()
        {
            // The form f=2 makes the request a POST with a form content type, and the remaining
            // strings are raw Name: value headers.
            var read = Site.Run(() =>
            {
                IHttpRequest request = new HttpRequestWrapper();
                return string.Join("|", request.QueryString["q"], request.Form["f"], request.Cookies["c"].Value,
                    request.Headers["Referer"], request.ServerVariables["QUERY_STRING"], request.Params["c"],
                    request["f"], request.HttpMethod, request.Url, request.RawUrl, request.Path, request.FilePath,
                    request.PathInfo, request.ApplicationPath, request.UrlReferrer.Host, request.UserAgent,
                    request.UserHostAddress, string.Join(",", request.UserLanguages),
                    string.Join(",", request.AcceptTypes), request.IsLocal, request.IsSecureConnection,
                    request.MapPath("x.txt") == Path.Combine(HttpRuntime.AppDomainAppPath, "x.txt"),
                    request.ContentType, request.ContentEncoding.WebName);
            }, "/page.aspx/extra?q=1", "f=2", true, "Cookie: c=3", "User-Agent: agent/1",
                "Referer: http://example.test/from", "Accept-Language: en,fr", "Accept: text/html,text/plain");

            // For /page.aspx/extra?q=1, Path is /page.aspx/extra, FilePath stops at the page
            // /page.aspx, and PathInfo is the rest, /extra. Params["c"] finds cookie value 3 and
            // request["f"] finds form value 2.
            Assert.Equal("1|2|3|http://example.test/from|q=1|3|2|POST|http://127.0.0.1/page.aspx/extra?q=1|"
                + "/page.aspx/extra?q=1|/page.aspx/extra|/page.aspx|/extra|/|example.test|agent/1|127.0.0.1|"
                + "en,fr|text/html,text/plain|True|False|True|application/x-www-form-urlencoded|utf-8", read);
        }

        [Fact]
        public void Reads_the_body_as_a_stream_as_bytes_and_into_a_file()
        {
            var read = Site.Run(() =>
            {
                IHttpRequest request = new HttpRequestWrapper();
                var text = new StreamReader(request.InputStream).ReadToEnd();
                // ReadToEnd left the stream at its end; rewinding lets SaveAs and BinaryRead see
                // the body from its first byte.
                request.InputStream.Position = 0;
                var saved = Path.GetTempFileName();
                request.SaveAs(saved, false);
                return string.Join("|", request.TotalBytes, request.ContentLength, text,
                    Encoding.ASCII.GetString(request.BinaryRead(3)), File.ReadAllText(saved));
            }, "/page.aspx", "f=body");

            // f=body is six bytes, so TotalBytes and ContentLength are both 6.
            Assert.Equal("6|6|f=body|f=b|f=body", read);
        }

        [Fact]
        public void Reads_an_uploaded_file()
        {
            // The body is one multipart part named upload with file a.txt, between the boundary
            // lines --b and --b--; the Content-Type header names boundary b.
            var read = Site.Run(() =>
            {
                IHttpRequest request = new HttpRequestWrapper();
                var file = request.Files["upload"];
                return file.FileName + "|" + new StreamReader(file.InputStream).ReadToEnd();
            }, "/page.aspx", "--b\r\nContent-Disposition: form-data; name=\"upload\"; filename=\"a.txt\"\r\n"
                + "Content-Type: text/plain\r\n\r\nfile text\r\n--b--\r\n", true,
                "Content-Type: multipart/form-data; boundary=b");

            Assert.Equal("a.txt|file text", read);
        }

        [Fact]
        public void Form_is_validated_once_ValidateInput_is_called()
        {
            // Without ValidateInput the raw markup comes back; the second run shows the same read
            // throwing once validation is on.
            Assert.Equal("<b>", Site.Run(() => new HttpRequestWrapper().Form["f"], "/page.aspx", "f=<b>"));
            Assert.StartsWith("threw HttpRequestValidationException:", Site.Run(() =>
            {
                IHttpRequest request = new HttpRequestWrapper();
                request.ValidateInput();
                return request.Form["f"];
            }, "/page.aspx", "f=<b>"));
        }
    }
}
