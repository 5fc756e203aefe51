using System.Threading;

namespace GarnoVel.Helpers
{
    /// <summary>
    /// DuplicateInstanceDetector
    /// </summary>
    public static class DuplicateInstanceDetector
    {
        private const string MutexName = "GarnoVel.JALNOVIA.Tools";

        private static Mutex _mutex;

        /// <summary>
        /// true when another instance already runs; the first instance holds the mutex for its life
        /// </summary>
        public static bool Run()
        {
            Mutex mutex = new Mutex(true, MutexName, out bool createdNew);

            if (createdNew == false)
            {
                mutex.Dispose();
                return true;
            }

            _mutex = mutex;
            return false;
        }
    }
}
