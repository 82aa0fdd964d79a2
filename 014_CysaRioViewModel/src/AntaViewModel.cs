/*
 * Wraps one Anta model object for binding. The two flag properties write straight through to the
 * model and raise a change notification, while the number, the Binario and the model itself are
 * exposed read-only. ToString renders a two-line debug summary of those values.
 */
using System;
using System.Security.Cryptography;
using System.Windows;
using CysaRio.Model;
using CysaRio.BO;
using BrareRel;
using System.Windows.Forms;
using Geometry.UI.gmUI;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;


namespace CysaRio.ViewModel
{
    public class AntaViewModel : ObservableObject
    {
        private Anta _anta;
        public AntaViewModel(Anta anta)
        {
            _anta = anta;
        }

        public Boolean IsPrincipal
        {
            get
            {
                return _anta.IsPrincipal;
            }
            set
            {
                _anta.IsPrincipal = value;
                // Notifies on every assignment, even when the value is unchanged; IsSelected below
                // does the same.
                RaisePropertyChanged("IsPrincipal");
            }
        }

        public Boolean IsSelected
        {
            get
            {
                return _anta.IsSelected;
            }
            set
            {
                _anta.IsSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        public Anta CurrentAnta
        {
            get
            {
                return _anta;
            }
        }

        public int NumeroAnta
        {
            get
            {
                return _anta.NumeroAnta;
            }
        }

        public Binario Binario
        {
            get
            {
                return _anta.Binario;
            }
        }

        public override string ToString()
        {
            // For a selected, non-principal anta numbered 2 on Binario 5 this gives "Sel: True
            // Bin: 5 " followed by "Princ: False Ant: 2" on a new line.
            return "Sel: " + IsSelected.ToString() + " Bin: " + Binario.NumeroBinario + " \nPrinc: " + IsPrincipal.ToString() + " Ant: " + NumeroAnta;
        }
    }
}
