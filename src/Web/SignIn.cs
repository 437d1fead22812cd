using System;
using System.Web;
using System.Web.Security;
using DraririxKernel.Authentication;
using DraririxKernel.Extensions;
using Now.Business.Clients;
using Now.Business.WarehouseService;
using Now.Entities;

namespace Now.Web
{
    /// <summary>
    /// The account/signin route: the warehouse service's permissions for the user go, as
    /// DashboardsUserLoginData JSON, into the forms-auth ticket that the main menu reads.
    /// </summary>
    public static class SignIn
    {
        private class LoginService : ILoginService
        {
        }

        public static DashboardsUserLoginData Run(string userName)
        {
            var result = new WarehouseServiceClient(new LoginService())
                .GetUserPermissions(new GetUserPermissionsParameters { UserName = userName });
            var loginData = new DashboardsUserLoginData { UserName = userName, Permissions = result.Permissions };
            var ticket = new FormsAuthenticationTicket(1, userName, DateTime.Now, DateTime.Now.Add(FormsAuthentication.Timeout),
                                                       false, loginData.SerializeToJson());
            HttpContext.Current.Response.Cookies.Add(new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(ticket)));
            return loginData;
        }
    }
}
