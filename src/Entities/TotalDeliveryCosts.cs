/*
 * Count of dispatched orders and the sum of their delivery costs.
 */
namespace Now.Entities
{
    public class TotalDeliveryCosts
    {
        public int OrdersQty { get; set; }
        public decimal DeliveryCosts { get; set; }
    }
}
