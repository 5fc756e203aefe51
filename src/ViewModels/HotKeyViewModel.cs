/*
 * Declares a plain view model class whose only member is a parameterless constructor.
 */
namespace GarnoVel.ViewModels
{
    /// <summary>
    /// HotKeyViewModel
    /// </summary>
    public class HotKeyViewModel
    {
        public HotKeyViewModel() { }
    }
}
