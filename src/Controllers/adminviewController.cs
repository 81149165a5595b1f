/*
 * Handles the form posted back after a Razorpay checkout and records the payment. If the posted
 * payment id is empty, it only sets a failure message. Otherwise it takes the order id from the
 * form and the customer and product values from TempData, and passes all of them with a timestamp
 * to the Clientdata stored procedure. The view reads its messages and values from ViewBag.
 */
using pririvex.Models;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Mvc;


namespace pririvex.Controllers
{
    public class adminviewController : Controller
    {
        private SqlConnection cnn;
        private SqlCommand command;
        private DataTable resultTable;
        private SqlDataAdapter dAdapter;

        public ActionResult adminview(string paymentId)
        {
            // The paymentId argument is always replaced by the posted razorpay_payment_id field,
            // so any route or query value for it has no effect.
            paymentId = Request.Form["razorpay_payment_id"];
           


            ViewBag.payment = paymentId;
            // A null or empty payment id counts as a failed payment, and nothing is written to the
            // database.
            if (paymentId == "" || paymentId == null)
            {
                ViewBag.errormsg = "Payment Transaction Failed";
            }
            else
            {
                ViewBag.msg = "Payment Transaction Successful";
                string orderid = Request.Form["razorpay_order_id"];

                // Each of these TempData keys must have been set by an earlier request; a missing
                // key yields null, and ToString then throws.
                string amt = TempData["amt"].ToString();
                string username = TempData["username"].ToString();
                string emailid = TempData["emailid"].ToString();
                string contact = TempData["mobileno"].ToString();

                ViewBag.amt = amt;


                string productname = TempData["Productname"].ToString();
                ViewBag.productname = productname;

                ViewBag.username = username;

                // The format keeps the literal spaces after each slash and colon, and hh is the
                // 12-hour clock with no AM/PM marker; the value is sent to the procedure as text.
                string date = DateTime.Now.ToString("yyyy/ MM/ dd, hh: mm: ss");


                string value = ConfigurationManager.ConnectionStrings["RazorPayin"].ConnectionString;
                cnn = new SqlConnection(value);
                command = new SqlCommand("Clientdata ", cnn);
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.Add(new SqlParameter("@UserName", username));
                command.Parameters.Add(new SqlParameter("@Emailid", emailid));
                command.Parameters.Add(new SqlParameter("@MobileNo", contact));
                command.Parameters.Add(new SqlParameter("@Oderid", orderid));
                command.Parameters.Add(new SqlParameter("@Paymentid", paymentId));
                command.Parameters.Add(new SqlParameter("@Amount", amt));
                command.Parameters.Add(new SqlParameter("@Productname", productname));
                command.Parameters.Add(new SqlParameter("@Transferdate", date));


                resultTable = new DataTable();
                cnn.Open();
                dAdapter = new SqlDataAdapter(command);
                // Because cnn is opened just before, Fill leaves it open after running the
                // procedure.
                dAdapter.Fill(resultTable);
            }


            return View();
        }
    }
}
