using System.Diagnostics;

namespace GarnoVel.Helpers
{
    /// <summary>
    /// CmdHelper
    /// </summary>
    public static class CmdHelper
    {
        /// <summary>
        /// Runs the command line through cmd.exe and waits until it ends
        /// </summary>
        public static void ExecuteCommand(string command, bool showWindow)
        {
            ProcessStartInfo info = new ProcessStartInfo("cmd.exe", "/c " + command)
            {
                UseShellExecute = false,
                CreateNoWindow = showWindow == false
            };

            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
            }
        }
    }
}
