/*
 * Groups a buyer's name, email and contact number with the product, order id, payment id and
 * amount of one purchase, all as strings.
 */
using System.Web;

namespace pririvex.Models
{
    public class adminview
    {
        public string username { get; set; }
        public string orderid { get; set; }
        public string paymentid { get; set; }

        public string amount { get; set; }

        public string emailid { get; set; }

        public string productname { get; set; }

        public string contactno { get; set; }
    }
}
