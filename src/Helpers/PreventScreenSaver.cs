using static GarnoVel.Utils.WinApi;

namespace GarnoVel.Helpers
{
    /// <summary>
    /// Keeps the display on and the screen saver away
    /// </summary>
    public class PreventScreenSaver
    {
        public void Start()
        {
            SetThreadExecutionState(ES_CONTINUOUS | ES_DISPLAY_REQUIRED);
        }

        public void Stop()
        {
            SetThreadExecutionState(ES_CONTINUOUS);
        }
    }
}
