/*
 * Exposes one COM-callable method that opens the correction main window as a modal dialog, waits
 * until it closes and swallows any exception without logging it.
 */
using System;
using System.Runtime.InteropServices;
using FppArchivi.View.FppCorrection;

namespace Interop_CPP_DotNet
{
    [ComVisible(true)]
    public interface IOpenGui
    {
        void OpenCorrectionGui();
    }

    [ComVisible(true)]
    public class OpenGUI : IOpenGui
    {
        public void OpenCorrectionGui()
        {
            try
            {
                FppCorrectionMainWindow corr = new FppCorrectionMainWindow();
                corr.ShowDialog();
            }
            catch (Exception ){ }

        }

    }
}
