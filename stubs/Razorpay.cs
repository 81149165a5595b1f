/*
 * Stand-in for the Razorpay .NET client (Razorpay.Api), which no registry here serves: only the
 * members that the site calls. An order is made here, from its input under a new id of its own,
 * without reaching the gateway; nothing here takes a payment.
 */
using System;
using System.Collections.Generic;

namespace Razorpay.Api
{
    public class RazorpayClient
    {
        public RazorpayClient(string key, string secret)
        {
            Order = new Order();
        }

        public Order Order { get; private set; }
    }

    public class Order
    {
        public Dictionary<string, object> Attributes { get; private set; }

        public Order Create(Dictionary<string, object> data)
        {
            Order order = new Order { Attributes = new Dictionary<string, object>(data) };
            order.Attributes["id"] = "order_" + Guid.NewGuid().ToString("N").Substring(0, 14);
            return order;
        }
    }
}
