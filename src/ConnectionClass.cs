/*
 * Opens and closes one OleDb connection to an Access file whose path is built from Location1's
 * static ProjectNameID and LocationID when the instance is created. A later change to either only
 * reaches instances made after that change.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace WindowsFormsApplication1
{
    class ConnectionClass
    {
        /// <summary>
        /// Example: ProjectNameID "7" and LocationID "3" select the folder AldaraDB-7 and the file
        /// AldaraDairy3.accdb.
        /// </summary>
        public string Connection = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=D:\\\\AldaraDairyDB-Secure\\\\AldaraDB-" + Location1.ProjectNameID + "\\AldaraDairy" + Location1.LocationID + ".accdb";

        public OleDbConnection connect = new OleDbConnection();

        public ConnectionClass()
        {
            connect = new OleDbConnection(Connection);
        }

        /// <summary>
        /// An open connection is closed and reopened, and any failure is swallowed and shows only
        /// as false.
        /// </summary>
        public bool OpenConnection()
        {
            bool b = false;
            try
            {
                if (connect.State == ConnectionState.Open)
                {
                    connect.Close();
                }
                connect.Open();
                b = true;
            }
            catch (Exception e)
            {
            }
            return b;
        }

        public bool CloseConnection()
        {
            bool b = false;
            try
            {
                if (connect.State == ConnectionState.Open)
                {
                    connect.Close();
                }
            }
            catch (Exception e)
            {
                return b;
            }
            return true;
        }
    }
}
