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
        private DataTable dsPwd;
        private SqlDataAdapter dAdapter;

        public ActionResult adminview(string paymentId)
        {
            paymentId = Request.Form["razorpay_payment_id"];
           


            ViewBag.payment = paymentId;
            if (paymentId == "" || paymentId == null)
            {
                ViewBag.errormsg = "Payment Transaction Failed";
            }
            else
            {
                ViewBag.msg = "Payment Transaction Successful";
                string orderid = Request.Form["razorpay_order_id"];
                var amt = TempData["amt"];
                string paymentid = ViewBag.payment;

                string amt1 = amt.ToString();
                var username = TempData["username"];
                string username1 = username.ToString();
                var emailid = TempData["emailid"];
                string emailid1 = emailid.ToString();
                var contact = TempData["mobileno"];
                string contact1 = contact.ToString();

                ViewBag.amt = amt1;


                var productname = TempData["Productname"];
                string prodname = productname.ToString();
                ViewBag.productname = prodname;

                ViewBag.username = username1;

                DateTime theDate = DateTime.Now;
                string date = theDate.ToString("yyyy/ MM/ dd, hh: mm: ss");


                string value = ConfigurationManager.ConnectionStrings["RazorPayin"].ConnectionString;
                cnn = new SqlConnection(value);
                command = new SqlCommand("Clientdata ", cnn);
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.Add(new SqlParameter("@UserName", username1));
                command.Parameters.Add(new SqlParameter("@Emailid", emailid1));
                command.Parameters.Add(new SqlParameter("@MobileNo", contact1));
                command.Parameters.Add(new SqlParameter("@Oderid", orderid));
                command.Parameters.Add(new SqlParameter("@Paymentid", paymentid));
                command.Parameters.Add(new SqlParameter("@Amount", amt1));
                command.Parameters.Add(new SqlParameter("@Productname", prodname));
                command.Parameters.Add(new SqlParameter("@Transferdate", date));


                dsPwd = new DataTable();
                cnn.Open();
                dAdapter = new SqlDataAdapter(command);
                dAdapter.Fill(dsPwd);
            }


            return View();
        }
    }
}
