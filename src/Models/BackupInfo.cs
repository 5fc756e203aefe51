namespace GarnoVel.Models
{
    /// <summary>
    /// A source folder to back up
    /// </summary>
    public class BackupInfo
    {
        public bool Use { get; set; }

        public string Path { get; }

        public BackupInfo(bool use, string path)
        {
            Use = use;
            Path = path;
        }
    }
}
