/*
 * Message class with no data; only its type carries meaning.
 */
namespace LorlaZo.Lib.Messages
{
    public class CopySelectionMessage
    {
    }
}
