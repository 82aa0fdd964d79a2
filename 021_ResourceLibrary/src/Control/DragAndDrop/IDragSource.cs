/*
 * Lets a drag source report its allowed effects and drag payload.
 */
using System;
using System.Windows;

namespace ResourceLibrary.Control.DragAndDrop
{
    public interface IDragSource
    {
        DragDropEffects GetDragEffects(Object dataContext);

        object GetData(Object dataContext);
    }
}
