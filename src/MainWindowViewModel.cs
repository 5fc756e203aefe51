using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

using GarnoVel.Bases;
using GarnoVel.Defines;
using GarnoVel.Interfaces;
using GarnoVel.Models;
using GarnoVel.Singletons;
using GarnoVel.ViewModels;
using GarnoVel.Views;

namespace GarnoVel
{
    class MainWindowViewModel : ViewModelBase
    {

        #region 명령 바인딩 프로퍼티들

        public IRelayCommand ShowCommand { get; set; }

        public IRelayCommand<string> TitleBarCommand { get; set; }

        #endregion

        #region 알 수 없는 프로퍼티들

        private string _title;
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        private string _maximizeIconIndex = "1";
        public string MaximizeIconIndex
        {
            get { return _maximizeIconIndex; }
            set { SetProperty(ref _maximizeIconIndex, value); }
        }

        #endregion

        private InfoWindow _infoWindow;

        public InfoWindow InfoWindow
        {
            get { return _infoWindow; }
            set { SetProperty(ref _infoWindow, value); }
        }

        private PositionViewModel _positionVM;

        public PositionViewModel PositionVM
        {
            get { return _positionVM; }
            set { SetProperty(ref _positionVM, value); }
        }

        private NotificationViewModel _notificationVM;

        public NotificationViewModel NotificationVM
        {
            get { return _notificationVM; }
            set { SetProperty(ref _notificationVM, value); }
        }

        private SystemViewModel _systemVM;

        public SystemViewModel SystemVM
        {
            get { return _systemVM; }
            set { SetProperty(ref _systemVM, value); }
        }

        private HotKeyViewModel _hotKeyVM;

        public HotKeyViewModel HotKeyVM
        {
            get { return _hotKeyVM; }
            set { SetProperty(ref _hotKeyVM, value); }
        }

        private MouseViewModel _mouseVM;

        public MouseViewModel MouseVM
        {
            get { return _mouseVM; }
            set { SetProperty(ref _mouseVM, value); }
        }

        private BackupViewModel _backupVM;

        public BackupViewModel BackupVM
        {
            get { return _backupVM; }
            set { SetProperty(ref _backupVM, value); }
        }

        private ConfigViewModel _configVM;

        public ConfigViewModel ConfigVM
        {
            get { return _configVM; }
            set { SetProperty(ref _configVM, value); }
        }

        private bool _isBusy;

        public bool IsBusy
        {
            get { return _isBusy; }
            set { SetProperty(ref _isBusy, value); }
        }

        private List<Window> _childWindow = new List<Window>();

        public MainWindowViewModel(IWindowService windowService)
        {
            if(App.Duplicated)
            {
                StopLoop();
                return;
            }

            Title = Def.Title;

            InfoWindow = new InfoWindow();

            PositionVM = new PositionViewModel();
            NotificationVM = new NotificationViewModel(this);
            SystemVM = new SystemViewModel();
            HotKeyVM = new HotKeyViewModel();
            MouseVM = new MouseViewModel();
            BackupVM = new BackupViewModel(this);
            _windowService = windowService;

            ProcessWindowCommand = new RelayCommand<string>(ProcessWindowCommand_Function);

            SnackbarMessageQueue = new MaterialDesignThemes.Wpf.SnackbarMessageQueue();
            ShowSnackbarMessageCommand = new RelayCommand<string>(ShowSnackbarMessageCommand_Function);

            WeakReferenceMessenger.Default.Register<SnackbarMessage>(this, (r, m) =>
            {
                ShowSnackbarMessage(m);
            });

            WeakReferenceMessenger.Default.Register<SnackbarNotification>(this, (r, n) =>
            {
                ShowSnackbarNotification(n);
            });

            TitleBarCommand = new RelayCommand<string>(TitleBarCommand_Function);
            ShowCommand = new RelayCommand(ShowCommand_Function);
        }

        public void UpdateCurrentState()
        {
            (InfoWindow?.DataContext as InfoWindowViewModel)?.RefreshCurrentState();
        }

        public void LazyInitialize()
        {
            AppConfig.Inst.Load();
        }

        private void ShowCommand_Function()
        {
            Application.Current.MainWindow.Show();
            Application.Current.MainWindow.WindowState = WindowState.Normal;
        }

