/*
 * Declares an empty view model class that holds no state or behaviour.
 */
namespace ASignClientAvalonia.ViewModels
{
    public class MainViewModel
    {
    }
}
