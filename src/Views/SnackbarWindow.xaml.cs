/*
 * Puts the window in the bottom-right corner of the desktop work area, 16 units in from the right
 * and bottom edges, once it has loaded.
 */
using MaterialDesignThemes.Wpf;
using System.Windows;

namespace GarnoVel.Views
{
    /// <summary>
    /// SnackbarWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SnackbarWindow : Window
    {
        public SnackbarWindow()
        {
            InitializeComponent();
            Loaded += SnackbarWindow_Loaded;
        }

        private void SnackbarWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // WorkArea leaves out the taskbar, so the window sits just above or beside it and uses
            // its set Width and Height for the offsets.
            var workingArea = SystemParameters.WorkArea;
            Left = workingArea.Right - Width - 16;
            Top = workingArea.Bottom - Height - 16;
        }
    }
}
