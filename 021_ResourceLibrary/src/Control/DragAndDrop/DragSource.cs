using System;
using System.Windows;

namespace ResourceLibrary.Control.DragAndDrop
{
    /// <summary>
    /// IDragSource over a data context of type T: both questions go to the functions given.
    /// </summary>
    public class DragSource<T> : IDragSource
    {
        private readonly Func<T, DragDropEffects> _getDragEffects;
        private readonly Func<T, object> _getData;

        public DragSource(Func<T, DragDropEffects> getDragEffects, Func<T, object> getData)
        {
            _getDragEffects = getDragEffects;
            _getData = getData;
        }

        public DragDropEffects GetDragEffects(object dataContext)
        {
            if (!(dataContext is T))
                return DragDropEffects.None;
            return _getDragEffects((T)dataContext);
        }

        public object GetData(object dataContext)
        {
            return _getData((T)dataContext);
        }
    }
}
