/*
 * Attribute that carries one integer order value, set in the constructor and exposed as a
 * read-only field.
 */
using System;

namespace SolvaNex.Toolkit.Core.Attributes
{
    public class OrderAttribute : Attribute
    {
        public readonly int Order;
        public OrderAttribute(int order)
        {
            Order = order;
        }
    }
}
