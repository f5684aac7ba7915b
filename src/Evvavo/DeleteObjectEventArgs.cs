/*
 * Holds the ObjectController that a delete-object event is about.
 */
namespace Evvavo
{
    public class DeleteObjectEventArgs
    {
        public ObjectController ObjectController;
    }
}
