/*
 * Signs a user in through UserClass.Login. On success the name is kept in the static UserName and
 * Location1 opens; on failure a red message shows.
 */
using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        public static string UserName;

        public Form1()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            UserClass obj = new UserClass();
            if (obj.Login(txtUserName.Text, txtPassword.Text))
            {
                UserName = txtUserName.Text;
                lblMessage.Text = "";
                // Hidden rather than closed, because Form1 is the form Application.Run waits on
                // and closing it would end the program.
                this.Hide();
                Location1 frm = new Location1();
                frm.Show();
            }
            else
            {
                lblMessage.Text = "User name or password is wrong";
            }
        }
    }
}
