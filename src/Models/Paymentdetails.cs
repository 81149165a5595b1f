/*
 * Holds one transaction row as PaymentdetailsController fills it from the stored procedure; every
 * value, including the amount and the transfer date, keeps the column's string form.
 */
using System.Web;

namespace pririvex.Models
{
    public class Paymentdetails
    {

        public string Username { get; set; }

        public string Emailid { get; set; }

        public string Mobileno { get; set; }

        public string oderid { get; set; }

        public string paymentid { get; set; }

        public string amount { get; set; }

        public string transationdate { get; set; }

        public string Productname { get; set; }
    }
}
