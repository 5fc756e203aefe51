/*
 * Shows the Caps Lock, Num Lock and Scroll Lock states and a positioning flag as ON/OFF strings,
 * each with a matching brush, for a small status window. The lock properties' setters choose their
 * own brush, so writing the text is enough to change the color. The positioning brush is set next
 * to its text in the timer handler. A DispatcherTimer runs on the UI thread every 750 ms, reading
 * the keyboard toggle states and App.IsPositioning again. The constructor also creates and
 * installs a KeyboardHook.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using GarnoVel.Defines;
using GarnoVel.Utils;
using System;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace GarnoVel.ViewModels
{
    /// <summary>
    /// InfoWindowViewModel
    /// </summary>
    public class InfoWindowViewModel : ObservableObject
    {
        private string _capsLock;
        public string CapsLock
        {
            get => _capsLock;
            set
            {
                // The brush is lime green when the text equals the name of Def.Flag.ON, and light
                // gray for any other value, including null. A new brush is made on every set, so
                // the brush property raises a change each time.
                SetProperty(ref _capsLock, value, "CapsLock");

                if (value == Def.Flag.ON.ToString())
                    CapsLockBrush = new SolidColorBrush(Colors.LimeGreen);
                else
                    CapsLockBrush = new SolidColorBrush(Colors.LightGray);
            }
        }

        private string _numLock;
        public string NumLock
        {
            get => _numLock;
            set
            {
                SetProperty(ref _numLock, value, "NumLock");

                if (value == Def.Flag.ON.ToString())
                    NumLockBrush = new SolidColorBrush(Colors.LimeGreen);
                else
                    NumLockBrush = new SolidColorBrush(Colors.LightGray);
            }
        }

        private string _scrollLock;
        public string ScrollLock
        {
            get => _scrollLock;
            set
            {
                SetProperty(ref _scrollLock, value, "ScrollLock");

                if (value == Def.Flag.ON.ToString())
                    ScrollLockBrush = new SolidColorBrush(Colors.LimeGreen);
                else
                    ScrollLockBrush = new SolidColorBrush(Colors.LightGray);
            }
        }

        private string _positioning;
        public string Positioning
        {
            get => _positioning;
            set => SetProperty(ref _positioning, value, "Positioning");
        }

        private SolidColorBrush _capsLockBrush;
        public SolidColorBrush CapsLockBrush
        {
            get => _capsLockBrush;
            set => SetProperty(ref _capsLockBrush, value, "CapsLockBrush");
        }

        private SolidColorBrush _numLockBrush;
        public SolidColorBrush NumLockBrush
        {
            get => _numLockBrush;
            set => SetProperty(ref _numLockBrush, value, "NumLockBrush");
        }

        private SolidColorBrush _scrollLockBrush;
        public SolidColorBrush ScrollLockBrush
        {
            get => _scrollLockBrush;
            set => SetProperty(ref _scrollLockBrush, value, "ScrollLockBrush");
        }

        private SolidColorBrush _positioningBrush;
        public SolidColorBrush PositioningBrush
        {
            get => _positioningBrush;
            set => SetProperty(ref _positioningBrush, value, "PositioningBrush");
        }

        readonly KeyboardHook _keyboardHook;
        DispatcherTimer _updateTimer = new DispatcherTimer();
        /// <summary>
        /// RefreshCurrentState runs once before the timer starts, so the indicators are right
        /// before the first 750 ms tick.
        /// </summary>
        public InfoWindowViewModel()
        {
            _keyboardHook = new KeyboardHook();
            _keyboardHook.SetHook();
            RefreshCurrentState();

            _updateTimer.Interval = TimeSpan.FromMilliseconds(750);
            _updateTimer.Tick += UpdateTimer_Tick;
            _updateTimer.Start();
        }

        /// <summary>
        /// Each tick checks the lock keys again and copies App.IsPositioning into the positioning
        /// text and brush, replacing the brush every time.
        /// </summary>
        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            RefreshCurrentState();
            if (App.IsPositioning)
            {
                Positioning = Def.Flag.ON.ToString();
                PositioningBrush = new SolidColorBrush(Colors.LimeGreen);
            }
            else
            {
                Positioning = Def.Flag.OFF.ToString();
                PositioningBrush = new SolidColorBrush(Colors.LightGray);
            }
        }

        /// <summary>
        /// Each lock is set to OFF first and then to ON if it is toggled. For a key that is on, the
        /// value passes through OFF on every refresh, which raises two changes and replaces the
        /// brush twice.
        /// </summary>
        public void RefreshCurrentState()
        {
            CapsLock = Def.Flag.OFF.ToString();
            if (Keyboard.IsKeyToggled(Key.CapsLock))
                CapsLock = Def.Flag.ON.ToString();

            NumLock = Def.Flag.OFF.ToString();
            if (Keyboard.IsKeyToggled(Key.NumLock))
                NumLock = Def.Flag.ON.ToString();

            ScrollLock = Def.Flag.OFF.ToString();
            if (Keyboard.IsKeyToggled(Key.Scroll))
                ScrollLock = Def.Flag.ON.ToString();
        }
    }
}
