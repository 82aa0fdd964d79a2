using System.Collections.ObjectModel;

namespace FppArchivi.Model.FppCorrection
{
    public class SerieProfiloVM
    {
        #region Private Feilds
        /// <summary>
        /// Lista delle correzioni dettagliate, suddivise per Categoria e Valore correzione.
        /// </summary>
        private ObservableCollection<DescrizioneValoreVM> _listDescrizioneValore = new ObservableCollection<DescrizioneValoreVM>();
        #endregion

        #region Properties   
        /// <summary>
        /// Ottiene o imposta l'identificativo della Serie del Profilo.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Ottiene o imposta la Serie del Profilo.
        /// </summary>
        public string Serie { get; set; } = string.Empty;

        /// <summary>
        /// Ottiene o imposta la lista delle correzioni dettagliate, suddivise per Categoria e Valore correzione.
        /// </summary>
        public ObservableCollection<DescrizioneValoreVM> ListDescrizioneValore
        {
            get
            {
                return this._listDescrizioneValore;
            }
            set
            {
                this._listDescrizioneValore = value;
            }
        }

        /// <summary>
        /// Clears the existing collection. The collection still raises its own change event; only
        /// this class raises no property notification.
        /// </summary>
        public void ClearListWithoutNotification()
        {
            this._listDescrizioneValore.Clear();
        }
        #endregion
    }
}
