/*
 * Administers membership roles and users: it lists roles and users, adds selected users to a role,
 * removes a user from a role, creates and deletes empty roles, and creates or deletes users.
 * Page_Load binds both list boxes on the first request and rebinds the selected role's member grid
 * on every request. Each handler changes Roles or Membership, queries it again and rebinds the
 * control it affected. For any signed-in user other than "owner", roles whose names contain
 * "Owner" and the "owner" row in the member grid are filtered out, and the "owner" entry in the
 * user list is disabled.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using NhaHangSql;
using System.Data.Linq;

namespace NhaHang.Account
{
    public class Default : System.Web.UI.Page
    {
        private string[] rolesArray;
        private MembershipUserCollection users;
        private string[] usersInRole;
        private string[] rolesForUser;

        protected Label Msg;
        protected ListBox RolesListBox;
        protected ListBox UsersListBox;
        protected Button btnAddUsersToRole;
        protected Button btnCreateRole;
        protected Button Button1;
        protected Button btnDeleteUser;
        protected Panel pnlCreateRole;
        protected Label Label2;
        protected Button btnAddRole;
        protected TextBox txtNewRole;
        protected GridView UsersInRoleGrid;
        protected TextBox txtUserName;
        protected TextBox txtPass;
        protected Button btn;
        protected CreateUserWizard CreateUserWizard1;
        protected CreateUserWizardStep CreateUserWizardStep1;
        protected CompleteWizardStep CompleteWizardStep1;

        protected void Page_Load(object sender, EventArgs e)
        {
            string username = System.Web.HttpContext.Current.User.Identity.Name;
            Msg.Text = "";
            rolesForUser = Roles.GetRolesForUser();

            if (!IsPostBack)
            {
                // Bind a list of all roles.

                rolesArray = Roles.GetAllRoles();
                // The match is an ordinal substring test, so any role whose name contains "Owner"
                // with that casing, e.g. "ShopOwner", is hidden, while "owner" in lower case is
                // not.
                if (username != "owner")
                {
                    rolesArray = rolesArray.Where(x => !x.Contains("Owner")).ToArray();
                }

                RolesListBox.DataSource = rolesArray;
                RolesListBox.DataBind();

                // Bind a collection of all users.

                users = Membership.GetAllUsers();

                //  Bind the users to UsersListBox     
                UsersListBox.DataSource = users;
                UsersListBox.DataBind();
            }

            //  Load users in the selected role in the UsersInRoleGrid.
            if (RolesListBox.SelectedItem != null)
            {
                // This runs on postbacks too, so the grid follows whichever role is selected in
                // the posted list box.
                usersInRole = Roles.GetUsersInRole(RolesListBox.SelectedItem.Value);
                if (username != "owner")
                {
                    usersInRole = usersInRole.Where(x => x != "owner").ToArray();
                }
                UsersInRoleGrid.DataSource = usersInRole;
                UsersInRoleGrid.DataBind();
            }
            // Disabling the item keeps "owner" listed but stops it from being selected or posted
            // as a choice.
            if (username != "owner")
            {
                foreach (ListItem aUser in UsersListBox.Items)
                {
                    if (aUser.Text == "owner")
                    {
                        aUser.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Adds every selected user to the selected role, then rebinds the member grid with the
        /// same "owner" filter that Page_Load uses.
        /// </summary>
        protected void AddUsers_OnClick(Object sender, EventArgs args)
        {
            if (RolesListBox.SelectedItem == null)
            {
                Msg.Text = "Please seclect a role.";
                return;
            }

            if (UsersListBox.SelectedItem == null)
            {
                Msg.Text = "Please select one or more users";
                return;
            }

            // GetSelectedIndices gives the positions of all selected items, so selecting items 0
            // and 3 gives a two-element array holding their Values.
            string[] usernameArray = new string[UsersListBox.GetSelectedIndices().Length];
            for (int i = 0; i < usernameArray.Length; i++)
            {
                usernameArray[i] = UsersListBox.Items[UsersListBox.GetSelectedIndices()[i]].Value;
            }

            try
            {
                // Only HttpException is caught; its message goes to Msg and the grid keeps its
                // earlier binding.
                Roles.AddUsersToRole(usernameArray, RolesListBox.SelectedItem.Value);
                usersInRole = Roles.GetUsersInRole(RolesListBox.SelectedItem.Value).Where(x => User.Identity.Name == "owner" || x != "owner").ToArray();
                UsersInRoleGrid.DataSource = usersInRole;
                UsersInRoleGrid.DataBind();
            }
            catch (HttpException e)
            {
                Msg.Text = e.Message;
            }
        }

        /// <summary>
        /// Handles a grid row command whose CommandArgument is the row index; the username is read
        /// from the first control in that row's first cell, which must be a DataBoundLiteralControl
        /// or the cast throws.
        /// </summary>
        public void UsersInRoleGrid_RemoveFromRole(Object sender, GridViewCommandEventArgs args)
        {
            int rowIndex = System.Convert.ToInt32(args.CommandArgument);
            string username = (
            (System.Web.UI.DataBoundLiteralControl)UsersInRoleGrid.Rows[rowIndex].Cells[0].Controls[0]).Text;

            try
            {
                // The role comes from the current RolesListBox selection, so the grid rows must
                // belong to that same role.
                Roles.RemoveUserFromRole(username, RolesListBox.SelectedItem.Value);
            }
            catch (Exception e)
            {
                Msg.Text = "An exception of type" +
                e.GetType().ToString() +
                "was encountered removing the " +
                "from the role.";
            }

            // The grid is rebound even after a failed removal, so it always shows the role's
            // current members.
            usersInRole = Roles.GetUsersInRole(RolesListBox.SelectedItem.Value).Where(x => User.Identity.Name == "owner" || x != "owner").ToArray();
            UsersInRoleGrid.DataSource = usersInRole;
            UsersInRoleGrid.DataBind();


        }

        protected void CreateRole_OnClick(Object sender, EventArgs e)
        {
            pnlCreateRole.Visible = true;
        }

        /// <summary>
        /// A role is created only when text was entered and no role of that name exists; in every
        /// case the panel opened by CreateRole_OnClick is hidden again.
        /// </summary>
        protected void btnAddRole_Click(object sender, EventArgs e)
        {
            if (txtNewRole.Text.Length > 0)
            {
                string newRole = txtNewRole.Text;

                if (Roles.RoleExists(newRole) == false)
                {
                    Roles.CreateRole(newRole);
                    // Uses the same "Owner" filter as Page_Load, but reads the signed-in name from
                    // User.Identity.
                    rolesArray = Roles.GetAllRoles().Where(x => User.Identity.Name == "owner" || !x.Contains("Owner")).ToArray();
                    RolesListBox.DataSource = rolesArray;
                    RolesListBox.DataBind();

                }
            }

            pnlCreateRole.Visible = false;
        }

        /// <summary>
        /// Deletes the selected user through the data context's XoaMotUser with the item's Value,
        /// then rebinds the user list from Membership.
        /// </summary>
        protected void btnDeleteUser_Click(object sender, EventArgs e)
        {
            if (UsersListBox.SelectedItem == null)
            {
                Msg.Text = "Please select an user";
                return;
            }

            var db = new NhaHangSql.aspnetdbDataContext();
            db.XoaMotUser(UsersListBox.SelectedItem.Value);

            users = Membership.GetAllUsers();
            UsersListBox.DataSource = users;
            UsersListBox.DataBind();
            // Rebinding creates fresh list items, so the "owner" item has to be disabled again
            // here.
            ListItem owner = UsersListBox.Items.FindByText("owner");
            if (owner != null && User.Identity.Name != "owner")
                owner.Enabled = false;

        }

        /// <summary>
        /// Deletes the selected role only when it has no members; a missing selection and a role
        /// with members both produce the same message.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            if (RolesListBox.SelectedItem == null)
            {
                Msg.Text = "Please select a role or this Role has had an User";
                return;
            }

            string role = RolesListBox.SelectedItem.Value;
            usersInRole = Roles.GetUsersInRole(role);

            if (usersInRole.Length > 0)
            {
                Msg.Text = "Please select a role or this Role has had an User";
                return;
            }

            Roles.DeleteRole(role);
            rolesArray = Roles.GetAllRoles().Where(x => User.Identity.Name == "owner" || !x.Contains("Owner")).ToArray();
            RolesListBox.DataSource = rolesArray;
            RolesListBox.DataBind();

        }
        /// <summary>
        /// Creates a user from the two text boxes. On success it redirects to the same URL, and the
        /// new request binds the user list again as a first load.
        /// </summary>
        protected void btn_Click(object sender, EventArgs e)
        {
            try
            {
                Membership.CreateUser(txtUserName.Text, txtPass.Text);
                // Passing false skips Response.End, so the rest of the page lifecycle still runs
                // before the redirect is sent.
                Response.Redirect(Request.RawUrl, false);
            }
            catch (Exception ex)
            {
                // The exception message is JavaScript-encoded before it is placed inside the alert
                // string.
                Response.Write("<script>alert('Tạo mới KHÔNG thành công: " + HttpUtility.JavaScriptStringEncode(ex.Message) + "');</script>");
            }
        }
    }
}
