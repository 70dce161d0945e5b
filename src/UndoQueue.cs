/*
 * Declares an empty public class with a do-nothing constructor.
 */
namespace AutoCamLink
{
    public class UndoQueue
    {
        public UndoQueue()
        {
        }
    }
}
