using System.Windows;
using System.Windows.Input;

using GarnoVel.Defines;
using GarnoVel.Singletons;
using GarnoVel.ViewModels;

namespace GarnoVel.Views
{
    /// <summary>
    /// InfoWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class InfoWindow : Window
    {
        private InfoWindowViewModel _vm;

        public InfoWindow()
        {
            InitializeComponent();

            _vm = new InfoWindowViewModel();

            this.DataContext = _vm;
        }

        public void UpdateNotification(Def.Notification notification, Def.Flag flag)
        {
            switch (notification)
            {
                case Def.Notification.CapsLock: _vm.CapsLock = flag.ToString(); break;
                case Def.Notification.NumLock: _vm.NumLock = flag.ToString(); break;
                case Def.Notification.ScrollLock: _vm.ScrollLock = flag.ToString(); break;

                default: return;
            }
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            AppConfig.Inst.Info.InfoWindowPos.Left = Left;
            AppConfig.Inst.Info.InfoWindowPos.Top = Top;

            AppConfig.Inst.Save();
        }
    }
}
