/*
 * A named item with a selection flag, for list binding. Only SI_selected raises PropertyChanged,
 * and it does so on every set; SI_itemName is stored without notification.
 */
using GalaSoft.MvvmLight;

namespace NorreRex.Model.FppCompAuto
{
    public class SelectableItemClass : ObservableObject
    {
        private bool _selected;
        public bool SI_selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                RaisePropertyChanged("SI_selected");
            }
        }

        private string _itemName;
        public string SI_itemName
        {
            get
            {
                return _itemName;
            }
            set
            {
                _itemName = value;
            }
        }

        /// <summary>
        /// Going through the setters raises PropertyChanged for SI_selected during construction,
        /// before any handler can be attached.
        /// </summary>
        public SelectableItemClass(bool selected, string name)
        {
            SI_selected = selected;
            SI_itemName = name;
        }
    }
}
