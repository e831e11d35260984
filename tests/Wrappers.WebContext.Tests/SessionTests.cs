/*
 * Exercises HttpSessionStateWrapper over the in-process session that Site.Run attaches, with ID
 * session1, timeout 20 and marked new. It covers adding, setting by index, removing, copying keys,
 * abandoning and clearing. It then checks a missing name, a bad index and a request with no
 * session.
 */
using System.Linq;
using System.Web;
using System.Web.SessionState;
using Xunit;

namespace Wrappers.WebContext.Tests
{
    public class SessionTests
    {
        [Fact]
        public void Keeps_changes_and_abandons_the_session()
        {
            var read = Site.Run(() =>
            {
                var wrapper = new HttpSessionStateWrapper();
                IHttpSessionState session = wrapper;
                session["a"] = 1;
                session.Add("b", 2);
                session.Add("c", 3);
                // Items are a, b and c in insertion order, so index 1 sets b to 20.
                session[1] = 20;
                session.Remove("c");
                // With c removed, index 0 is a, which leaves b=20 as the only item.
                session.RemoveAt(0);
                var keys = new string[2];
                // Copies the keys starting at index 1, so keys[1] is b and keys[0] stays null.
                session.CopyTo(keys, 1);
                session.Timeout = 5;
                var seen = string.Join("|", session.Count, string.Join(",", session.Keys.Cast<string>()),
                    session["b"], session[0], keys[1], string.Join(",", wrapper.Cast<string>()), session.SessionID,
                    session.IsNewSession, session.Timeout, session.Mode, wrapper.Contents["b"]);
                session.Abandon();
                var abandoned = ((HttpSessionStateContainer)SessionStateUtility
                    .GetHttpSessionStateFromContext(HttpContext.Current)).IsAbandoned;
                session.Clear();
                var cleared = session.Count;
                session.Add("d", 4);
                session.RemoveAll();
                return string.Join("|", seen, abandoned, cleared, session.Count);
            });

            // The values are: count 1, key b, 20 by name and by index, the copied key b, and
            // enumeration yielding the key b. Next come session1 and True from Site, timeout 5,
            // InProc and 20 through Contents. Abandon sets IsAbandoned, and both Clear and
            // RemoveAll leave 0.
            Assert.Equal("1|b|20|20|b|b|session1|True|5|InProc|20|True|0|0", read);
        }

        [Fact]
        public void A_missing_name_gives_null_and_a_bad_index_throws()
        {
            Assert.Equal("True", Site.Run(() =>
            {
                IHttpSessionState session = new HttpSessionStateWrapper();
                return (session["missing"] == null).ToString();
            }));
            Assert.StartsWith("threw ArgumentOutOfRangeException:", Site.Run(() =>
            {
                IHttpSessionState session = new HttpSessionStateWrapper();
                session["a"] = 1;
                // With one item, index 5 throws ArgumentOutOfRangeException instead of giving
                // null.
                return "got " + (session[5] ?? "null");
            }));
        }

        [Fact]
        public void Session_members_throw_without_session_state()
        {
            Assert.StartsWith("threw NullReferenceException:",
                Site.Run(() => new HttpSessionStateWrapper().SessionID, session: false));
        }
    }
}
