/*
 * Describes an event by name, description, price and time, all held as strings.
 */
using System.Web;

namespace pririvex.Models
{
    public class Addevent
    {
        public string eventname { get; set; }
        public string description { get; set; }

        public string Price { get; set; }
        public string time { get; set; }
    }
}
