namespace GarnoVel.Models
{
    /// <summary>
    /// A line for the snackbar window
    /// </summary>
    public class SnackbarMessage
    {
        public string Message { get; }

        public SnackbarMessage(string message)
        {
            Message = message;
        }
    }
}
