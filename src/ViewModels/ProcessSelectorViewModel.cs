using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace GarnoVel.ViewModels
{
    /// <summary>
    /// ProcessSelectorViewModel: the running processes that have a main window; the chosen one is sent through the messenger
    /// </summary>
    public class ProcessSelectorViewModel : ObservableObject
    {
        public event EventHandler RequestClose;

        public IRelayCommand SelectCommand { get; }

        public IRelayCommand CancelCommand { get; }

        public List<Process> Processes { get; }

        private Process _selectedProcess;
        public Process SelectedProcess
        {
            get => _selectedProcess;
            set => SetProperty(ref _selectedProcess, value);
        }

        public ProcessSelectorViewModel()
        {
            Processes = Process.GetProcesses().Where(p => p.MainWindowHandle != IntPtr.Zero).OrderBy(p => p.ProcessName).ToList();

            SelectCommand = new RelayCommand(SelectCommand_Function);
            CancelCommand = new RelayCommand(CancelCommand_Function);
        }

        private void SelectCommand_Function()
        {
            if (SelectedProcess == null)
            {
                return;
            }

            WeakReferenceMessenger.Default.Send(SelectedProcess);
            RequestClose?.Invoke(this, EventArgs.Empty);
        }

        private void CancelCommand_Function()
        {
            RequestClose?.Invoke(this, EventArgs.Empty);
        }
    }
}
