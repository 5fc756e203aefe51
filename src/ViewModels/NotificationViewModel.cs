/*
 * Holds four on/off settings: three lock-key notifications and whether the info window is shown.
 * They are saved as a JSON array at Def.Config.Notification and read back by position. A keyboard
 * hook's KeyPressed event turns the virtual-key code into a WPF Key. For an enabled lock key, a
 * SnackbarNotification with an ON/OFF state is sent through WeakReferenceMessenger.Default. Every
 * setter saves the whole file, and InfoWindowShow also tells the main view model to show or hide
 * the info window.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using GarnoVel.Defines;
using GarnoVel.Models;
using GarnoVel.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Windows.Input;

namespace GarnoVel.ViewModels
{
    /// <summary>
    /// NotificationViewModel
    /// </summary>
    internal class NotificationViewModel : ObservableObject
    {
        private bool _capsLock;
        public bool CapsLock
        {
            get => _capsLock;
            set
            {
                // The file is rewritten even when the value has not changed, because the result of
                // SetProperty is ignored. Load and MakeDefaultData therefore cause one write for
                // each property they set.
                SetProperty(ref _capsLock, value, "CapsLock");
                
                Save(Def.Config.Notification);
            }
        }

        private bool _numLock;
        public bool NumLock
        {
            get => _numLock;
            set
            {
                SetProperty(ref _numLock, value, "NumLock");
               
                Save(Def.Config.Notification);
            }
        }

        private bool _scrollLock;
        public bool ScrollLock
        {
            get => _scrollLock;
            set
            {
                SetProperty(ref _scrollLock, value, "ScrollLock");

                Save(Def.Config.Notification);
            }
        }

        private bool _infoWindowShow;
        public bool InfoWindowShow
        {
            get => _infoWindowShow;
            set
            {
                SetProperty(ref _infoWindowShow, value, "InfoWindowShow");

                Save(Def.Config.Notification);
                // _mvm must be assigned before Load runs, because Load sets this property and
                // reaches this call.
                _mvm.ShowInfoWindow(value);
            }
        }

        readonly KeyboardHook _keyboardHook;
        MainWindowViewModel _mvm;

        public NotificationViewModel(MainWindowViewModel mvm)
        {
            _mvm = mvm;

            _keyboardHook = new KeyboardHook();
            _keyboardHook.SetHook();
            _keyboardHook.KeyPressed += OnKeyPressed;

            Load(Def.Config.Notification);
        }

        /// <summary>
        /// Codes that map to any key other than the three lock keys are ignored.
        /// </summary>
        private void OnKeyPressed(object sender, int vkCode)
        {
            Key key = KeyInterop.KeyFromVirtualKey(vkCode);
            switch (key)
            {
                case Key.CapsLock: CapsLock_Function(); break;
                case Key.NumLock: NumLock_Function(); break;
                case Key.Scroll: ScrollLock_Function(); break;
                default: break;
            }
        }

        /// <summary>
        /// Sends nothing when the CapsLock setting is off. The state sent is the opposite of the
        /// toggle read here: a toggled key reports OFF and an untoggled key reports ON. The Num
        /// Lock and Scroll Lock handlers follow the same pattern.
        /// </summary>
        private void CapsLock_Function()
        {
            if (!CapsLock)
                return;

            Def.Flag state;
            if (Keyboard.IsKeyToggled(Key.CapsLock))
                state = Def.Flag.OFF;
            else
                state = Def.Flag.ON;
            WeakReferenceMessenger.Default.Send(new SnackbarNotification(Def.Notification.CapsLock, state));
        }

        private void NumLock_Function()
        {
            if (!NumLock)
                return;

            Def.Flag state;
            if (Keyboard.IsKeyToggled(Key.NumLock))
                state = Def.Flag.OFF;
            else
                state = Def.Flag.ON;
            WeakReferenceMessenger.Default.Send(new SnackbarNotification(Def.Notification.NumLock, state));
        }

        private void ScrollLock_Function()
        {
            if (!ScrollLock)
                return;

            Def.Flag state;
            if (Keyboard.IsKeyToggled(Key.Scroll))
                state = Def.Flag.OFF;
            else
                state = Def.Flag.ON;
            WeakReferenceMessenger.Default.Send(new SnackbarNotification(Def.Notification.ScrollLock, state));

        }

        /// <summary>
        /// Writes the four settings in a fixed order: CapsLock, NumLock, ScrollLock, InfoWindow.
        /// Load reads them by position, not by name, so this order must match Load. A failure is
        /// only written to the console and returned as false.
        /// </summary>
        private bool Save(string filePath)
        {
            try
            {
                JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true };

                List<NoticeInfo> infoList = new List<NoticeInfo>()
                {
                    new NoticeInfo(Def.Notification.CapsLock.ToString(), CapsLock),
                    new NoticeInfo(Def.Notification.NumLock.ToString(), NumLock),
                    new NoticeInfo(Def.Notification.ScrollLock.ToString(), ScrollLock),
                    new NoticeInfo(Def.Notification.InfoWindow.ToString(), InfoWindowShow),
                };

                string json = JsonSerializer.Serialize(infoList.ToArray(), options);
                infoList.Clear();

                File.WriteAllText(filePath, json);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// A missing file is first created from the defaults and then read like any other. The
        /// array needs at least four entries. A shorter or null result throws, the error is logged,
        /// and the properties already set keep their new values.
        /// </summary>
        private bool Load(string filePath)
        {
            try
            {
                if (File.Exists(filePath) == false)
                {
                    // The setters in MakeDefaultData already save one at a time, with partly
                    // filled defaults; this Save writes the full content once more.
                    MakeDefaultData();
                    Save(filePath);
                }

                string json = File.ReadAllText(filePath);
                NoticeInfo[] infoList = JsonSerializer.Deserialize<NoticeInfo[]>(json);

                int index = 0;
                CapsLock = infoList[index++].Use;
                NumLock = infoList[index++].Use;
                ScrollLock = infoList[index++].Use;
                InfoWindowShow = infoList[index++].Use;
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Turns every setting on. Each assignment saves, and the last one also shows the info
        /// window.
        /// </summary>
        private void MakeDefaultData()
        {
            CapsLock = true;
            NumLock = true;
            ScrollLock = true;
            InfoWindowShow = true;
        }
    }
}
