namespace GarnoVel.Models
{
    /// <summary>
    /// A named on / off setting
    /// </summary>
    public class NoticeInfo
    {
        public string Name { get; }

        public bool Use { get; }

        public NoticeInfo(string name, bool use)
        {
            Name = name;
            Use = use;
        }
    }
}
