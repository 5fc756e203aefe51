using System.Windows;
using System.Windows.Controls;

using GarnoVel.ViewModels;

namespace GarnoVel.Views
{
    /// <summary>
    /// BackupView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class BackupView : UserControl
    {
        public BackupView()
        {
            InitializeComponent();
        }

        private void Label_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] filePaths = (string[])e.Data.GetData(DataFormats.FileDrop);

                if(this.DataContext is BackupViewModel vm)
                {
                    vm.HandleFileDrop(filePaths);
                }
            }
        }
    }
}
