<%@ WebHandler Language="C#" Class="Wrappers.WebContext.Example.Visits" %>
using System.Web;
using System.Web.SessionState;

namespace Wrappers.WebContext.Example
{
    /// <summary>
    /// Answers in plain text with a setting, the encoded query value "name" and how often this
    /// caller has come, holding only the library's interfaces, as a web app would.
    /// </summary>
    public class Visits : IHttpHandler, IRequiresSessionState
    {
        readonly IConfigurationManager configuration = new ConfigurationManagerWrapper();
        readonly IHttpRequest request = new HttpRequestWrapper();
        readonly IHttpResponse response = new HttpResponseWrapper();
        readonly IHttpServerUtility server = new HttpServerUtilityWrapper();
        readonly IHttpSessionState session = new HttpSessionStateWrapper();

        public bool IsReusable => true;

        public void ProcessRequest(HttpContext context)
        {
            var visits = (int)(session["visits"] ?? 0) + 1;
            session["visits"] = visits;
            response.ContentType = "text/plain";
            response.Write(configuration.AppSettings["greeting"] + "\n");
            response.Write("database: " + configuration.ConnectionStrings["main"].ConnectionString + "\n");
            response.Write("name: " + server.HtmlEncode(request.QueryString["name"]) + "\n");
            response.Write("visits: " + visits + "\n");
        }
    }
}
