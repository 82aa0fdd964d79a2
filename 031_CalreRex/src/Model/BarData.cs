/*
 * Holds one row of per-bar values as WPF-bindable properties: integer identifiers and counts, text
 * columns, and three figures (Utilizzo, Recupera, Perdere) kept both as display strings and as
 * doubles, plus three BitmapImage slots. Every property wraps a private field, and its setter
 * stores the value and then raises PropertyChanged with the property's own name, so any binding on
 * that property re-reads it. Nothing is computed inside the class. Whoever fills it supplies every
 * value, including keeping each string and its double counterpart in step. The constructor gives
 * most fields a non-null starting value, so bindings show empty text, zero or a blank image before
 * data arrives.
 */
using System.ComponentModel;
using System.Windows.Media.Imaging;

namespace CalreRex.Model
{
    /// <summary>
    /// Classe che rappresenta un item nella griglia interna per visualizzare i dati di una barra
    /// </summary>
    public class BarData : INotifyPropertyChanged
    {
        /// <summary>
        /// Every field except descrizione and lunghezza_barra is set explicitly here. Descrizione
        /// therefore reads null until assigned, while LunghezzaBarra keeps the default 0.0 of a
        /// double field.
        /// </summary>
        public BarData()
        {
            this.id_barra = 0;
            this.utilizzoDouble = 0;
            this.recuperaDouble = 0;
            this.perdereDouble = 0;
            this.utilizzo = string.Empty;
            this.recupera = string.Empty;
            this.perdere = string.Empty;
            // Image slots start as a BitmapImage with no source rather than null, so an image
            // binding has an object to read before a real picture is assigned.
            this.grafico = new BitmapImage();
            this.numero_barre = 0;
            this.arco = false;
            this.codice = string.Empty;
            this.codice_alt = string.Empty;
            this.serie = string.Empty;
            this.trattamento_est = string.Empty;
            this.trattamento_int = string.Empty;
            this.separa = 0;
            this.immagine_profilo = new BitmapImage();
            this.immagine_profilo_grande = new BitmapImage();
        }

        /// <summary>
        /// Raised by every setter below, only after the backing field is written, so a handler
        /// reading the property already sees the new value. Handlers run synchronously inside the
        /// setter call.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Variabili Membro

        private int id_barra;
        private double lunghezza_barra;
        private string utilizzo;
        private string recupera;
        private string perdere;
        private BitmapImage grafico;
        private int numero_barre;
        private bool arco;
        private string codice;
        private string codice_alt;
        private string descrizione;
        private string serie;
        private string trattamento_est;
        private string trattamento_int;
        private int separa;
        private BitmapImage immagine_profilo;
        private BitmapImage immagine_profilo_grande;

        /// <summary>
        /// These are the numeric twins of utilizzo, recupera and perdere. No setter links a string
        /// to its double, so the two forms agree only when both are assigned.
        /// </summary>
        private double utilizzoDouble;
        private double recuperaDouble;
        private double perdereDouble;

        #endregion

        #region Proprietà

        public int IdBarra
        {
            get { return this.id_barra; }
            // The event fires on every assignment, even when the new value equals the old one,
            // because nothing compares the two before raising.
            set
            {
                this.id_barra = value;
                // When no handler is attached the event field is null, and this check skips the
                // raise so the setter only stores the value.
                if (this.PropertyChanged != null)
                {
                    // The literal must match the property name exactly, because a binding on
                    // IdBarra ignores a notification under any other name. Renaming the property
                    // means renaming this string too.
                    this.PropertyChanged(this, new PropertyChangedEventArgs("IdBarra"));
                }
            }
        }

