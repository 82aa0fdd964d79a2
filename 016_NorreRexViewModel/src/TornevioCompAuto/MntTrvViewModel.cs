/*
 * A view model class with no state and no behaviour beyond an empty parameterless constructor.
 */
using NorreRex.BO;
using FppLogManager;
using GalaSoft.MvvmLight.Command;
using System.Windows.Controls;
using System.Windows;
using NorreRex.Model;
using System.Windows.Threading;
using ResourceLibrary;
using System.Windows.Resources;

namespace NorreRex.ViewModel.TornevioCompAuto
{
    public class MntTrvViewModel
    {
        public MntTrvViewModel()
        {

        }
    }
}
