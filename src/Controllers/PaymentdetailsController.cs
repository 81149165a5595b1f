/*
 * Lists the stored client transactions. The action runs the Clientstransactiondetails stored
 * procedure over the RazorPayin connection, copies each returned row into a Paymentdetails object
 * and passes the whole list to the view as its model. The connection, command and adapter live in
 * fields but are created and used within this one action.
 */
using pririvex.Models;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Mvc;

namespace pririvex.Controllers
{
    public class PaymentdetailsController : Controller
    {
        private SqlConnection cnn;
        private SqlCommand command;
        private DataTable resultTable;
        private SqlDataAdapter dAdapter;

        public ActionResult Paymentdetails()
        {
            List<Paymentdetails> admin = new List<Paymentdetails>();

            // The RazorPayin entry must exist in the config's connectionStrings section; otherwise
            // the indexer returns null and reading ConnectionString throws.
            string value = ConfigurationManager.ConnectionStrings["RazorPayin"].ConnectionString;
            cnn = new SqlConnection(value);
            command = new SqlCommand("Clientstransactiondetails", cnn);
            command.CommandType = CommandType.StoredProcedure;

            DataSet dt = new DataSet();
            cnn.Open();
            dAdapter = new SqlDataAdapter(command);
            // Fill runs the procedure and adds its first result set to the DataSet as Tables[0],
            // which is the only table read below.
            dAdapter.Fill(dt);

            // With zero rows the loop is skipped, and the view receives an empty list rather than
            // null.
            if (dt.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dt.Tables[0].Rows.Count; i++)
                {
                    Paymentdetails admins = new Paymentdetails();
                    // Column names must match the procedure's output exactly, and DBNull values
                    // turn into empty strings through ToString.
                    admins.Username = dt.Tables[0].Rows[i]["UserName"].ToString();
                    admins.Emailid = dt.Tables[0].Rows[i]["Emailid"].ToString();
                    admins.Mobileno = dt.Tables[0].Rows[i]["MobileNo"].ToString();
                    admins.amount = dt.Tables[0].Rows[i]["Amount"].ToString();
                    admins.oderid = dt.Tables[0].Rows[i]["oderid"].ToString();
                    admins.paymentid = dt.Tables[0].Rows[i]["paymentid"].ToString();
                    admins.transationdate = dt.Tables[0].Rows[i]["Transferdate"].ToString();
                    admins.Productname = dt.Tables[0].Rows[i]["Productname"].ToString();


                    admin.Add(admins);

                }

            }

            return View(admin);
        }
    }
}
