/*
 * Holds a snapshot of an element's caption, description, hint, index and visible, enabled and
 * selected flags behind get and set method pairs. Reset clears the texts and the enabled flag, can
 * keep the visibility, and reloads the index and selection from the given element.
 */
using System;

using C1.Framework;

namespace C1.Win.C1InputPanel
{
    internal class ElementState
    {
        /// <summary>
        /// The three texts start as String.Empty, so their getters return an empty string rather
        /// than null until a setter stores something else.
        /// </summary>
        private string _caption = String.Empty;
        private string _description = String.Empty;
        private string _hint = String.Empty;
        /// <summary>
        /// The index and the three flags start at 0 and false until they are set or reloaded by
        /// Reset.
        /// </summary>
        private int _index;

        private bool _visible;

        private bool _enabled;
        private bool _selected;
        //--------------------------------------------------------------------
        internal ElementState()
        {
        }

        //--------------------------------------------------------------------
        internal string GetCaption()
        {
            return _caption;
        }
        internal void SetCaption(string value)
        {
            _caption = value;
        }
        //--------------------------------------------------------------------
        internal string GetDescription()
        {
            return _description;
        }
        internal void SetDescription(string value)
        {
            _description = value;
        }
        //--------------------------------------------------------------------
        internal string GetHint()
        {
            return _hint;
        }
        internal void SetHint(string value)
        {
            _hint = value;
        }
        //--------------------------------------------------------------------
        internal int GetIndex()
        {
            return _index;
        }
        internal void SetIndex(int value)
        {
            _index = value;
        }
        //--------------------------------------------------------------------
        internal bool IsVisible()
        {
            return _visible;
        }
        internal void SetVisible(bool value)
        {
            _visible = value;
        }

        //--------------------------------------------------------------------
        internal bool IsEnabled()
        {
            return _enabled;
        }
        internal void SetEnabled(bool value)
        {
            _enabled = value;
        }
        //--------------------------------------------------------------------
        internal bool IsSelected()
        {
            return _selected;
        }
        internal void SetSelected(bool value)
        {
            _selected = value;
        }

        //--------------------------------------------------------------------
        internal void Reset(w element, bool keepVisible)
        {
            _caption = String.Empty;
            _description = String.Empty;
            _hint = String.Empty;
            // With keepVisible true the current visibility survives the reset; otherwise the
            // element counts as hidden.
            if (!keepVisible) _visible = false;
            _enabled = false;
            // Index and selection are copied from the element through g() and r() instead of being
            // cleared like the other fields, so a reset state still matches the element's position
            // and selection.
            _index = element.g();
            _selected = element.r();
        }
    }
}
