/*
 * Declares an empty view model that has only a parameterless constructor.
 */
namespace DeviceControlCenter.ViewModel
{
    public class MainViewModel
    {
        public MainViewModel()
        {

        }
    }
}
