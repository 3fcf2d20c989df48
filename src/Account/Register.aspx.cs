/*
 * Registers a new user through a CreateUserWizard, signs that user in and redirects to a continue
 * address. Page_Load sets the address from ReturnUrl, and RegisterUser_CreatedUser reads it back
 * after the user is created.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

namespace NhaHang.Account
{
    public class Register : System.Web.UI.Page
    {
        protected CreateUserWizard RegisterUser;
        protected CreateUserWizardStep RegisterUserWizardStep;

        protected void Page_Load(object sender, EventArgs e)
        {
            string returnUrl = Request.QueryString["ReturnUrl"];
            // Only an address on this site is kept; any other continues to the site root.
            if (Uri.TryCreate(Request.Url, returnUrl ?? "", out Uri url) && url.Authority == Request.Url.Authority)
                RegisterUser.ContinueDestinationPageUrl = returnUrl;
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            // A non-persistent forms cookie signs the new user in for the current browser session
            // only.
            FormsAuthentication.SetAuthCookie(RegisterUser.UserName, createPersistentCookie: false);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;

            // When the continue address is empty, "~/" sends the user to the application root.
            if (String.IsNullOrEmpty(continueUrl))
            {
                continueUrl = "~/";
            }

            Response.Redirect(continueUrl);
        }
    }
}
