/*
 * Carries the mouse button, URL and target of a clicked anchor from HtmlLabel.OnMouseDown to its
 * LinkClicked handlers.
 */
using System;

namespace C1.Framework
{
    /// <summary>
    /// Provides data for the link click notification of the HTML label.
    /// </summary>
    internal class LinkClickEventArgs : EventArgs
    {
        private System.Windows.Forms.MouseButtons _mouseButton;
        private string _url;
        private string _target;

        /// <summary>
        /// url and target come from the anchor's pHRef and pTarget and are stored as given.
        /// </summary>
        public LinkClickEventArgs(System.Windows.Forms.MouseButtons mouseButton, string url, string target)
        {
            _mouseButton = mouseButton;
            _url = url;
            _target = target;
        }

        public System.Windows.Forms.MouseButtons GetButton()
        {
            return _mouseButton;
        }

        public string GetUrl()
        {
            return _url;
        }

        public string GetTarget()
        {
            return _target;
        }
    }
}
