namespace Now.Entities
{
    /// <summary>Orders dispatched to one country and their delivery costs.</summary>
    public class ConsolidationLocationSummary
    {
        public string Country { get; set; }
        public int OrdersQty { get; set; }
        public decimal DeliveryCosts { get; set; }
    }
}
