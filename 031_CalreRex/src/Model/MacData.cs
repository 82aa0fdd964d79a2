/*
 * Defines two WPF-bindable row classes. PageData holds aggregate values, mostly as display strings
 * with three double totals alongside. MacData holds seven string columns and can be built as a
 * copy of another instance. Both use the same pattern: each setter writes its backing field, then
 * raises PropertyChanged with the property's own name, with no comparison to the old value and no
 * validation. Neither class computes anything, so the values, including whether PageData's string
 * and double totals agree, come entirely from the code that fills them.
 */
using System.ComponentModel;

namespace CalreRex.Model
{
    /// <summary>
    /// Every string field except modo_riferimento starts empty, and the three doubles start at
    /// their default 0.0.
    /// </summary>
    public class PageData : INotifyPropertyChanged
    {
        /// <summary>
        /// Stays null until a handler attaches, which is why each setter checks it before raising.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        string lunghezza_totale;
        string perimetro;
        string peso_totale;
        string numero_pezzi;
        string utilizzo_totale;
        string recupera_totale;
        string perdere_totale;
        string area_totale;
        /// <summary>
        /// These are the numeric counterparts of utilizzo_totale, recupera_totale and
        /// perdere_totale. No setter converts between the forms, so they match only when both are
        /// assigned.
        /// </summary>
        double utilizzo_tot;
        double recupera_tot;
        double perdere_tot;
        /// <summary>
        /// Not touched by the constructor, so ModoRiferimento reads null on a new instance, unlike
        /// the other string properties.
        /// </summary>
        string modo_riferimento;

        public string ModoRiferimento
        {
            get { return this.modo_riferimento; }
            set
            {
                this.modo_riferimento = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ModoRiferimento"));
                }
            }
        }
        /// <summary>
        /// Holds already formatted text; no parsing or unit handling happens in this class.
        /// </summary>
        public string LunghezzaTotale
        {
            get { return this.lunghezza_totale; }
            set
            {
                this.lunghezza_totale = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("LunghezzaTotale"));
                }
            }
        }
        public string Perimetro
        {
            get { return this.perimetro; }
            set
            {
                this.perimetro = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Perimetro"));
                }
            }
        }
        public string PesoTotale
        {
            get { return this.peso_totale; }
            set
            {
                this.peso_totale = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("PesoTotale"));
                }
            }
        }
        /// <summary>
        /// Stored as a string, so nothing stops non-numeric text from being assigned and displayed.
        /// </summary>
        public string NumeroPezzi
        {
            get { return this.numero_pezzi; }
            set
            {
                this.numero_pezzi = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NumeroPezzi"));
                }
            }
        }
        public string UtilizzoTotale
        {
            get { return this.utilizzo_totale; }
            set
            {
                this.utilizzo_totale = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("UtilizzoTotale"));
                }
            }
        }
        public string RecuperaTotale
        {
            get { return this.recupera_totale; }
            set
            {
                this.recupera_totale = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("RecuperaTotale"));
                }
            }
        }
        public string PerdereTotale
        {
            get { return this.perdere_totale; }
            set
            {
                this.perdere_totale = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("PerdereTotale"));
                }
            }
        }
        public double UtilizzoTot
        {
            get { return this.utilizzo_tot; }
            set
            {
                // Setting this raises only UtilizzoTot, so a binding on UtilizzoTotale is not
                // refreshed when just the number changes.
                this.utilizzo_tot = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("UtilizzoTot"));
                }
            }
        }
        public double RecuperaTot
        {
            get { return this.recupera_tot; }
            set
            {
                this.recupera_tot = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("RecuperaTot"));
                }
            }
        }
        public double PerdereTot
        {
            get { return this.perdere_tot; }
            set
            {
                this.perdere_tot = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("PerdereTot"));
                }
            }
        }
        /// <summary>
        /// The property name keeps its underscore, and the event literal below repeats it exactly,
        /// because the two must match for bindings to pick up the change.
        /// </summary>
        public string Area_totale
        {
            get { return this.area_totale; }
            set
            {
                this.area_totale = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Area_totale"));
                }
            }
        }
        /// <summary>
        /// Only the eight string totals are initialized here. The doubles stay at 0.0 and
        /// modo_riferimento stays null.
        /// </summary>
        public PageData()
        {
            this.lunghezza_totale = string.Empty;
            this.perimetro = string.Empty;
            this.peso_totale = string.Empty;
            this.numero_pezzi = string.Empty;
            this.utilizzo_totale = string.Empty;
            this.recupera_totale = string.Empty;
            this.perdere_totale = string.Empty;
            this.area_totale = string.Empty;
        }
    }

    /// <summary>
    /// Classe che rappresenta un item nella griglia interna per visualizzare i parametri di Macchina
    /// </summary>
    public class MacData : INotifyPropertyChanged
    {
        /// <summary>
        /// Each MacData instance has its own subscriber list; the copy constructor does not carry
        /// subscribers over.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private string lavorazioni;
        private string quota;
        private string macchina;
        private string descrizione;
        private string reverse;
        private string mactype;
        private string varname;

        public string Lavorazioni
        {
            get { return this.lavorazioni; }
            set
            {
                this.lavorazioni = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Lavorazioni"));
                }
            }
        }
        public string Quota
        {
            get { return this.quota; }
            set
            {
                this.quota = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Quota"));
                }
            }
        }
        public string Macchina
        {
            get { return this.macchina; }
            set
            {
                this.macchina = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Macchina"));
                }
            }
        }
        public string Descrizione
        {
            get { return this.descrizione; }
            set
            {
                this.descrizione = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Descrizione"));
                }
            }
        }
        /// <summary>
        /// Reverse holds text rather than a bool, so the values it takes are set entirely by the
        /// code that fills it.
        /// </summary>
        public string Reverse
        {
            get { return this.reverse; }
            set
            {
                this.reverse = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Reverse"));
                }
            }
        }
        public string MacType
        {
            get { return this.mactype; }
            set
            {
                this.mactype = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("MacType"));
                }
            }
        }
        /// <summary>
        /// Like every other setter here, this one raises even when the same text is assigned again.
        /// </summary>
        public string VarName
        {
            get { return this.varname; }
            set
            {
                this.varname = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("VarName"));
                }
            }
        }

        /// <summary>
        /// Starts every column as an empty string, so unlike a new PageData, no property of a new
        /// MacData reads null.
        /// </summary>
        public MacData()
        {
            this.lavorazioni = string.Empty;
            this.quota = string.Empty;
            this.macchina = string.Empty;
            this.descrizione = string.Empty;
            this.reverse = string.Empty;
            this.mactype = string.Empty;
            this.varname = string.Empty;
        }

        /// <summary>
        /// Copies the seven values through the source's getters straight into the fields, so no
        /// PropertyChanged is raised during the copy. Strings are immutable, so later changes to
        /// either object do not show in the other. A null argument throws NullReferenceException on
        /// the first read.
        /// </summary>
        public MacData(MacData copyMacData)
        {
            this.lavorazioni = copyMacData.Lavorazioni;
            this.quota = copyMacData.Quota;
            this.macchina = copyMacData.Macchina;
            this.descrizione = copyMacData.Descrizione;
            this.reverse = copyMacData.Reverse;
            this.mactype = copyMacData.MacType;
            // Any field added to MacData also needs a line in this block, or copies will leave
            // that field at its default null.
            this.varname = copyMacData.VarName;
        }
    }
}
