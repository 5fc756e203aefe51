using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace GarnoVel.Bases
{
    /// <summary>
    /// ViewModelBase
    /// </summary>
    public class ViewModelBase : ObservableObject
    {
        private static readonly CancellationTokenSource _loopCancellation = new CancellationTokenSource();

        private string _name;
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        /// <summary>
        /// Runs work every intervalSeconds on a pool thread until StopLoop() is called
        /// </summary>
        protected void StartLoop(Action work, int intervalSeconds)
        {
            Task.Run(() =>
            {
                while (_loopCancellation.Token.WaitHandle.WaitOne(TimeSpan.FromSeconds(intervalSeconds)) == false)
                {
                    work();
                }
            });
        }

        public void StopLoop()
        {
            _loopCancellation.Cancel();
        }
    }
}
