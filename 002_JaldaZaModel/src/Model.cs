/*
 * Holds bindable data for a WPF view: people with a name and an id, numbered entries with an
 * editing flag, tests carrying a list of sub-values, and items (VociModel) that gather tests,
 * numbered entries, an image and an error brush. Most string and int setters raise PropertyChanged
 * only when the new value differs, brush setters raise it on every assignment, and collection or
 * image setters replace the instance without any notification. WorkingPeople compares by id so
 * separately loaded instances still match. ProveModel's copy constructor builds an independent
 * copy and sets an error brush from whether the source has a Valore.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using System.ComponentModel;
namespace JaldaZa.Model
{
    /// <summary>
    /// Person entry with a name and an id; its setters raise no change notification, so a bound
    /// view does not refresh if either value is changed after binding.
    /// </summary>
    public class WorkingPeople : INotifyPropertyChanged
    {
        #region Variabili
        /// <summary>
        /// Public field, so code can write it directly and skip the RagSoc property; since that
        /// property also raises nothing, both paths behave alike.
        /// </summary>
        public string _RagSoc;

        public string _idPers;
        #endregion

        #region Proprietà

        public String RagSoc
        {
            get { return _RagSoc; }
            set
            {
                 _RagSoc = value;
            }
        }

        public String IdPers
        {
            get { return _idPers; }
            set
            {
                 _idPers = value;
            }
        }
        #endregion

        /// <summary>
        /// The same person when the ids match, so that the person stored on the job (read on its
        /// own) is found among the people of the list a ComboBox shows.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as cast gives null for a null argument or an object of another type, and both
            // cases then return false.
            WorkingPeople other = obj as WorkingPeople;
            // Ids are compared by string value, so two instances that both have a null IdPers
            // count as equal.
            return other != null && other.IdPers == IdPers;
        }

        public override int GetHashCode()
        {
            // Null ids hash like the empty string, which keeps this hash consistent with Equals:
            // equal ids always give equal hashes, and two null ids hash alike.
            return (IdPers ?? "").GetHashCode();
        }

        #region EventiActions

        void RaisePropertyChanged(string prop)
        {
            // The null check means the event is raised only when at least one handler is attached,
            // avoiding a NullReferenceException on an unsubscribed instance.
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(prop)); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
    /// <summary>
    /// Classe Matricole
    /// </summary>
    public class MatricoleModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Valore matricola
        /// </summary>  
        private string _valore;
        public string Valore
        {
            get { return _valore; }
            set
            {
                // String == compares content, so assigning an equal string raises nothing and
                // bound views are not refreshed needlessly.
                if (_valore != value)
                {
                    _valore = value;
                    RaisePropertyChanged("Valore");
                }
            }
        }

        /// <summary>
        /// Indica se e' in stato di editing  
        /// </summary>
        private bool _isEditing;
        public bool IsEditing
        {
            get { return _isEditing; }
            set
            {
                // Setting the same flag twice raises the event only once, so a handler sees each
                // real change just one time.
                if (_isEditing != value)
                {
                    _isEditing = value;
                    RaisePropertyChanged("IsEditing");
                }
            }
        }

        /// <summary>
        /// id        
        /// </summary>
        private string _id;
        public string Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    RaisePropertyChanged("Id");
                }
            }
        }


        #region INotifyer
        private void RaisePropertyChanged(string prop)
        {
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(prop)); }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

    }

    /// <summary>
    /// Holds three strings, ID, ProvaITT and Valore, and notifies each one only when it changes;
    /// ProveModel keeps a list of these and copies them one by one.
    /// </summary>
    public class ProveValoreModel : INotifyPropertyChanged
    {
        #region Variabili

        string id;

        string _ProvaITT;

        string _Valore;



        #endregion


        #region Proprietà

        public String ID
        {
            get { return id; }
            set
            {
                // The same change-only rule as in the other models: reassigning an equal id raises
                // no event.
                if (id != value)
                {
                    id = value;
                    RaisePropertyChanged("ID");
                }
            }
        }

        public String ProvaITT
        {
            get { return _ProvaITT; }
            set
            {
                if (_ProvaITT != value)
                {
                    _ProvaITT = value;
                    RaisePropertyChanged("ProvaITT");
                }
            }
        }

        public String Valore
        {
            get { return _Valore; }
            set
            {
                if (_Valore != value)
                {
                    _Valore = value;
                    RaisePropertyChanged("Valore");
                }
            }
        }



        #endregion


        #region EventiActions

        void RaisePropertyChanged(string prop)
        {
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(prop)); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }


    /// <summary>
    /// classe modello Prova
    /// </summary>
    public class ProveModel : INotifyPropertyChanged
    {
        private string id;
        /// <summary>
        /// ID della prova
        /// </summary>        
        public string ID
        {
            get { return id; }
            set
            {
                if (id != value)
                {
                    id = value;
                    RaisePropertyChanged("ID");

                }
            }
        }
        private string codice;
        /// <summary>
        /// Codice della prova
        /// </summary>
        public string Codice
        {
            get { return codice; }
            set
            {
                if (codice != value)
                {

                    codice = value;
                    RaisePropertyChanged("Codice");
                }
            }
        }

        /// <summary>
        /// Nome della prova
        /// </summary>
        private string _Nome;
        public string Nome
        {
            get { return _Nome; }
            set
            {
                if (_Nome != value)
                {
                    _Nome = value;
                    RaisePropertyChanged("Nome");
                }
            }
        }


        /// <summary>
        /// Valore associato alla prova
        /// </summary>
        private string _Valore;
        public string Valore
        {
            get { return _Valore; }
            set
            {
                if (_Valore != value)
                {
                    _Valore = value;
                    RaisePropertyChanged("Valore");
                }
            }
        }

        /// <summary>
        /// ID stato commissione
        /// </summary>
        private string _stato_comm_str_ID;
        public string stato_comm_str_ID
        {
            get { return _stato_comm_str_ID; }
            set
            {
                if (_stato_comm_str_ID != value)
                {
                    _stato_comm_str_ID = value;
                    RaisePropertyChanged("stato_comm_str_ID");
                }
            }
        }

        /// <summary>
        /// An int defaults to 0, so a new ProveModel has 0 here until it is set or copied.
        /// </summary>
        private int _viene_da_ce;
        public int Viene_da_ce
        {
            get { return _viene_da_ce; }
            set
            {
                // Comparing ints avoids raising the event when the same number is written again,
                // as the copy constructor can do.
                if (_viene_da_ce != value)
                {
                    _viene_da_ce = value;
                    RaisePropertyChanged("Viene_da_ce");
                }
            }
        }

        private int _obbligatorio;

        public int Obbligatorio
        {
            get { return _obbligatorio; }
            set
            {
                if (_obbligatorio != value)
                {
                    _obbligatorio = value;
                    RaisePropertyChanged("Obbligatorio");
                }
            }
        }

        /// <summary>
        /// Starts as black, so a ProveModel made with the parameterless constructor shows black
        /// until something sets another brush.
        /// </summary>
        private Brush _errProvaColor = Brushes.Black;

        /// <summary>
        /// Colore di errore della prova
        /// </summary>
        public Brush ErrProvaColor
        {
            get { return _errProvaColor; }
            set
            {
                // No equality check: every assignment, including the same brush, raises
                // ErrProvaColor, so a bound view can be forced to refresh by reassigning.
                _errProvaColor = value;
                RaisePropertyChanged("ErrProvaColor");
            }
        }

        /// <summary>
        /// Initialized here, so the list is never null after construction unless a caller assigns
        /// null.
        /// </summary>
        private ObservableCollection<ProveValoreModel> _ListProvaValore = new ObservableCollection<ProveValoreModel>();

        /// <summary>
        /// Contenitore valori della prova
        /// </summary>
        public ObservableCollection<ProveValoreModel> ListProvaValore
        {
            get { return _ListProvaValore; }
            set
            {
                // Replacing the list raises no notification, so a binding still attached to the
                // old collection keeps showing it; changing items inside the existing collection
                // is what ObservableCollection reports.
                if (_ListProvaValore != value)
                {
                    _ListProvaValore = value;

                }
            }
        }

        /// <summary>
        /// Leaves the strings null, the ints 0, the brush black and the list empty.
        /// </summary>
        public ProveModel() { }

        /// <summary>
        /// Builds an independent copy of a test; a null source gives a blank test instead of
        /// throwing.
        /// </summary>
        public ProveModel(ProveModel pmToCopy)
        {
            if (pmToCopy != null)
            {
                // Values go through the property setters, which raise PropertyChanged on the new
                // object before anyone can have subscribed to it.
                this.Codice = pmToCopy.Codice;
                this.ID = pmToCopy.ID;
                this.Nome = pmToCopy.Nome;
                this.stato_comm_str_ID = pmToCopy.stato_comm_str_ID;
                this.Valore = pmToCopy.Valore;
                this.Viene_da_ce = pmToCopy.Viene_da_ce;
                this.Obbligatorio = pmToCopy.Obbligatorio;
                // Null and empty count alike: a source with Valore "" or null turns the copy red,
                // while "12" makes it black.
                if (String.IsNullOrEmpty(pmToCopy.Valore))
                {
                    ErrProvaColor = Brushes.Red;
                }
                else
                {
                    ErrProvaColor = Brushes.Black;
                }
                // The source object is changed too: it receives the same brush as the copy, and
                // its ErrProvaColor setter notifies its own bound views.
                pmToCopy.ErrProvaColor = ErrProvaColor;
                // A fresh collection is created even though the field already holds one, so the
                // copy never shares a list with the source.
                this.ListProvaValore = new ObservableCollection<ProveValoreModel>();
                foreach (ProveValoreModel item in pmToCopy.ListProvaValore)
                {

                    // Each value is a new ProveValoreModel, so editing a value in the copy leaves
                    // the source's list unchanged; the strings themselves are immutable and can be
                    // shared.
                    ProveValoreModel pvm = new ProveValoreModel();
                    pvm.ID = item.ID;
                    pvm.ProvaITT = item.ProvaITT;
                    pvm.Valore = item.Valore;
                    this.ListProvaValore.Add(pvm);
                }



            }
            else
            {
                // With no source every string becomes empty rather than null, so the resulting
                // values differ from those of the parameterless constructor.
                this.Codice = String.Empty;
                this.ID = String.Empty;
                this.Nome = String.Empty;
                this.stato_comm_str_ID = String.Empty;
                this.Valore = String.Empty;
                this.Viene_da_ce = 0;
                this.Obbligatorio = 0;
                this.ListProvaValore = new ObservableCollection<ProveValoreModel>();
                // Unlike a copied source with an empty Valore, which turns red, a null source
                // leaves the brush black even though Valore is empty here.
                ErrProvaColor = Brushes.Black;


            }
        }




        #region INotifyer
        private void RaisePropertyChanged(string prop)
        {
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(prop)); }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion


    }

    /// <summary>
    /// One item with descriptive strings, a list of tests, a list of numbered entries, an image and
    /// an error brush; scalar setters notify only on change.
    /// </summary>
    public class VociModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Created with the object, so ListProve starts empty rather than null.
        /// </summary>
        private ObservableCollection<ProveModel> _ListProve = new ObservableCollection<ProveModel>();

        /// <summary>
        /// Data creazione libretto
        /// </summary>
        private string _DataCreazione;
        public string DataCreazione
        {
            get { return _DataCreazione; }
            set
            {
                if (_DataCreazione != value)
                {
                    _DataCreazione = value;
                    RaisePropertyChanged("DataCreazione");
                }
            }
        }


        /// <summary>
        /// Numero certificato prova
        /// </summary>
        private string _Num_Certificato;
        public string Num_Certificato
        {
            get { return _Num_Certificato; }
            set
            {
                if (_Num_Certificato != value)
                {
                    _Num_Certificato = value;
                    RaisePropertyChanged("Num_Certificato");
                }
            }
        }

        /// <summary>
        /// Laboratorio esecuzione
        /// </summary>
        private string _Laboratorio;
        public string Laboratorio
        {
            get { return _Laboratorio; }
            set
            {
                if (_Laboratorio != value)
                {
                    _Laboratorio = value;
                    RaisePropertyChanged("Laboratorio");
                }
            }
        }

        /// <summary>
        /// Tipo Apertura
        /// </summary>
        private string _Tipo_Apertura;
        public string Tipo_Apertura
        {
            get { return _Tipo_Apertura; }
            set
            {
                if (_Tipo_Apertura != value)
                {
                    _Tipo_Apertura = value;
                    RaisePropertyChanged("Tipo_Apertura");
                }
            }
        }


        /// <summary>
        /// Id voce
        /// </summary>
        private string _Voce;
        public string Voce
        {
            get { return _Voce; }
            set
            {
                if (_Voce != value)
                {
                    _Voce = value;
                    RaisePropertyChanged("Voce");
                }
            }
        }

        /// <summary>
        /// Label associata a tutto cio' che non e' un codice riconosciuto
        /// </summary>
        private string _Label;
        public string Label
        {
            get { return _Label; }
            set
            {
                if (_Label != value)
                {
                    _Label = value;
                    RaisePropertyChanged("Label");
                }
            }
        }

        /// <summary>
        /// Id stato commissione
        /// </summary>
        private string _stato_comm_str_ID;
        public string stato_comm_str_ID
        {
            get { return _stato_comm_str_ID; }
            set
            {
                if (_stato_comm_str_ID != value)
                {
                    _stato_comm_str_ID = value;
                    RaisePropertyChanged("stato_comm_str_ID");
                }
            }
        }

        /// <summary>
        /// FPC
        /// </summary>
        private string _fpc;
        public string fpc
        {
            get { return _fpc; }
            set
            {
                if (_fpc != value)
                {
                    _fpc = value;
                    RaisePropertyChanged("fpc");
                }
            }
        }



        /// <summary>
        /// Descrizione extanded con eventuale matricola strumento
        /// </summary>
        private string _DescrExt;
        public string DescrExt
        {
            get { return _DescrExt; }
            set
            {
                if (_DescrExt != value)
                {
                    _DescrExt = value;
                    RaisePropertyChanged("DescrExt");
                }
            }
        }


        /// <summary>
        /// Descrizione 
        /// </summary>
        private string _Descr;
        public string Descr
        {
            get { return _Descr; }
            set
            {
                if (_Descr != value)
                {
                    _Descr = value;
                    RaisePropertyChanged("Descr");
                }
            }
        }


        /// <summary>
        /// Mostra se la riga e' in errore
        /// </summary>
        private string _Err;
        public string Err
        {
            get { return _Err; }
            set
            {
                // Like every string property here, only an actual change of content raises Err.
                if (_Err != value)
                {
                    _Err = value;
                    RaisePropertyChanged("Err");
                }
            }
        }

        /// <summary>
        /// Collezione Prove
        /// 
        /// </summary>
        public ObservableCollection<ProveModel> ListProve
        {
            get { return _ListProve; }
            set
            {
                if (_ListProve != value)
                {
                    _ListProve = value;

                }
            }
        }


        /// <summary>
        /// Created with the object, so callers can add entries at once without first assigning a
        /// collection.
        /// </summary>
        private ObservableCollection<MatricoleModel> _listMatricole = new ObservableCollection<MatricoleModel>();
        /// <summary>
        /// Collezione Matricole
        /// </summary>
        public ObservableCollection<MatricoleModel> ListMatricole
        {
            get { return _listMatricole; }
            set
            {
                // Replacing the whole collection raises no event; views bound to ListMatricole
                // keep the previous instance until they rebind.
                if (_listMatricole != value)
                {
                    _listMatricole = value;

                }
            }
        }


        /// <summary>
        /// Starts as an empty BitmapImage with no source rather than null.
        /// </summary>
        private BitmapImage _itemBitmap = new BitmapImage();
        /// <summary>
        /// Immagine della voce
        /// </summary>
        public BitmapImage ItemBitmap
        {
            get { return _itemBitmap; }
            set
            {
                // The image is compared by reference, and even a new image raises no notification,
                // so a bound Image control does not learn of a replacement through this property.
                if (_itemBitmap != value)
                {
                    _itemBitmap = value;

                }
            }
        }


        /// <summary>
        /// Quantita
        /// </summary>
        private string _quantita;
        public string Quantita
        {
            get { return _quantita; }
            set
            {
                if (_quantita != value)
                {
                    _quantita = value;
                    RaisePropertyChanged("Quantita");
                }
            }
        }

        /// <summary>
        /// MisuraLxH
        /// </summary>
        private string _misuraLxH;
        public string MisuraLxH
        {
            get { return _misuraLxH; }
            set
            {
                if (_misuraLxH != value)
                {
                    _misuraLxH = value;
                    RaisePropertyChanged("MisuraLxH");
                }
            }
        }


        /// <summary>
        /// Unlike ProveModel, which starts black, this brush starts null until it is assigned.
        /// </summary>
        private Brush _errColor;

        /// <summary>
        /// Colore di errore delle voci
        /// </summary>
        public Brush ErrColor
        {
            get { return _errColor; }
            set
            {
                // Raises ErrColor on every assignment, even when the same brush is set again,
                // matching ErrProvaColor in ProveModel.
                _errColor = value;
                RaisePropertyChanged("ErrColor");
            }
        }

        /// <summary>
        /// Leaves all strings null and ErrColor null, with empty ListProve and ListMatricole and an
        /// empty image.
        /// </summary>
        public VociModel() { }



        #region INotifyer
        private void RaisePropertyChanged(string prop)
        {
            // Raised only when a handler is attached; the property name passed in must match the
            // property's own name for a binding to pick up the change.
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(prop)); }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion



    }

}
