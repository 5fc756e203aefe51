using GarnoVel.Defines;

namespace GarnoVel.Models
{
    /// <summary>
    /// A lock key's new state for the snackbar and info windows
    /// </summary>
    public class SnackbarNotification
    {
        public Def.Notification Notification { get; }

        public Def.Flag Flag { get; }

        public SnackbarNotification(Def.Notification notification, Def.Flag flag)
        {
            Notification = notification;
            Flag = flag;
        }
    }
}
