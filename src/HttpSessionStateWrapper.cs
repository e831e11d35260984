/*
 * Exposes the current session through IHttpSessionState by forwarding each member to
 * HttpContext.Current.Session. Session is null outside a request, or when session state is not
 * enabled for the current handler; every member then throws a NullReferenceException. Count,
 * SyncRoot, IsSynchronized, CopyTo and GetEnumerator also meet the ICollection and IEnumerable
 * contracts declared on the class.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.SessionState;

namespace Wrappers.WebContext
{
    public class HttpSessionStateWrapper : IHttpSessionState, ICollection, IEnumerable
    {
        /// <summary>
        /// The session ends after the current request completes; its values can still be read until
        /// then.
        /// </summary>
        public void Abandon()
        => HttpContext.Current.Session.Abandon();
        public void Add(string name, object value)
        => HttpContext.Current.Session.Add(name, value);
        public void Clear()
        => HttpContext.Current.Session.Clear();
        public void CopyTo(Array array, int index)
        => HttpContext.Current.Session.CopyTo(array, index);
        public int Count => HttpContext.Current.Session.Count;
        public object SyncRoot => HttpContext.Current.Session.SyncRoot;
        /// <summary>
        /// Idle time allowed, in minutes, before the session expires.
        /// </summary>
        public int Timeout
        {
            get { return HttpContext.Current.Session.Timeout; }
            set { HttpContext.Current.Session.Timeout = value; }
        }
        /// <summary>
        /// Implemented explicitly, so both indexers can be reached only through an
        /// IHttpSessionState reference, not through the class type.
        /// </summary>
        object IHttpSessionState.this[int index]
        {
            get { return HttpContext.Current.Session[index]; }
            set { HttpContext.Current.Session[index] = value; }
        }
        object IHttpSessionState.this[string name]
        {
            get { return HttpContext.Current.Session[name]; }
            set { HttpContext.Current.Session[name] = value; }
        }
        public bool IsCookieless => HttpContext.Current.Session.IsCookieless;
        public bool IsNewSession => HttpContext.Current.Session.IsNewSession;
        public bool IsReadOnly => HttpContext.Current.Session.IsReadOnly;
        public bool IsSynchronized => HttpContext.Current.Session.IsSynchronized;
        public NameObjectCollectionBase.KeysCollection Keys => HttpContext.Current.Session.Keys;
        public int LCID
        {
            get { return HttpContext.Current.Session.LCID; }
            set { HttpContext.Current.Session.LCID = value; }
        }
        public SessionStateMode Mode => HttpContext.Current.Session.Mode;
        public string SessionID => HttpContext.Current.Session.SessionID;
        public HttpStaticObjectsCollection StaticObjects => HttpContext.Current.Session.StaticObjects;
        /// <summary>
        /// Enumerates the item names (keys), not the stored values.
        /// </summary>
        public IEnumerator GetEnumerator()
        => HttpContext.Current.Session.GetEnumerator();
        public void Remove(string name)
        => HttpContext.Current.Session.Remove(name);
        public void RemoveAll()
        => HttpContext.Current.Session.RemoveAll();
        public void RemoveAt(int index)
        => HttpContext.Current.Session.RemoveAt(index);
        public int CodePage
        {
            get { return HttpContext.Current.Session.CodePage; }
            set { HttpContext.Current.Session.CodePage = value; }
        }
        /// <summary>
        /// Returns the underlying HttpSessionState object itself, so code using it bypasses this
        /// wrapper and the interface.
        /// </summary>
        public HttpSessionState Contents => HttpContext.Current.Session.Contents;
        public HttpCookieMode CookieMode => HttpContext.Current.Session.CookieMode;
    }
}
