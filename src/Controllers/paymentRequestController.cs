/*
 * Shows a licence's price and turns a checkout submission into a payment-gateway order.
 * paymentRequest stores the chosen product name in TempData, and submit must come after it,
 * because submit reads that name back to work out the price instead of using the posted amount.
 * The rupee price is sent to the gateway in paise. The created order id and buyer details are kept
 * in TempData for the next request, and the same values go back to the page as JSON.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using Razorpay.Api;
using System.Net;
using System.Data.SqlClient;
using System.Data;

namespace pririvex.Controllers
{
    public class paymentRequestController : Controller
    {

        SqlConnection cnn;
        SqlCommand command;
        DataTable resultTable = null;
        SqlDataAdapter dAdapter;
        string Username;
        string emaild;
        string Mobileno;
        string orderid;
        string Amount;

        public string orderId;

        /// <summary>
        /// An unknown product leaves amt2 unset, but the page still renders.
        /// </summary>
        public ActionResult paymentRequest(string productname)
        {
            ViewBag.Pname = productname;
            TempData["Productname"] = productname;
            string amt = ProductPrice(productname);
            if (amt != null)
            {
                ViewBag.amt2 = amt;
            }
            return View();
        }

        /// <summary>
        /// Maps an exact, case-sensitive product name to its rupee price as a string; any other
        /// name, including null, gives null.
        /// </summary>
        private static string ProductPrice(string productname)
        {
            switch (productname)
            {
                case "Spider IRISplus":
                    return "53000";
                case "Spider IRIS":
                    return "41000";
                case "Spider CTCL":
                    return "20000 ";
                case "Spider NseFX":
                    return "20000";
                case "Spider IRISCFX":
                    return "38000 ";
                case "Spider IRIS EOD":
                    return "18000";
                case "Spider ACE":
                    return "10000";
                case "Spider ACE PRO":
                    return "12000";
                default:
                    return null;
            }
        }


        public JsonResult submit(string amt, string username, string emailid, string mobileno)
        {
            // Peek reads the product saved by paymentRequest without marking it for removal, and
            // the posted amt is replaced by the server's own price.
            amt = ProductPrice(TempData.Peek("Productname") as string);
            if (amt == null)
            {
                throw new HttpException((int)HttpStatusCode.BadRequest, "Unknown product");
            }

            Username = username;
            emaild = emailid;
            Mobileno = mobileno;
            Amount = amt;

            Dictionary<string, object> input = new Dictionary<string, object>();
            // The gateway takes the smallest currency unit, so 53000 rupees becomes 5300000 paise.
            input.Add("amount", (int.Parse(amt) * 100).ToString()); // this amount should be same as transaction amount
            input.Add("currency", "INR");
            input.Add("receipt", "12121");
            input.Add("payment_capture", 1);

            string key = "YOUR_RAZORPAY_KEY_ID";
            string secret = "YOUR_RAZORPAY_KEY_SECRET";

            RazorpayClient client = new RazorpayClient(key, secret);
            // This is set process-wide before the order call so that the HTTPS request to the
            // gateway uses TLS 1.2.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            Razorpay.Api.Order orderResponse = client.Order.Create(input);


            orderId = orderResponse.Attributes["id"].ToString();

            // These TempData entries carry the order and the buyer to the next request.
            TempData["orderid"] = orderId;
            TempData["amt"] = amt;
            TempData["username"] = username;
            TempData["emailid"] = emailid;
            TempData["mobileno"] = mobileno;

            ViewBag.orderid = orderId;
            ViewBag.emailid = emailid;
            ViewBag.mobileno = mobileno;


            // The JSON property names come from the variable names: orderId, emailid, mobileno and
            // amt.
            return Json(new { orderId, emailid, mobileno, amt });

        }
    }
}
