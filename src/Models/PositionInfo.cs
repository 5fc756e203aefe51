namespace GarnoVel.Models
{
    /// <summary>
    /// A kept window: its process and the place it is put back to
    /// </summary>
    public class PositionInfo
    {
        public string ProcessName { get; set; }

        public int Left { get; set; }

        public int Top { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }
    }
}
