/*
 * Contract for showing a notification that carries a link.
 */
namespace LorlaZo.Lib.Services
{
    public interface INotificationsService
    {
        void ShowNotification(string title, string description, string link);
    }
}
