using System;
using System.Windows;
using System.Windows.Input;

using GarnoVel.Services;
using GarnoVel.Singletons;

using Microsoft.Win32;

using System.Windows.Forms;

using MenuItem = System.Windows.Forms.MenuItem;
using ContextMenu = System.Windows.Forms.ContextMenu;
using Timer = System.Timers.Timer;
using Icon = System.Drawing.Icon;
using Application = System.Windows.Application;

namespace GarnoVel
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window
    {
        private NotifyIcon _notifyIcon;

        private DateTime _lastClickTime;

        public MainWindow()
        {
            InitializeComponent();

            if(App.Duplicated == true)
            {
                return;
            }

            if(App.Iconable == true)
            {
                CreateNotifyIcon();
            }

            this.DataContext = new MainWindowViewModel(new WindowService());
            Closed += Window_Closed;
        }

        private void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            MainWindowViewModel vm = DataContext as MainWindowViewModel;
            switch (e.Reason)
            {
                case SessionSwitchReason.SessionLock:
                    break;
                case SessionSwitchReason.SessionUnlock:
                    vm.UpdateCurrentState();
                    break;
            }
        }

        private void CreateNotifyIcon()
        {
            _notifyIcon = new NotifyIcon();
            _notifyIcon.Icon = new Icon("pelneDor_512.ico");
            _notifyIcon.Visible = true;
            _notifyIcon.ContextMenu = new ContextMenu(new MenuItem[]
            {
            new MenuItem("Show", (s, e) => ShowWindow()),
            new MenuItem("Exit", (s, e) => ExitApplication())
            });

            _notifyIcon.DoubleClick += (s, e) => ShowWindow();
        }

        private void ShowWindow()
        {
            Show();
            WindowState = WindowState.Normal;
            Activate();
        }

        private void ExitApplication()
        {
            Application.Current.Shutdown();
        }

        protected override void OnStateChanged(EventArgs e)
        {
            if (WindowState == WindowState.Minimized)
            {
                Hide();
            }

            base.OnStateChanged(e);
        }

        private void TitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DateTime now = DateTime.Now;
            TimeSpan timespan = now - _lastClickTime;
            _lastClickTime = now;

            if (timespan.TotalMilliseconds <= SystemInformation.DoubleClickTime)
            {
                MainWindowViewModel vm = DataContext as MainWindowViewModel;

                if (vm != null && vm.TitleBarCommand.CanExecute("MAXIMIZE"))
                {
                    vm.TitleBarCommand.Execute("MAXIMIZE");
                }
            }
            else
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    Window.GetWindow(this)?.DragMove();
                }
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as MainWindowViewModel).LazyInitialize();

            SystemEvents.SessionSwitch += SystemEvents_SessionSwitch;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            if (App.Duplicated == true)
            {
                return;
            }

            SystemEvents.SessionSwitch -= SystemEvents_SessionSwitch;

            if (App.Iconable == true)
            {
                _notifyIcon.Dispose();
            }

            (DataContext as MainWindowViewModel).CloseAllChildWindows();

            int i = 0;
            foreach (Window window in Application.Current.Windows)
            {
                Console.WriteLine($"[{i:00}] {window.Title} / {window.Name} / {window.IsVisible} / {window.WindowState}");
                i++;
            }

            AppConfig.Inst.Info.AppPos.SaveWindowState(this);
            AppConfig.Inst.Save();
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
            switch (WindowState)
            {
                case WindowState.Normal:
                    break;
                case WindowState.Minimized:
                    return;
                case WindowState.Maximized:
                    break;
                default:
                    break;
            }

            Show();
        }
    }
}
