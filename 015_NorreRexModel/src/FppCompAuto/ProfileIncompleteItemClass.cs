/*
 * Holds three strings about a profile: its code, its serie and the missing point.
 * SetProfileIncomplete fills all three in one call. Only profileCode raises PropertyChanged. The
 * other two setters store silently, so a view bound to them sees new values only when it reads the
 * item again.
 */
using GalaSoft.MvvmLight;

namespace NorreRex.Model.FppCompAuto
{
    public class ProfileIncompleteItemClass : ObservableObject 
    {
        private string _profileCode;

        public string profileCode
        {
            get
            {
                return _profileCode;
            }
            set
            {
                _profileCode = value;
                RaisePropertyChanged("profileCode");
            }
        }

        private string _profileSerie;

        public string profileSerie
        {
            get
            {
                return _profileSerie;
            }
            set
            {
                // No change notification here, unlike profileCode.
                _profileSerie = value;
            }
        }

        private string _profilePointMissing;

        public string profilePointMissing
        {
            get
            {
                return _profilePointMissing;
            }
            set
            {
                _profilePointMissing = value;
            }
        }
        /// <summary>
        /// The assignments run in the order code, serie, point. The only notification comes from
        /// the first one, so a handler on profileCode still reads the old serie and point values.
        /// </summary>
        public void SetProfileIncomplete(string code, string serie, string profilePointMissing)
        {
            this.profileCode = code;
            this.profileSerie = serie;
            this.profilePointMissing = profilePointMissing;
        }
    }
}
