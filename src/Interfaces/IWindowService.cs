namespace GarnoVel.Interfaces
{
    /// <summary>
    /// Opens the process selector
    /// </summary>
    public interface IWindowService
    {
        void ShowWindow();
    }
}
