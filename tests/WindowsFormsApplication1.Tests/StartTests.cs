/*
 * Drives the sign-in form and the location form through their named controls, against a fresh
 * location 1 file. The constructor also clears Form1.UserName, so a refused sign-in shows up as
 * the name staying null.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            LocalDb.Create("1");
            Form1.UserName = null;
        }

        /// <summary>
        /// Shows the form, types into the boxes found by control name and clicks the login button;
        /// the form is returned for the checks.
        /// </summary>
        static Form1 SignIn(string userName, string password)
        {
            Form1 form = new Form1();
            form.Show();
            form.Controls["txtUserName"].Text = userName;
            form.Controls["txtPassword"].Text = password;
            ((Button)form.Controls["btnLogin"]).PerformClick();
            return form;
        }

        [Fact]
        public void SigningInWithTheSeedUserOpensLocation1()
        {
            Form1 form = SignIn("admin", "admin");
            Assert.Equal("admin", Form1.UserName);
            // A good sign-in hides Form1 and opens a single Location1, which is disposed along
            // with the form so that no open form reaches the other tests.
            Assert.False(form.Visible);
            Location1 location = Application.OpenForms.OfType<Location1>().Single();
            location.Dispose();
            form.Dispose();
        }

        [Fact]
        public void AWrongPasswordOrEmptyFieldsAreRefusedOnScreen()
        {
            // A wrong password and blank fields both give the same message and leave the form on
            // screen.
            foreach (string[] fields in new[] { new[] { "admin", "wrong" }, new[] { "", "" } })
            {
                Form1 form = SignIn(fields[0], fields[1]);
                Assert.Null(Form1.UserName);
                Assert.True(form.Visible);
                Assert.Equal("User name or password is wrong", form.Controls["lblMessage"].Text);
                form.Dispose();
            }
            Assert.Empty(Application.OpenForms.OfType<Location1>());
        }

        [Fact]
        public void ChoosingARouteSetsTheLocationAndShowsItsAddress()
        {
            UserClass user = new UserClass();
            user.InsertRoute(2, "R2", "North Route", "Village Road 4");
            user.InsertRoute(3, "R3", "South Route", "Market Street");
            Location1 form = new Location1();
            form.Show();
            ComboBox routes = (ComboBox)form.Controls["cbLocation"];
            // Showing the form selects the first route, whose ID becomes the location; choosing
            // the second route switches it to 3 and shows that route's name and address.
            Assert.Equal("2", Location1.LocationID);
            routes.SelectedIndex = 1;
            Assert.Equal("3", Location1.LocationID);
            Assert.Equal("South Route", form.Controls["lblHead1"].Text);
            Assert.Equal("Market Street", form.Controls["lblHead2"].Text);
            form.Dispose();
        }
    }
}
