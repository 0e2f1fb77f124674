/*
 * Application class whose constructor and whose handlers for application start and end, session
 * start and end, request begin, end and authentication, and errors all have empty bodies; each
 * handler is virtual, so a derived class can override it.
 */
using System;

using System.Web;

namespace InterSerialization
{
    public class Global : HttpApplication
    {
        public Global() { }

        protected virtual void Application_Start(Object sender, EventArgs e) { }

        protected virtual void Session_Start(Object sender, EventArgs e) { }

        protected virtual void Application_BeginRequest(Object sender, EventArgs e) { }

        protected virtual void Application_EndRequest(Object sender, EventArgs e) { }

        protected virtual void Application_AuthenticateRequest(Object sender, EventArgs e) { }

        protected virtual void Application_Error(Object sender, EventArgs e) { }

        protected virtual void Session_End(Object sender, EventArgs e) { }

        protected virtual void Application_End(Object sender, EventArgs e) { }
    }
}
