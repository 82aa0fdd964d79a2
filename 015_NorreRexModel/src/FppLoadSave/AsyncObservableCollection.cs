#region Using directives

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;

#endregion

namespace NorreRex.Model.FppLoadSave
{
    /// <summary>
    /// An ObservableCollection that supports firing of CollectionChanged event on a non-UI thread.
    /// Normally when CollectionChanged event is fired on a non-UI thread you will get an exception.
    /// This collection will automatically detect the thread its been created on and marshall any
    /// events to that thread. So the threading complexity is hidden.
    /// </summary>
    public class AsyncObservableCollection<T> : ObservableCollection<T>
    {
        // this context is used to notify changes to subscribers on the same thread
        private SynchronizationContext _synchronizationContext = SynchronizationContext.Current;

        public AsyncObservableCollection()
        {
        }

        /// <summary>
        /// Items copied in by the base constructor raise no CollectionChanged event.
        /// </summary>
        public AsyncObservableCollection(IEnumerable<T> list)
            : base(list)
        {
        }

        /// <summary>
        /// If the collection was built on a thread with no synchronization context,
        /// _synchronizationContext is null and a change raised from another thread has no context
        /// to Send to, so it is raised on the calling thread.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Send blocks the calling thread until subscribers finish, so a change from a worker
            // is seen by handlers before the worker continues.
            if (_synchronizationContext == null || SynchronizationContext.Current == _synchronizationContext)
            {
                // Execute the CollectionChanged event on the current thread
                RaiseCollectionChanged(e);
            }
            else
            {
                // Send the CollectionChanged event synchronously on the synchronization context.
                _synchronizationContext.Send(RaiseCollectionChanged, e);
            }
        }

        // Invokes the CollectionChanged event directly.
        private void RaiseCollectionChanged(object param)
        {
            base.OnCollectionChanged((NotifyCollectionChangedEventArgs)param);
        }

        /// <summary>
        /// Count and indexer notifications are routed the same way as collection changes, so
        /// bindings see both on the creator thread.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (_synchronizationContext == null || SynchronizationContext.Current == _synchronizationContext)
            {
                // Execute the PropertyChanged event on the current thread
                RaisePropertyChanged(e);
            }
            else
            {
                // Send the PropertyChanged event synchronously on the creator thread
                _synchronizationContext.Send(RaisePropertyChanged, e);
            }
        }

        private void RaisePropertyChanged(object param)
        {
            base.OnPropertyChanged((PropertyChangedEventArgs)param);
        }
    }
}
