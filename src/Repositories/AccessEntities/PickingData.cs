namespace Now.Repositories.AccessEntities
{
    /// <summary>Picking of a period: pickedQty on its last day, the rest over the whole period.</summary>
    public class PickingData
    {
        public int pickedQty { get; set; }
        public int pickedQtyTotal { get; set; }
        public int staffQtyUsedTotal { get; set; }
        public decimal workHoursTotal { get; set; }
    }
}
