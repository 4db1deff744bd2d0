using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace ASP {
    public class global_asax : System.Web.HttpApplication {
        private void Application_Start(object sender, EventArgs e)
        {
	        // Code that runs on application startup
	
        }
        
        private void Application_End(object sender, EventArgs e)
        {
	        //  Code that runs on application shutdown
	
        }
        
        /// <summary>
        /// Builds an HTML summary of the last unhandled error and stores it in the application
        /// cache under "lasterr". Each new error replaces the previous one for all users.
        /// </summary>
        private void Application_Error(object sender, EventArgs e)
        {
            // The base exception is the innermost one, so the summary shows the original error
            // rather than a wrapper around it.
            Exception err = Server.GetLastError().GetBaseException();
            // Path, URL, message and all query and form keys and values are HTML-encoded before
            // they go into the markup. Source and TargetSite are appended as they are.
            StringBuilder errMessage = new StringBuilder("<strong>Status Code: </strong>")
                .Append(Response.StatusCode)
                .Append("<br /><strong>Path:</strong> ")
                .Append(HttpUtility.HtmlEncode(Request.Path))
                .Append("<br /><strong>URL:</strong> ")
                .Append(HttpUtility.HtmlEncode(Request.RawUrl))
                .Append("<br /><br /><strong>Error Message:</strong> ")
                .Append(HttpUtility.HtmlEncode(err.Message))
                .Append("<br /><strong>Error Source:</strong> ")
                .Append(err.Source)
                .Append("<br /><strong>Error Target Site:</strong> ")
                .Append(err.TargetSite)
                .Append("<br /><br /><strong>QueryString Data</strong><br />");
            for (int i = 0; i < Context.Request.QueryString.Count; i++) {
                errMessage.Append("<strong>").Append(HttpUtility.HtmlEncode(Context.Request.QueryString.Keys[i]))
                    .Append(":</strong> ").Append(HttpUtility.HtmlEncode(Context.Request.QueryString[i]))
                    .Append("<br />");
            }
            errMessage.Append("<br /><strong>Post Data</strong><br />");
            for (int i = 0; i < Context.Request.Form.Count; i++) {
                errMessage.Append("<strong>").Append(HttpUtility.HtmlEncode(Context.Request.Form.Keys[i]))
                    .Append(":</strong> ").Append(HttpUtility.HtmlEncode(Context.Request.Form[i]))
                    .Append("<br />");
            }
            // The cache is application-wide, so the stored text is not tied to the session that
            // raised the error.
            HttpContext.Current.Cache["lasterr"] = errMessage.ToString();
        }
        
        private void Session_Start(object sender, EventArgs e)
        {
	        // Code that runs when a new session is started
	
        }
        
        private void Session_End(object sender, EventArgs e)
        {
	        // Code that runs when a session ends. 
	        // Note: The Session_End event is raised only when the sessionstate mode
	        // is set to InProc in the Web.config file. If session mode is set to StateServer 
	        // or SQLServer, the event is not raised.
	
        }
    }
}
