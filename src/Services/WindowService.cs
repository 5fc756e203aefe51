using GarnoVel.Interfaces;
using GarnoVel.ViewModels;
using GarnoVel.Views;

namespace GarnoVel.Services
{
    /// <summary>
    /// WindowService
    /// </summary>
    public class WindowService : IWindowService
    {
        public void ShowWindow()
        {
            ProcessSelectorView view = new ProcessSelectorView();
            view.DataContext = new ProcessSelectorViewModel();
            view.ShowDialog();
        }
    }
}
