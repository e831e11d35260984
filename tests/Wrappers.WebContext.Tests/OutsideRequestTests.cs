/*
 * Checks that the request, response, server and session wrappers each throw NullReferenceException
 * when used with no HttpContext.Current, because there is nothing for them to reach.
 */
using System;
using Xunit;

namespace Wrappers.WebContext.Tests
{
    public class OutsideRequestTests
    {
        [Fact]
        public void Every_wrapper_throws_outside_a_request()
        {
            Assert.Throws<NullReferenceException>(() => ((IHttpRequest)new HttpRequestWrapper()).QueryString);
            Assert.Throws<NullReferenceException>(() => ((IHttpResponse)new HttpResponseWrapper()).StatusCode);
            Assert.Throws<NullReferenceException>(() => ((IHttpServerUtility)new HttpServerUtilityWrapper()).MachineName);
            Assert.Throws<NullReferenceException>(() => new HttpSessionStateWrapper().Count);
        }
    }
}
