/*
 * Declares an observable view model that holds no properties, commands or state.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace GarnoVel.ViewModels
{
    /// <summary>
    /// ConfigViewModel
    /// </summary>
    internal class ConfigViewModel : ObservableObject
    {
        public ConfigViewModel() { }
    }
}
