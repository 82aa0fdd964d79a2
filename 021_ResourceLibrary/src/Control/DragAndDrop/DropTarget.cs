/*
 * Accepts dragged data only when it carries a T: the data object is unwrapped to T and handed to
 * the effect and drop functions supplied at construction.
 */
using System;
using System.Windows;

namespace ResourceLibrary.Control.DragAndDrop
{
    /// <summary>
    /// IDropTarget accepting data of type T: the effect and the drop go to the functions given.
    /// </summary>
    public class DropTarget<T> : IDropTarget
    {
        private readonly Func<T, DragDropEffects> _getDropEffects;
        private readonly Action<object, T> _drop;

        public DropTarget(Func<T, DragDropEffects> getDropEffects, Action<object, T> drop)
        {
            _getDropEffects = getDropEffects;
            _drop = drop;
        }

        public DragDropEffects GetDropEffects(IDataObject dataObject)
        {
            // Null data, or data without a T format, yields None without calling the effect
            // function.
            if (dataObject == null || !dataObject.GetDataPresent(typeof(T)))
                return DragDropEffects.None;
            return _getDropEffects((T)dataObject.GetData(typeof(T)));
        }

        public void Drop(object sender, IDataObject dataObject)
        {
            // The sender passes through unchanged, so one drop action can serve several controls.
            _drop(sender, (T)dataObject.GetData(typeof(T)));
        }
    }
}