        private void TitleBarCommand_Function(string para)
        {
            switch (para.ToLower())
            {
                case "minimize":
                    {
                        Application.Current.MainWindow.Show();

                        Application.Current.MainWindow.WindowState = WindowState.Minimized;
                    }
                    break;

                case "maximize":
                    {
                        if (MaximizeIconIndex == "1")
                        {
                            MaximizeIconIndex = "2";
                            Application.Current.MainWindow.Show();
                            Application.Current.MainWindow.WindowState = WindowState.Maximized;
                        }
                        else
                        {
                            MaximizeIconIndex = "1";
                            Application.Current.MainWindow.Show();
                            Application.Current.MainWindow.WindowState = WindowState.Normal;
                        }
                    }
                    break;

                case "close":
                    {
                        if(MessageBox.Show("JALNOVIA Tools 프로그램을\n종료하시겠습니까?", "프로그램 종료", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            StopLoop();
                            Application.Current.Shutdown();
                        }
                    }
                    break;
            }
        }

        public MaterialDesignThemes.Wpf.SnackbarMessageQueue SnackbarMessageQueue
        {
            get { return _snackbarMessageQueue; }
            set { _snackbarMessageQueue = value; OnPropertyChanged(nameof(SnackbarMessageQueue)); }
        }
        private MaterialDesignThemes.Wpf.SnackbarMessageQueue _snackbarMessageQueue;

        private void ShowSnackbarMessage(SnackbarMessage sm)
        {
            ShowSnackbarMessageCommand_Function(sm.Message);
        }

        private void ShowSnackbarNotification(SnackbarNotification sn)
        {
            ShowSnackbarNotificationCommand_Function(sn.Notification, sn.Flag);
        }

        public void AddChildWindow(Window window)
        {
            _childWindow.Add(window);
        }

        public void CloseAllChildWindows()
        {
            foreach(var window in _childWindow)
            {
                window.Close();
            }
            _childWindow.Clear();
        }

        private SnackbarWindow _snackbarWindow;

        public IRelayCommand<string> ShowSnackbarMessageCommand { get; }

        private void ShowSnackbarMessageCommand_Function(string parameter)
        {
            if(_snackbarWindow == null || _snackbarWindow.IsVisible == false)
            {
                _snackbarWindow = new SnackbarWindow();

                AddChildWindow(_snackbarWindow);

                _snackbarWindow.DataContext = this;

                _snackbarWindow.Show();
            }


            if (_snackbarWindow.IsActive == true)
            {
                SnackbarMessageQueue.Clear();
            }

            SnackbarMessageQueue.Enqueue(parameter);
        }

        public IRelayCommand<string> ShowSnackbarNotificationCommand { get; }

        private void ShowSnackbarNotificationCommand_Function(Def.Notification notification, Def.Flag flag)
        {
            if (_snackbarWindow == null || _snackbarWindow.IsVisible == false)
            {
                _snackbarWindow = new SnackbarWindow();

                AddChildWindow(_snackbarWindow);

                _snackbarWindow.DataContext = this;

                _snackbarWindow.Show();
            }


            if (_snackbarWindow.IsActive == true)
            {
                SnackbarMessageQueue.Clear();
            }

            SnackbarMessageQueue.Enqueue($"{notification}: {flag}");

            InfoWindow?.UpdateNotification(notification, flag);
        }

        public IRelayCommand<string> ProcessWindowCommand { get; }

        private readonly IWindowService _windowService;

        private void ProcessWindowCommand_Function(string parameter)
        {
            _windowService.ShowWindow();
        }

        internal void ShowInfoWindow(bool show)
        {
            if (show == true)
            {
                if(InfoWindow == null)
                {
                    InfoWindow = new InfoWindow();
                }

                InfoWindow.Left = AppConfig.Inst.Info.InfoWindowPos.Left;
                InfoWindow.Top = AppConfig.Inst.Info.InfoWindowPos.Top;

                InfoWindow.Show();
            }
            else
            {
                InfoWindow.Close();
                InfoWindow = null;
            }
        }

        public void SetView(int index)
        {
            switch(index)
            {
                case 0:
                    ShowSnackbarMessageCommand_Function("Position");
                    break;
                case 1:
                    ShowSnackbarMessageCommand_Function("Mouse Beacon");
                    break;
                case 2:
                    ShowSnackbarMessageCommand_Function("Backup");
                    break;

                default: return;
            }
        }
    }
}
