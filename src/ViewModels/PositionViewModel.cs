using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using GarnoVel.Bases;
using GarnoVel.Defines;
using GarnoVel.Helpers;
using GarnoVel.Models;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using static GarnoVel.Utils.WinApi;

namespace GarnoVel.ViewModels
{
    /// <summary>
    /// PositionViewModel: keeps the chosen windows where they were when chosen
    /// </summary>
    internal class PositionViewModel : ViewModelBase
    {
        public IRelayCommand<PositionInfo> RemoveCommand { get; }

        private ObservableCollection<PositionInfo> _positionList = new ObservableCollection<PositionInfo>();
        public ObservableCollection<PositionInfo> PositionList
        {
            get => _positionList;
            set => SetProperty(ref _positionList, value);
        }

        private bool _isPositioning;
        public bool IsPositioning
        {
            get => _isPositioning;
            set
            {
                SetProperty(ref _isPositioning, value);
                App.IsPositioning = value;
            }
        }

        public PositionViewModel()
        {
            Name = "Position";
            RemoveCommand = new RelayCommand<PositionInfo>(RemoveCommand_Function);

            if (File.Exists(Def.Config.Position))
            {
                PositionList = JsonHelper.Load<ObservableCollection<PositionInfo>>(Def.Config.Position);
            }

            WeakReferenceMessenger.Default.Register<Process>(this, (r, p) => AddProcess(p));

            StartLoop(UpdatePositions, Def.PositionUpdateInterval);
        }

        private void AddProcess(Process process)
        {
            GetWindowRect(process.MainWindowHandle, out RECT rect);

            PositionList.Add(new PositionInfo
            {
                ProcessName = process.ProcessName,
                Left = rect.Left,
                Top = rect.Top,
                Width = rect.Right - rect.Left,
                Height = rect.Bottom - rect.Top
            });
            Save();

            WeakReferenceMessenger.Default.Send(new SnackbarMessage($"{process.ProcessName}: {rect.Left}, {rect.Top}"));
        }

        private void RemoveCommand_Function(PositionInfo info)
        {
            PositionList.Remove(info);
            Save();
        }

        private void Save()
        {
            try
            {
                JsonHelper.Save(Def.Config.Position, PositionList);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Name);
            }
        }

        private void UpdatePositions()
        {
            if (IsPositioning == false)
            {
                return;
            }

            foreach (PositionInfo info in PositionList.ToArray())
            {
                foreach (Process process in Process.GetProcessesByName(info.ProcessName))
                {
                    IntPtr handle = process.MainWindowHandle;
                    if (handle == IntPtr.Zero || GetWindowRect(handle, out RECT rect) == false)
                    {
                        continue;
                    }

                    if (rect.Left != info.Left || rect.Top != info.Top || rect.Right - rect.Left != info.Width || rect.Bottom - rect.Top != info.Height)
                    {
                        MoveWindow(handle, info.Left, info.Top, info.Width, info.Height, true);
                    }
                }
            }
        }
    }
}
