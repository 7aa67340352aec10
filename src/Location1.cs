/*
 * After sign-in, the load handler has UserClass fill the combo box with routes. Picking a route
 * shows its two heading lines and stores its RouteID in the static LocationID, which new
 * ConnectionClass instances use to choose their database file. Closing this form exits the
 * application.
 */
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class Location1 : Form
    {
        public static string LocationID = "1";
        /// <summary>
        /// Read once from the ProjectNameID app setting, and null when that key is absent.
        /// </summary>
        public static string ProjectNameID = ConfigurationManager.AppSettings["ProjectNameID"];

        public Location1()
        {
            InitializeComponent();
        }

        private void Location1_Load(object sender, EventArgs e)
        {
            UserClass obj = new UserClass();
            obj.FillLocation(cbLocation);
        }

        private void cbLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRowView route = cbLocation.SelectedItem as DataRowView;
            if (route == null)
                return;
            int RouteID = Convert.ToInt32(route["RouteID"]);
            // Location 1's database holds the route list.
            LocationID = "1";
            UserClass obj = new UserClass();
            lblHead1.Text = obj.GetAddressHead1(RouteID);
            lblHead2.Text = obj.GetAddressHead2(RouteID);
            // Set only after both heading lookups, so those lookups still run with LocationID "1".
            LocationID = RouteID.ToString();
        }

        private void Location1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }
    }
}
