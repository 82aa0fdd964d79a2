/*
 * Attached behaviour for list boxes: setting SelectionChangedLock to true hooks a SelectionChanged
 * handler, and setting it to false unhooks it. The handler puts back a deselected MatricoleModel
 * that is still being edited. Then, on a later dispatcher pass, it scrolls the current selection
 * into view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


using JaldaZa.Model;



namespace JaldaZa.View.Behaviours
{
    public static class ListBoxBehaviours
    {
        public static DependencyProperty SelectionChangedLockProperty =
            DependencyProperty.RegisterAttached(
                "SelectionChangedLock",
                typeof(bool),
                typeof(ListBoxBehaviours),
                new UIPropertyMetadata(false, OnSelectionChangedLockChanged));

        public static bool GetSelectionChangedLock(ListBox listBox)
        {
            return (bool)listBox.GetValue(SelectionChangedLockProperty);
        }

        public static void SetSelectionChangedLock(ListBox listBox, bool value)
        {
            listBox.SetValue(SelectionChangedLockProperty, value);
        }

        /// <summary>
        /// The callback runs only when the value actually changes, so setting true twice does not
        /// add the handler twice; targets that are not selectors and values that are not bool are
        /// ignored.
        /// </summary>
        private static void OnSelectionChangedLockChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = d as Selector;
            if (selector == null)
            {
                return;
            }
            if (e.NewValue is bool == false)
            {
                return;
            }
            if ((bool)e.NewValue)
            {
                selector.AddHandler(Selector.SelectionChangedEvent, new RoutedEventHandler(ListBoxSelectionChangedHandler));
            }
            else
            {
                // A new delegate to the same static method compares equal to the earlier one, so
                // RemoveHandler removes the handler that was added when the value became true.
                selector.RemoveHandler(Selector.SelectionChangedEvent, new RoutedEventHandler(ListBoxSelectionChangedHandler));
            }
        }

        private static void ListBoxSelectionChangedHandler(object sender, RoutedEventArgs e)
        {
            if (sender is ListBox == false)
            {
                return;
            }
            ListBox listbox = sender as ListBox;
            var args = e as SelectionChangedEventArgs;
            if (args.RemovedItems.Count > 0)              // evita che la matricola selezionata cambi se in editing.  Questo accade sulla listView (listItemMatr) quando selezionando una matric in editing
            {
                // Items in the list must be MatricoleModel; the cast of the removed item throws
                // for any other type.
                if (((MatricoleModel)args.RemovedItems[0]).IsEditing)
                {
                    // Reassigning SelectedItem raises SelectionChanged again with the newly chosen
                    // item as the removed one; that nested call keeps the restored selection
                    // unless that item is also editing.
                    listbox.SelectedItem = args.RemovedItems[0];
                }

            }


            if (listbox.SelectedItem != null)
            {
                // Scrolling is queued on the dispatcher so it runs after the selection change has
                // finished, and UpdateLayout brings the layout up to date before scrolling. The
                // null check is repeated because the selection may be cleared before the queued
                // action runs.
                listbox.Dispatcher.BeginInvoke((Action) (() =>
                {
                    listbox.UpdateLayout();
                    if (listbox.SelectedItem != null)
                    {
                        listbox.ScrollIntoView(listbox.SelectedItem);
                    }
                }));
            }

        }

    }
}
