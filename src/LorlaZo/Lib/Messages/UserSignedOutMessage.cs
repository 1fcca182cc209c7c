/*
 * Message class with no data; BrowserViewModel reloads its base URL on receiving it.
 */
namespace LorlaZo.Lib.Messages
{
    public class UserSignedOutMessage
    {
    }
}
