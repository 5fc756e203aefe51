/*
 * Moves the system cursor 10 pixels right and then back left at regular times, driven by a
 * DispatcherTimer with a period of Def.MouseBeaconInterval seconds. MouseBeaconCommand starts the
 * timer when given "on" and stops it for any other value.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using GarnoVel.Defines;
using System;
using System.Windows.Threading;
using static GarnoVel.Utils.WinApi;

namespace GarnoVel.ViewModels
{
    /// <summary>
    /// MouseViewModel
    /// </summary>
    internal class MouseViewModel
    {
        public IRelayCommand<string> MouseBeaconCommand { get; }

        readonly DispatcherTimer _timerMouseBeacon;

        readonly int _offset = 10;
        bool _moveFlag = true;

        public MouseViewModel()
        {
            MouseBeaconCommand = new RelayCommand<string>(MouseBeaconCommand_Function);
            _timerMouseBeacon = new DispatcherTimer();
            _timerMouseBeacon.Interval = TimeSpan.FromSeconds(Def.MouseBeaconInterval);
            _timerMouseBeacon.Tick += (sender, args) => { MouseBeaconFunction(); };
        }

        /// <summary>
        /// The cursor position is read on each tick, so the move is relative to where the cursor
        /// is. From x=500 the first tick goes to 510 and the next back to 500, so it returns to the
        /// start every two ticks if the user has not moved it.
        /// </summary>
        private void MouseBeaconFunction()
        {
            POINT startingMousePositionInUserForm;
            GetCursorPos(out startingMousePositionInUserForm);

            if (_moveFlag)
                SetCursorPos(startingMousePositionInUserForm.X + _offset, startingMousePositionInUserForm.Y);
            else
                SetCursorPos(startingMousePositionInUserForm.X - _offset, startingMousePositionInUserForm.Y);

            _moveFlag = !_moveFlag;
        }

        private void MouseBeaconCommand_Function(string para)
        {
            if (para.ToLower() == "on")
                _timerMouseBeacon.Start();
            else
                _timerMouseBeacon.Stop();
        }
    }
}
