/*
 * Window code-behind that closes the window when its ProcessSelectorViewModel raises RequestClose,
 * and that exposes Close through IClosable.
 */
using GarnoVel.Interfaces;
using GarnoVel.ViewModels;
using System.Windows;

namespace GarnoVel.Views
{
    /// <summary>
    /// ProcessSelectorView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ProcessSelectorView : Window, IClosable
    {
        public ProcessSelectorView()
        {
            InitializeComponent();

            // DataContext is checked on Loaded, not in the constructor. A view model set later, or
            // one of another type, gets no close subscription.
            Loaded += (s, e) =>
            {
                if (DataContext is ProcessSelectorViewModel vm)
                {
                    vm.RequestClose += (sender, args) => Close();
                }
            };
        }

        void IClosable.Close() 
        {
            Close();
        }
    }
}
