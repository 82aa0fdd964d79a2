/*
 * Holds the bindable data records for pieces, pages, machining entries and bars, plus a column
 * descriptor and a set of column-title constants. PieceData, PageData, MacData and BarData all
 * implement INotifyPropertyChanged the same way: a private backing field, and a public property
 * whose setter stores the value and then raises PropertyChanged with the property name as a string
 * literal. A PieceData owns a list of MacData entries, and PieceData and BarData both carry bitmap
 * images for display. No class here validates input or computes derived values, so totals, weights
 * and counts are whatever callers assign.
 */
namespace CalreRex
{
    /// <summary>
    /// Record for a single piece, with descriptive text, measures, weights, quantities, arc
    /// geometry, bar references, operations and preview images. The parameterless constructor fills
    /// every field with a non-null default. The copy constructor makes a shallow copy, so the copy
    /// shares its lists and images with the source.
    /// </summary>
    public class PieceData : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// An auto-property with no backing field of its own and no notification, so a binding to
        /// it will not refresh when it changes. The parameterless constructor sets it to Unknown,
        /// and the copy constructor takes the source's value.
        /// </summary>
        public DorraLor.Core.FPPro.FPReaderType pieceType { get; set; }

        /// <summary>
        /// The constructors write the backing fields directly rather than going through the
        /// properties, so building or copying a PieceData never raises PropertyChanged.
        /// </summary>
        private string angolo;
        /// <summary>
        /// Held as a string, not a number; this class does no parsing or range check, so any text a
        /// caller assigns is kept as given.
        /// </summary>
        public string Angolo
        {
            get { return this.angolo; }
            set
            {
                // The value is stored before the event is raised, so a handler that reads Angolo
                // back inside the event sees the new value rather than the old one.
                this.angolo = value;
                // The null check skips the call when nothing has subscribed. The event fires on
                // every assignment, even when the new value equals the old one. The literal passed
                // to the event args must match the property name exactly, or a WPF binding on that
                // property will not refresh.
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Angolo"));
            }
        }

        private string anteprima;
        /// <summary>
        /// Plain string with no format rule applied here; empty by default from the parameterless
        /// constructor.
        /// </summary>
        public string Anteprima
        {
            get { return this.anteprima; }
            set
            {
                this.anteprima = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Anteprima"));
            }
        }

        private string codice_colore;
        /// <summary>
        /// String code; this class does not look the code up or check it against anything, and the
        /// default is empty.
        /// </summary>
        public string CodiceColore
        {
            get { return this.codice_colore; }
            set
            {
                this.codice_colore = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CodiceColore"));
            }
        }

        private string codice_a_barre;
        /// <summary>
        /// Kept as text, so leading zeros or non-digit characters survive unchanged.
        /// </summary>
        public string CodiceABarre
        {
            get { return this.codice_a_barre; }
            set
            {
                this.codice_a_barre = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CodiceABarre"));
            }
        }

        private string descrizione;
        /// <summary>
        /// Free text, empty by default. MacData and BarData each have their own Descrizione, and
        /// nothing here links the three.
        /// </summary>
        public string Descrizione
        {
            get { return this.descrizione; }
            set
            {
                this.descrizione = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Descrizione"));
            }
        }

        private string direzione;
        /// <summary>
        /// String value, no check against a fixed set.
        /// </summary>
        public string Direzione
        {
            get { return this.direzione; }
            set
            {
                this.direzione = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Direzione"));
            }
        }

        private string id;
        /// <summary>
        /// This identifier is a string, while IdBarra below is an int; neither value is checked for
        /// uniqueness here.
        /// </summary>
        public string Id
        {
            get { return this.id; }
            set
            {
                this.id = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Id"));
            }
        }

        private string idl_mq;
        /// <summary>
        /// String with no parsing here; empty by default.
        /// </summary>
        public string IdlMq
        {
            get { return this.idl_mq; }
            set
            {
                this.idl_mq = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IdlMq"));
            }
        }

        private double lunghezza;
        /// <summary>
        /// Numeric length, 0 by default. Nothing in this class ties it to LunghezzaBarra, which is
        /// a string.
        /// </summary>
        public double Lunghezza
        {
            get { return this.lunghezza; }
            set
            {
                this.lunghezza = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Lunghezza"));
            }
        }

