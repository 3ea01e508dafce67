/*
 * Sets up URL routing at application start so that requests reach MVC controllers, and a bare URL
 * opens the Login action of the Login controller.
 */
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.Mvc;
using System.Web.Routing;

namespace WebiDEAL
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd handler resources bypass MVC and go to their own handlers.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // Routes are tried in order; every segment has a default, so "/" maps to Login/Login.
            routes.MapRoute(
                "Default", // Route name
                "{controller}/{action}/{id}", // URL with parameters
                new { controller = "Login", action = "Login", id = "" } // Parameter defaults
            );

            routes.MapRoute(
                "Root", // Route name
                "", // URL with parameters
                new { controller = "Login", action = "Login", id = "" } // Parameter defaults
            );
        }

        protected void Application_Start()
        {
            // Area routes are registered first, so they are tried before Default.
            AreaRegistration.RegisterAllAreas();

            RegisterRoutes(RouteTable.Routes);
        }
    }
}