        public double LunghezzaBarra
        {
            get { return this.lunghezza_barra; }
            set
            {
                this.lunghezza_barra = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("LunghezzaBarra"));
                }
            }
        }

        /// <summary>
        /// Setting this text leaves UtilizzoDouble unchanged, so code reading the double sees the
        /// old number until that property is assigned as well.
        /// </summary>
        public string Utilizzo
        {
            get { return this.utilizzo; }
            set
            {
                this.utilizzo = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Utilizzo"));
                }
            }
        }

        /// <summary>
        /// Paired with RecuperaDouble in the same loose way: neither setter updates the other.
        /// </summary>
        public string Recupera
        {
            get { return this.recupera; }
            set
            {
                this.recupera = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Recupera"));
                }
            }
        }

        /// <summary>
        /// Paired with PerdereDouble the same way; the text is stored as given, with no parsing or
        /// formatting.
        /// </summary>
        public string Perdere
        {
            get { return this.perdere; }
            set
            {
                this.perdere = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Perdere"));
                }
            }
        }

        public BitmapImage Grafico
        {
            get { return this.grafico; }
            set
            {
                // A null assigned here is stored as is. Only the constructor puts a non-null image
                // in this slot.
                this.grafico = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Grafico"));
                }
            }
        }

        /// <summary>
        /// No range check is made, so zero or negative counts are stored and shown exactly as
        /// given.
        /// </summary>
        public int NumeroBarre
        {
            get { return this.numero_barre; }
            set
            {
                this.numero_barre = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NumeroBarre"));
                }
            }
        }

        public bool Arco
        {
            get { return this.arco; }
            set
            {
                this.arco = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Arco"));
                }
            }
        }
        
        public string Codice
        {
            get { return this.codice; }
            set
            {
                this.codice = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Codice"));
                }
            }
        }

        /// <summary>
        /// Independent of Codice: neither setter reads or changes the other, so both can hold any
        /// combination of values.
        /// </summary>
        public string CodiceAlt
        {
            get { return this.codice_alt; }
            set
            {
                this.codice_alt = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("CodiceAlt"));
                }
            }
        }

        /// <summary>
        /// This is the only string property the constructor leaves null, so bindings and callers
        /// see null here until a value is set.
        /// </summary>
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

        public string Serie
        {
            get { return this.serie; }
            set
            {
                this.serie = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Serie"));
                }
            }
        }

        public string TrattamentoEst
        {
            get { return this.trattamento_est; }
            set
            {
                this.trattamento_est = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TrattamentoEst"));
                }
            }
        }

        public string TrattamentoInt
        {
            get { return this.trattamento_int; }
            set
            {
                this.trattamento_int = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TrattamentoInt"));
                }
            }
        }

        public int Separa
        {
            get { return this.separa; }
            set
            {
                this.separa = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Separa"));
                }
            }
        }

        /// <summary>
        /// ImmagineProfilo and ImmagineProfiloGrande are separate objects; assigning one never
        /// touches the other.
        /// </summary>
        public BitmapImage ImmagineProfilo
        {
            get { return this.immagine_profilo; }
            set
            {
                this.immagine_profilo = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ImmagineProfilo"));
                }
            }
        }
        public BitmapImage ImmagineProfiloGrande
        {
            get { return this.immagine_profilo_grande; }
            set
            {
                this.immagine_profilo_grande = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ImmagineProfiloGrande"));
                }
            }
        }

        /// <summary>
        /// utilizzo in formato double senza unità di misura, per poter fare i calcoli sommatori percentuali
        /// </summary>
        public double UtilizzoDouble
        {
            get { return this.utilizzoDouble; }
            set
            {
                this.utilizzoDouble = value;
                if (this.PropertyChanged != null)
                {
                    // The name carries the Double suffix, so a binding on Utilizzo is not notified
                    // when only this number changes.
                    this.PropertyChanged(this, new PropertyChangedEventArgs("UtilizzoDouble"));
                }
            }
        }

        /// <summary>
        /// recupero in formato double senza unità di misura, per poter fare i calcoli sommatori percentuali
        /// </summary>
        public double RecuperaDouble
        {
            get { return this.recuperaDouble; }
            set
            {
                // Values are stored as given. Nothing here keeps the three doubles within a range
                // or requires them to add up to any total.
                this.recuperaDouble = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("RecuperaDouble"));
                }
            }
        }

        /// <summary>
        /// perdita in formato double senza unità di misura, per poter fare i calcoli sommatori percentuali
        /// </summary>
        public double PerdereDouble
        {
            get { return this.perdereDouble; }
            set
            {
                this.perdereDouble = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("PerdereDouble"));
                }
            }
        }

        #endregion
    }
}