        private string marca;
        public string Marca
        {
            get { return this.marca; }
            set
            {
                this.marca = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Marca"));
            }
        }

        private string misura;
        /// <summary>
        /// Misura and MisureLxH are separate strings; setting one never updates the other.
        /// </summary>
        public string Misura
        {
            get { return this.misura; }
            set
            {
                this.misura = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Misura"));
            }
        }

        private string misure_lxh;
        /// <summary>
        /// A single string, not split into separate length and height values anywhere in this
        /// class.
        /// </summary>
        public string MisureLxH
        {
            get { return this.misure_lxh; }
            set
            {
                this.misure_lxh = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("MisureLxH"));
            }
        }

        private int numero;
        /// <summary>
        /// Numero, Quantita (both int) and Qt (double) are three independent count fields;
        /// assigning one leaves the other two unchanged.
        /// </summary>
        public int Numero
        {
            get { return this.numero; }
            set
            {
                this.numero = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Numero"));
            }
        }

        private double perimetro;
        /// <summary>
        /// Double, 0 by default. PageData has its own Perimetro as a string, and nothing here sums
        /// piece values into it.
        /// </summary>
        public double Perimetro
        {
            get { return this.perimetro; }
            set
            {
                this.perimetro = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Perimetro"));
            }
        }

        private double peso;
        /// <summary>
        /// Peso, PesoTotale and PesoUnitario are stored independently. For example, with
        /// PesoUnitario 2.5 and Quantita 4, PesoTotale stays at whatever was last assigned; nothing
        /// multiplies them to get 10.
        /// </summary>
        public double Peso
        {
            get { return this.peso; }
            set
            {
                this.peso = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Peso"));
            }
        }

        private double peso_totale;
        /// <summary>
        /// Not derived: the caller must set it each time a weight or a quantity changes.
        /// </summary>
        public double PesoTotale
        {
            get { return this.peso_totale; }
            set
            {
                this.peso_totale = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PesoTotale"));
            }
        }

        private double peso_unitario;
        public double PesoUnitario
        {
            get { return this.peso_unitario; }
            set
            {
                this.peso_unitario = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PesoUnitario"));
            }
        }

        private string pezzo;
        /// <summary>
        /// String; this is distinct from the numeric Numero and Quantita.
        /// </summary>
        public string Pezzo
        {
            get { return this.pezzo; }
            set
            {
                this.pezzo = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Pezzo"));
            }
        }

        private double qt;
        /// <summary>
        /// The only count in this class held as a double, so it can carry fractions, for example
        /// 1.5.
        /// </summary>
        public double Qt
        {
            get { return this.qt; }
            set
            {
                this.qt = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Qt"));
            }
        }

        private int quantita;
        /// <summary>
        /// Integer quantity, 0 by default; changing it raises PropertyChanged for Quantita only,
        /// not for any weight.
        /// </summary>
        public int Quantita
        {
            get { return this.quantita; }
            set
            {
                this.quantita = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Quantita"));
            }
        }

        private string tipo;
        /// <summary>
        /// String; not the same field as pieceType or TipoAccessorio.
        /// </summary>
        public string Tipo
        {
            get { return this.tipo; }
            set
            {
                this.tipo = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Tipo"));
            }
        }

        private string voce;
        /// <summary>
        /// Free string, empty by default.
        /// </summary>
        public string Voce
        {
            get { return this.voce; }
            set
            {
                this.voce = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Voce"));
            }
        }

        private string classe;
        /// <summary>
        /// Classe, Codice and Serie are separate strings with no cross-checking in this class.
        /// </summary>
        public string Classe
        {
            get { return this.classe; }
            set
            {
                this.classe = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Classe"));
            }
        }

        private string codice;
        public string Codice
        {
            get { return this.codice; }
            set
            {
                this.codice = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Codice"));
            }
        }

        private string serie;
        public string Serie
        {
            get { return this.serie; }
            set
            {
                this.serie = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Serie"));
            }
        }

        private string utilizzo;
        /// <summary>
        /// String here, while BarData.Utilizzo is a double; moving a value between them needs a
        /// conversion.
        /// </summary>
        public string Utilizzo
        {
            get { return this.utilizzo; }
            set
            {
                this.utilizzo = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Utilizzo"));
            }
        }

        private string trattamento_colore;
        /// <summary>
        /// TrattamentoColore, TrattamentoEst and TrattamentoInt are independent strings, each empty
        /// by default.
        /// </summary>
        public string TrattamentoColore
        {
            get { return this.trattamento_colore; }
            set
            {
                this.trattamento_colore = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("TrattamentoColore"));
            }
        }

        private string trattamento_est;
        public string TrattamentoEst
        {
            get { return this.trattamento_est; }
            set
            {
                this.trattamento_est = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("TrattamentoEst"));
            }
        }

        private string trattamento_int;
        public string TrattamentoInt
        {
            get { return this.trattamento_int; }
            set
            {
                this.trattamento_int = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("TrattamentoInt"));
            }
        }

        private bool arco;
        /// <summary>
        /// Arco is a plain flag. Sviluppo, Raggio and Corda are not cleared or checked when it
        /// changes, so with Arco false they keep whatever was last assigned.
        /// </summary>
        public bool Arco
        {
            get { return this.arco; }
            set
            {
                this.arco = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Arco"));
            }
        }

        private string sviluppo;
        /// <summary>
        /// Stored as a string, while the related Raggio and Corda are doubles.
        /// </summary>
        public string Sviluppo
        {
            get { return this.sviluppo; }
            set
            {
                this.sviluppo = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Sviluppo"));
            }
        }

        private double raggio;
        /// <summary>
        /// Double, 0 by default; no check for negative or zero values.
        /// </summary>
        public double Raggio
        {
            get { return this.raggio; }
            set
            {
                this.raggio = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Raggio"));
            }
        }

        private double corda;
        /// <summary>
        /// Double, 0 by default; nothing compares it with Raggio.
        /// </summary>
        public double Corda
        {
            get { return this.corda; }
            set
            {
                this.corda = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Corda"));
            }
        }

        private string lunghezza_barra;
        /// <summary>
        /// A string here, while BarData.LunghezzaBarra is a double; copying between the two classes
        /// needs parsing or formatting by the caller.
        /// </summary>
        public string LunghezzaBarra
        {
            get { return this.lunghezza_barra; }
            set
            {
                this.lunghezza_barra = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("LunghezzaBarra"));
            }
        }

        private string numero_barre;
        /// <summary>
        /// A string here, while BarData.NumeroBarre is an int.
        /// </summary>
        public string NumeroBarre
        {
            get { return this.numero_barre; }
            set
            {
                this.numero_barre = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("NumeroBarre"));
            }
        }

        private int id_barra;
        /// <summary>
        /// Int, 0 by default; the same type as BarData.IdBarra, so values can be compared directly.
        /// </summary>
        public int IdBarra
        {
            get { return this.id_barra; }
            set
            {
                this.id_barra = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IdBarra"));
            }
        }

        private string tipo_accessorio;
        /// <summary>
        /// Free string, empty by default.
        /// </summary>
        public string TipoAccessorio
        {
            get { return this.tipo_accessorio; }
            set
            {
                this.tipo_accessorio = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("TipoAccessorio"));
            }
        }

        private System.Collections.Generic.List<MacData> lavorazioni;
        /// <summary>
        /// Notification fires only when the whole list is replaced. List&lt;T&gt; raises no change
        /// events, so calling Add or Remove on it leaves bound views stale until something
        /// reassigns the property or raises the event.
        /// </summary>
        public System.Collections.Generic.List<MacData> Lavorazioni
        {
            get { return this.lavorazioni; }
            set
            {
                this.lavorazioni = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Lavorazioni"));
            }
        }

        private System.Windows.Media.Imaging.BitmapImage immagine_profilo;
        /// <summary>
        /// The constructor puts an empty BitmapImage here with no source, so this is never null
        /// after construction. BitmapImage is a WPF DispatcherObject tied to the thread that
        /// created it unless it is frozen.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage ImmagineProfilo
        {
            get { return this.immagine_profilo; }
            set
            {
                this.immagine_profilo = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ImmagineProfilo"));
            }
        }

        private System.Windows.Media.Imaging.BitmapImage immagine_profilo_grande;
        /// <summary>
        /// Same handling as ImmagineProfilo: an empty, sourceless image by default, shared by
        /// reference in the copy constructor.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage ImmagineProfiloGrande
        {
            get { return this.immagine_profilo_grande; }
            set
            {
                this.immagine_profilo_grande = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ImmagineProfiloGrande"));
            }
        }

        private System.Collections.Generic.List<double> values;
        /// <summary>
        /// Like Lavorazioni, only replacing the list raises the event; changing its contents does
        /// not.
        /// </summary>
        public System.Collections.Generic.List<double> Values
        {
            get { return this.values; }
            set
            {
                this.values = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Values"));
            }
        }

        private short profileMirroring;
        /// <summary>
        /// A short, 0 by default; no set of allowed values is enforced here.
        /// </summary>
        public short ProfileMirroring
        {
            get { return this.profileMirroring; }
            set
            {
                this.profileMirroring = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ProfileMirroring"));
            }
        }

        private int valuesNumber;
        /// <summary>
        /// Not linked to Values.Count. For example, adding three doubles to Values leaves
        /// ValuesNumber at 0 unless a caller sets it.
        /// </summary>
        public int ValuesNumber
        {
            get { return this.valuesNumber; }
            set
            {
                this.valuesNumber = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ValuesNumber"));
            }
        }

        private int contienelavorazioni;
        /// <summary>
        /// An int, not a bool, and not derived from Lavorazioni.Count; callers must keep the two
        /// consistent themselves.
        /// </summary>
        public int ContieneLavorazioni
        {
            get { return this.contienelavorazioni; }
            set
            {
                this.contienelavorazioni = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ContieneLavorazioni"));
            }
        }

        private string ingombro_massimo;
        /// <summary>
        /// Stored as text, with no numeric parsing in this class.
        /// </summary>
        public string IngombroMassimo
        {
            get { return this.ingombro_massimo; }
            set
            {
                this.ingombro_massimo = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IngombroMassimo"));
            }
        }

        private string layer_ref;
        /// <summary>
        /// String, empty by default.
        /// </summary>
        public string LayerRef
        {
            get { return this.layer_ref; }
            set
            {
                this.layer_ref = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("LayerRef"));
            }
        }

        /// <summary>
        /// One event serves every property of the class; handlers tell the properties apart through
        /// PropertyChangedEventArgs.PropertyName.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every string starts as string.Empty and every number as 0. Lists and images are new
        /// empty instances, so callers can add to them or bind to them without a null check.
        /// </summary>
        public PieceData()
        {
            this.angolo         = string.Empty;
            this.anteprima      = string.Empty;
            this.codice_colore  = string.Empty;
            this.codice_a_barre = string.Empty;
            this.descrizione    = string.Empty;
            this.direzione      = string.Empty;
            this.id             = string.Empty;
            this.idl_mq         = string.Empty;
            this.lunghezza      = 0;
            this.marca          = string.Empty;
            this.misura         = string.Empty;
            this.misure_lxh     = string.Empty;
            this.numero         = 0;
            this.perimetro      = 0;
            this.peso           = 0;
            this.peso_totale    = 0;
            this.peso_unitario  = 0;
            this.pezzo          = string.Empty;
            this.qt             = 0;
            this.quantita       = 0;
            this.tipo           = string.Empty;
            this.voce           = string.Empty;

            // Assigned through the auto-property; this raises no event because that property has
            // no notification.
            this.pieceType      = DorraLor.Core.FPPro.FPReaderType.Unknown;
            this.classe         = string.Empty;
            this.codice         = string.Empty;
            this.serie          = string.Empty;
            this.utilizzo       = string.Empty;

            this.trattamento_est    = string.Empty;
            this.trattamento_int    = string.Empty;
            this.trattamento_colore = string.Empty;

            this.arco               = false;
            this.sviluppo           = string.Empty;
            this.raggio             = 0;
            this.corda              = 0;

            this.lunghezza_barra    = string.Empty;
            this.numero_barre       = string.Empty;
            this.id_barra           = 0;
            this.tipo_accessorio    = string.Empty;

            // A fresh list per instance, so two default-constructed pieces never share operations.
            this.lavorazioni        = new System.Collections.Generic.List<MacData>();

            // Two distinct empty images. Since they are created in the constructor, they belong to
            // whichever thread builds the PieceData.
            this.immagine_profilo       = new System.Windows.Media.Imaging.BitmapImage();
            this.immagine_profilo_grande = new System.Windows.Media.Imaging.BitmapImage();
            this.values                 = new System.Collections.Generic.List<double>();
            this.profileMirroring = 0;
            this.valuesNumber = 0;
            this.contienelavorazioni = 0;
            
            this.ingombro_massimo   = string.Empty;
            this.layer_ref          = string.Empty;
        }

        /// <summary>
        /// Shallow copy. Strings and numbers are copied by value in effect, but lavorazioni, values
        /// and both images are assigned by reference, so the copy and the source share them. A null
        /// copyItem throws NullReferenceException at the first field read, and event subscribers
        /// are not carried over.
        /// </summary>
        public PieceData(PieceData copyItem)
        {
            // Private fields of copyItem can be read directly because both objects are the same
            // class, so the public getters are bypassed.
            this.angolo         = copyItem.angolo;
            this.anteprima      = copyItem.anteprima;
            this.codice_colore  = copyItem.codice_colore;
            this.codice_a_barre = copyItem.codice_a_barre;
            this.descrizione    = copyItem.descrizione;
            this.direzione      = copyItem.direzione;
            this.id             = copyItem.id;
            this.idl_mq         = copyItem.idl_mq;
            this.lunghezza      = copyItem.lunghezza;
            this.marca          = copyItem.marca;
            this.misura         = copyItem.misura;
            this.misure_lxh     = copyItem.misure_lxh;
            this.numero         = copyItem.numero;
            this.perimetro      = copyItem.perimetro;
            this.peso           = copyItem.peso;
            this.peso_totale    = copyItem.peso_totale;
            this.peso_unitario  = copyItem.peso_unitario;
            this.pezzo          = copyItem.pezzo;
            this.qt             = copyItem.qt;
            this.quantita       = copyItem.quantita;
            this.tipo           = copyItem.tipo;
            this.voce           = copyItem.voce;

            this.pieceType      = copyItem.pieceType;
            this.classe         = copyItem.classe;
            this.codice         = copyItem.codice;
            this.serie          = copyItem.serie;
            this.utilizzo       = copyItem.utilizzo;

            this.trattamento_est    = copyItem.trattamento_est;
            this.trattamento_int    = copyItem.trattamento_int;
            this.trattamento_colore = copyItem.trattamento_colore;

            this.arco               = copyItem.arco;
            this.sviluppo           = copyItem.sviluppo;
            this.raggio             = copyItem.raggio;
            this.corda              = copyItem.corda;

            this.lunghezza_barra    = copyItem.lunghezza_barra;
            this.numero_barre       = copyItem.numero_barre;
            this.id_barra           = copyItem.id_barra;
            this.tipo_accessorio    = copyItem.tipo_accessorio;

            // The same List instance: adding a MacData through the copy also shows up in
            // copyItem.Lavorazioni.
            this.lavorazioni        = copyItem.lavorazioni;

            this.immagine_profilo        = copyItem.immagine_profilo;
            this.immagine_profilo_grande = copyItem.immagine_profilo_grande ;
            // Shared as well; Values on both objects refer to one list.
            this.values                  = copyItem.values;
            this.profileMirroring        = copyItem.profileMirroring;
            this.valuesNumber            = copyItem.valuesNumber;
            this.contienelavorazioni     = copyItem.contienelavorazioni;
            this.ingombro_massimo       = copyItem.ingombro_massimo;
            this.layer_ref              = copyItem.layer_ref;
        }
    }

    /// <summary>
    /// Per-page summary values. The string totals are for display text, and the double totals
    /// (UtilizzoTot, RecuperaTot, PerdereTot) are kept separately for numbers.
    /// </summary>
    public class PageData : System.ComponentModel.INotifyPropertyChanged
    {
        private string modo_riferimento;
        /// <summary>
        /// The constructor does not assign this field, so it is null, not empty, until a caller
        /// sets it.
        /// </summary>
        public string ModoRiferimento
        {
            get { return this.modo_riferimento; }
            set
            {
                this.modo_riferimento = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ModoRiferimento"));
            }
        }
        private string lunghezza_totale;
        /// <summary>
        /// String, empty by default; nothing here sums PieceData lengths into it.
        /// </summary>
        public string LunghezzaTotale
        {
            get { return this.lunghezza_totale; }
            set
            {
                this.lunghezza_totale = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("LunghezzaTotale"));
            }
        }
        private string perimetro;
        public string Perimetro
        {
            get { return this.perimetro; }
            set
            {
                this.perimetro = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Perimetro"));
            }
        }
        private string peso_totale;
        /// <summary>
        /// String; PieceData.PesoTotale is a double, so any conversion is left to the caller.
        /// </summary>
        public string PesoTotale
        {
            get { return this.peso_totale; }
            set
            {
                this.peso_totale = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PesoTotale"));
            }
        }
        private string numero_pezzi;
        /// <summary>
        /// A count held as a string, empty by default.
        /// </summary>
        public string NumeroPezzi
        {
            get { return this.numero_pezzi; }
            set
            {
                this.numero_pezzi = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("NumeroPezzi"));
            }
        }
        private string utilizzo_totale;
        /// <summary>
        /// UtilizzoTotale, RecuperaTotale and PerdereTotale are display strings that stay apart
        /// from the double fields with similar names.
        /// </summary>
        public string UtilizzoTotale
        {
            get { return this.utilizzo_totale; }
            set
            {
                this.utilizzo_totale = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("UtilizzoTotale"));
            }
        }

        private string recupera_totale;
        public string RecuperaTotale
        {
            get { return this.recupera_totale; }
            set
            {
                this.recupera_totale = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("RecuperaTotale"));
            }
        }

        private string perdere_totale;
        public string PerdereTotale
        {
            get { return this.perdere_totale; }
            set
            {
                this.perdere_totale = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PerdereTotale"));
            }
        }

        private double utilizzo_tot;
        /// <summary>
        /// Not linked to UtilizzoTotale. Setting UtilizzoTot to 85.5 leaves the string unchanged,
        /// and formatting the double into the string is up to the caller.
        /// </summary>
        public double UtilizzoTot
        {
            get { return this.utilizzo_tot; }
            set
            {
                this.utilizzo_tot = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("UtilizzoTot"));
            }
        }

        private double recupera_tot;
        /// <summary>
        /// Double, 0 by default through the language, since the constructor does not assign it.
        /// </summary>
        public double RecuperaTot
        {
            get { return this.recupera_tot; }
            set
            {
                this.recupera_tot = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("RecuperaTot"));
            }
        }

        private double perdere_tot;
        /// <summary>
        /// Double, 0 by default; no check that it sums with the other two totals to any fixed
        /// value.
        /// </summary>
        public double PerdereTot
        {
            get { return this.perdere_tot; }
            set
            {
                this.perdere_tot = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PerdereTot"));
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sets the seven string totals to empty. ModoRiferimento stays null, and the three doubles
        /// stay at their default of 0.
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
        }

    }

    /// <summary>
    /// One operation entry of the kind PieceData keeps in its Lavorazioni list. Every field is a
    /// string, including Quota and Reverse, so any numeric or flag meaning is left to the code that
    /// reads them.
    /// </summary>
    public class MacData : System.ComponentModel.INotifyPropertyChanged
    {
        private string lavorazioni;
        /// <summary>
        /// Here Lavorazioni is a single string, while on PieceData the same name is a
        /// List&lt;MacData&gt;.
        /// </summary>
        public string Lavorazioni
        {
            get { return this.lavorazioni; }
            set
            {
                this.lavorazioni = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Lavorazioni"));
            }
        }

        private string quota;
        /// <summary>
        /// A value kept as text, with no parsing here.
        /// </summary>
        public string Quota
        {
            get { return this.quota; }
            set
            {
                this.quota = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Quota"));
            }
        }

        private string macchina;
        public string Macchina
        {
            get { return this.macchina; }
            set
            {
                this.macchina = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Macchina"));
            }
        }

        private string descrizione;
        public string Descrizione
        {
            get { return this.descrizione; }
            set
            {
                this.descrizione = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Descrizione"));
            }
        }

        private string reverse;
        /// <summary>
        /// A string rather than a bool; this class puts no limit on which values it may hold.
        /// </summary>
        public string Reverse
        {
            get { return this.reverse; }
            set
            {
                this.reverse = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Reverse"));
            }
        }

        private string mactype;
        /// <summary>
        /// Free string, empty by default.
        /// </summary>
        public string MacType
        {
            get { return this.mactype; }
            set
            {
                this.mactype = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("MacType"));
            }
        }

        private string varname;
        /// <summary>
        /// String, empty by default; no format is checked.
        /// </summary>
        public string VarName
        {
            get { return this.varname; }
            set
            {
                this.varname = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("VarName"));
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// All seven strings start as string.Empty, so a bound view shows blanks rather than null.
        /// </summary>
        public MacData()
        {
            this.lavorazioni    = string.Empty;
            this.quota          = string.Empty;
            this.macchina       = string.Empty;
            this.descrizione    = string.Empty;
            this.reverse        = string.Empty;
            this.mactype        = string.Empty;
            this.varname        = string.Empty;
        }

        /// <summary>
        /// Reads the source through its public getters. Every field is an immutable string, so
        /// unlike PieceData's copy constructor this copy shares nothing mutable with the source. A
        /// null argument throws NullReferenceException, and subscribers are not copied.
        /// </summary>
        public MacData(MacData copyMacData)
        {
            this.lavorazioni    = copyMacData.Lavorazioni;
            this.quota          = copyMacData.Quota;
            this.macchina       = copyMacData.Macchina;
            this.descrizione    = copyMacData.Descrizione;
            this.reverse        = copyMacData.Reverse;
            this.mactype        = copyMacData.MacType;
            this.varname        = copyMacData.VarName;
        }
    }

    /// <summary>
    /// Record for a single bar: its length, the used, recovered and lost amounts, a chart image,
    /// profile images and descriptive codes.
    /// </summary>
    public class BarData : System.ComponentModel.INotifyPropertyChanged
    {
        private int id_barra;
        /// <summary>
        /// Int, 0 by default; PieceData.IdBarra is also an int, so values can be compared directly.
        /// </summary>
        public int IdBarra
        {
            get { return this.id_barra; }
            set
            {
                this.id_barra = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IdBarra"));
            }
        }

        private double lunghezza_barra;
        /// <summary>
        /// Double. The constructor does not assign it, so it starts at the language default of 0.
        /// </summary>
        public double LunghezzaBarra
        {
            get { return this.lunghezza_barra; }
            set
            {
                this.lunghezza_barra = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("LunghezzaBarra"));
            }
        }

        private double utilizzo;
        /// <summary>
        /// Utilizzo, Recupera and Perdere are independent doubles. Nothing checks that, for
        /// example, 5000 used, 800 recovered and 200 lost add up to LunghezzaBarra.
        /// </summary>
        public double Utilizzo
        {
            get { return this.utilizzo; }
            set
            {
                this.utilizzo = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Utilizzo"));
            }
        }

        private double recupera;
        public double Recupera
        {
            get { return this.recupera; }
            set
            {
                this.recupera = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Recupera"));
            }
        }

        private double perdere;
        public double Perdere
        {
            get { return this.perdere; }
            set
            {
                this.perdere = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Perdere"));
            }
        }

        private System.Windows.Media.Imaging.BitmapImage grafico;
        /// <summary>
        /// Created empty in the constructor, with no source, so it is non-null until replaced.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage Grafico
        {
            get { return this.grafico; }
            set
            {
                this.grafico = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Grafico"));
            }
        }

        private int numero_barre;
        /// <summary>
        /// Int here, while PieceData.NumeroBarre is a string.
        /// </summary>
        public int NumeroBarre
        {
            get { return this.numero_barre; }
            set
            {
                this.numero_barre = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("NumeroBarre"));
            }
        }

        private bool arco;
        /// <summary>
        /// Plain flag, false by default; no arc geometry fields exist on this class.
        /// </summary>
        public bool Arco
        {
            get { return this.arco; }
            set
            {
                this.arco = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Arco"));
            }
        }

        private string codice;
        public string Codice
        {
            get { return this.codice; }
            set
            {
                this.codice = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Codice"));
            }
        }

        private string codice_alt;
        /// <summary>
        /// A second code string next to Codice; both are empty by default and unrelated in this
        /// code.
        /// </summary>
        public string CodiceAlt
        {
            get { return this.codice_alt; }
            set
            {
                this.codice_alt = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CodiceAlt"));
            }
        }

        private string descrizione;
        /// <summary>
        /// Not assigned in the constructor, so it is null until set.
        /// </summary>
        public string Descrizione
        {
            get { return this.descrizione; }
            set
            {
                this.descrizione = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Descrizione"));
            }
        }

        private string serie;
        public string Serie
        {
            get { return this.serie; }
            set
            {
                this.serie = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Serie"));
            }
        }

        private string trattamento_est;
        public string TrattamentoEst
        {
            get { return this.trattamento_est; }
            set
            {
                this.trattamento_est = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("TrattamentoEst"));
            }
        }

        private string trattamento_int;
        public string TrattamentoInt
        {
            get { return this.trattamento_int; }
            set
            {
                this.trattamento_int = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("TrattamentoInt"));
            }
        }

        private int separa;
        /// <summary>
        /// Int, 0 by default; no range is enforced here.
        /// </summary>
        public int Separa
        {
            get { return this.separa; }
            set
            {
                this.separa = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Separa"));
            }
        }


        private System.Windows.Media.Imaging.BitmapImage immagine_profilo;
        /// <summary>
        /// Set to an empty, sourceless BitmapImage in the constructor, like ImmagineProfiloGrande
        /// below.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage ImmagineProfilo
        {
            get { return this.immagine_profilo; }
            set
            {
                this.immagine_profilo = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ImmagineProfilo"));
            }
        }

        private System.Windows.Media.Imaging.BitmapImage immagine_profilo_grande;
        public System.Windows.Media.Imaging.BitmapImage ImmagineProfiloGrande
        {
            get { return this.immagine_profilo_grande; }
            set
            {
                this.immagine_profilo_grande = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ImmagineProfiloGrande"));
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sets numbers to 0, the flag to false, most strings to empty, and the three images to new
        /// empty instances. LunghezzaBarra, Descrizione and Serie are handled as noted on their
        /// fields.
        /// </summary>
        public BarData()
        {
            this.id_barra       = 0;
            this.utilizzo       = 0;
            this.recupera       = 0;
            this.perdere        = 0;
            this.grafico        = new System.Windows.Media.Imaging.BitmapImage();

            this.numero_barre   = 0;
            this.arco           = false;
            this.codice         = string.Empty;
            this.codice_alt     = string.Empty;
            // Serie is set to empty here, but Descrizione is not, so the two differ in default:
            // empty versus null.
            this.serie          = string.Empty;

            this.trattamento_est = string.Empty;
            this.trattamento_int = string.Empty;
            this.separa = 0;
            this.immagine_profilo = new System.Windows.Media.Imaging.BitmapImage();
            this.immagine_profilo_grande = new System.Windows.Media.Imaging.BitmapImage();
        }
    }

    /// <summary>
    /// A mutable struct with public fields, so it is copied on assignment. Changing a copy read out
    /// of a List&lt;ColFields&gt; does not change the entry in the list, and a default instance has
    /// a null title, false and 0.
    /// </summary>
    public struct ColFields
    {
        /// <summary>
        /// A null default unless set, since a struct's fields are zero-initialised.
        /// </summary>
        public string   title;
        public bool     isVisible;
        /// <summary>
        /// An int with no range check; 0 in a default instance.
        /// </summary>
        public int      col;
    }

    /// <summary>
    /// Column-title keys as const strings. Const values are compiled into every caller, so changing
    /// one requires recompiling the code that uses it, and ordinary string equality against them is
    /// case-sensitive.
    /// </summary>
    public static class ConfigColMacTitle
    {
        /// <summary>
        /// Stored in upper case; a comparison against lower-case or mixed-case text with == will
        /// not match.
        /// </summary>
        public const string DESCR   = "DESCR";
        public const string LAVORAZIONI   = "LAVORAZIONI";
        public const string MACCHINA = "MACCHINA";
        public const string QUOTA = "QUOTA";
    }
}
