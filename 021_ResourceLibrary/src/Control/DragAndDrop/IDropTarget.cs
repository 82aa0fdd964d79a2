/*
 * The contract DropTargetBehaviour calls for drop effects and for the drop itself.
 */
using System.Windows;

namespace ResourceLibrary.Control.DragAndDrop
{
    public interface IDropTarget
    {
        DragDropEffects GetDropEffects(IDataObject dataObject);

        void Drop(object sender, IDataObject dataObject);
    }
}
