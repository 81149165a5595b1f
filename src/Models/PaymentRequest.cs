/*
 * Carries one payment's customer name, email and mobile number together with its payment id, order
 * id and amount, each held as a string.
 */
using System.Web;

namespace pririvex.Models
{
    public class PaymentRequest
    {
        public string Username { get; set; }

        public string Emailid { get; set; }

        public string Mobileno { get; set; }

        public string paymentid { get; set; }
        public string orderid { get; set; }
        
        public string amount { get; set; }
    }
}
