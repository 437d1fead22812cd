namespace Now.Entities
{
    /// <summary>Lowest, average and highest revenue taken in one hour of the day.</summary>
    public class SpeedoSectors
    {
        public decimal Min { get; set; }
        public decimal Avg { get; set; }
        public decimal Max { get; set; }
    }
}
