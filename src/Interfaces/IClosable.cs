namespace GarnoVel.Interfaces
{
    /// <summary>
    /// A window that can be closed
    /// </summary>
    public interface IClosable
    {
        void Close();
    }
}
