/*
 * Pairs a gDocument with a text description as one bindable item. Both setters store the value and
 * then raise PropertyChanged under the property's own name on every set, even when the new value
 * equals the old one.
 */
using GalaSoft.MvvmLight;
using Geometry.gmDocument;

namespace NorreRex.Model.FppCompAuto
{
    public class PreviewItemClass : ObservableObject
    {
        private gDocument _gDocumentElementMntTrv;

        public gDocument gDocumentElementMntTrv
        {
            get
            {
                return _gDocumentElementMntTrv;
            }
            set
            {
                _gDocumentElementMntTrv = value;
                // The string must match the property name exactly, or bound views will not
                // refresh.
                RaisePropertyChanged("gDocumentElementMntTrv");
            }
        }

        private string _descr;
        public string descr
        {
            get
            {
                return _descr;
            }
            set
            {
                _descr=value;
                RaisePropertyChanged("descr");
            }
        }
    }
}
