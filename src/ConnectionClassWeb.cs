/*
 * Wraps one SQL Server connection built from the BillingDb entry in the application config, with
 * open and close helpers that report success as a bool instead of throwing.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace WindowsFormsApplication1
{
    class ConnectionClassWeb
    {
        public static string LocationString;
       /// <summary>
       /// This initializer runs before the constructor body, so a missing BillingDb entry fails as
       /// soon as the class is constructed.
       /// </summary>
       public string Connection = System.Configuration.ConfigurationManager.ConnectionStrings["BillingDb"].ConnectionString;
        
        public SqlConnection connect = new SqlConnection();
       
       



        public ConnectionClassWeb()
        {
            connect = new SqlConnection(Connection);
        }

        public bool OpenConnection()
        {
            bool b = false;
            try
            {
                // An already-open connection is closed and reopened, so every successful call
                // starts with a fresh open.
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
                // False comes only from a failing Close; an already-closed connection counts as
                // success.
                return b;
            }
            return true;
        }
    }
}
