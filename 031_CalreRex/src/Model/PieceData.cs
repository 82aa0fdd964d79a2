/*
 * Holds one row of piece data for a WPF view as a mutable record of string, numeric and collection
 * fields. Each field is exposed through a property whose setter stores the value and then raises
 * PropertyChanged with the property's name, so bound controls refresh. The default constructor
 * gives every field a non-null starting value, and the copy constructor copies every field from
 * another instance. Equality depends on the Id string alone. SelectedLayer and the pieceType
 * auto-property are the only setters that raise no notification.
 */
namespace CalreRex.Model {
	using System.ComponentModel;
	using System.Windows.Media.Imaging;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using DorraLor.Core.FPPro;

	public class PieceData : INotifyPropertyChanged {
		/// <summary>
		/// Raised by the notifying setters after the new value is stored. It fires on every
		/// assignment, even when the new value equals the old one.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Auto-property with no notification, so a bound view is not told when it changes. The
		/// default constructor sets it to FPReaderType.Profiles.
		/// </summary>
		public FPReaderType pieceType {
			get; set;
		}

		/// <summary>
		/// Writes the backing fields directly, so construction raises no PropertyChanged. Strings
		/// start empty, numbers start at 0 and Arco starts false. Lists, the MacData collection and
		/// both images start as new empty instances, so none of the getters returns null on a fresh
		/// object.
		/// </summary>
		public PieceData() {
			angolo = string.Empty;
			angolo_3D = string.Empty;
			anteprima = string.Empty;
			codice_colore = string.Empty;
			codice_a_barre = string.Empty;
			descrizione = string.Empty;
			direzione = string.Empty;
			id = string.Empty;
			idl_mq = string.Empty;
			lunghezza = 0;
			marca = string.Empty;
			misura = string.Empty;
			misure_lxh = string.Empty;
			numero = 0;
			perimetro = string.Empty;
			peso = 0;
			peso_totale = string.Empty;
			peso_unitario = 0;
			pezzo = string.Empty;
			qt = 0;
			quantita = 0;
			tipo = string.Empty;
			voce = string.Empty;
			// Every new piece starts as Profiles, so callers that build another kind have to set
			// pieceType after construction.
			pieceType = FPReaderType.Profiles;
			classe = string.Empty;
			codice = string.Empty;
			codice_grezzo = string.Empty;
			serie = string.Empty;
			utilizzo = string.Empty;
			trattamento_est = string.Empty;
			trattamento_int = string.Empty;
			trattamento_colore = string.Empty;
			arco = false;
			sviluppo = string.Empty;
			raggio = 0;
			corda = 0;
			lunghezza_barra = string.Empty;
			numero_barre = string.Empty;
			id_barra = 0;
			tipo_accessorio = string.Empty;
			lavorazioni = new ObservableCollection<MacData>();
			// A BitmapImage with no source is created instead of leaving the field null, so
			// bindings receive an image object that shows nothing.
			immagine_profilo = new BitmapImage();
			immagine_profilo_grande = new BitmapImage();
			values = new List<double>();
			profileMirroring = 0;
			valuesNumber = 0;
			contienelavorazioni = 0;
			ingombro_massimo = string.Empty;
			// layer_ref and selectedLayer both start empty, and nothing in this class requires
			// SelectedLayer to be an entry of LayerRef.
			layer_ref = new List<string>();
			selectedLayer = string.Empty;
		}

		/// <summary>
		/// Copies field by field without calling the setters, so no events fire, and the new
		/// instance starts with no PropertyChanged subscribers of its own. A null copyItem throws
		/// NullReferenceException on the first read.
		/// </summary>
		public PieceData(PieceData copyItem) {
			angolo = copyItem.angolo;
			angolo_3D = copyItem.angolo_3D;
			anteprima = copyItem.anteprima;
			codice_colore = copyItem.codice_colore;
			codice_a_barre = copyItem.codice_a_barre;
			descrizione = copyItem.descrizione;
			direzione = copyItem.direzione;
			id = copyItem.id;
			idl_mq = copyItem.idl_mq;
			lunghezza = copyItem.lunghezza;
			marca = copyItem.marca;
			misura = copyItem.misura;
			misure_lxh = copyItem.misure_lxh;
			numero = copyItem.numero;
			perimetro = copyItem.perimetro;
			peso = copyItem.peso;
			peso_totale = copyItem.peso_totale;
			peso_unitario = copyItem.peso_unitario;
			pezzo = copyItem.pezzo;
			qt = copyItem.qt;
			quantita = copyItem.quantita;
			tipo = copyItem.tipo;
			voce = copyItem.voce;
			// pieceType is copied as well, so the copy keeps the source's kind rather than the
			// Profiles default.
			pieceType = copyItem.pieceType;
			classe = copyItem.classe;
			codice = copyItem.codice;
			codice_grezzo = copyItem.codice_grezzo;
			serie = copyItem.serie;
			utilizzo = copyItem.utilizzo;
			trattamento_est = copyItem.trattamento_est;
			trattamento_int = copyItem.trattamento_int;
			trattamento_colore = copyItem.trattamento_colore;
			arco = copyItem.arco;
			sviluppo = copyItem.sviluppo;
			raggio = copyItem.raggio;
			corda = copyItem.corda;
			lunghezza_barra = copyItem.lunghezza_barra;
			numero_barre = copyItem.numero_barre;
			id_barra = copyItem.id_barra;
			tipo_accessorio = copyItem.tipo_accessorio;
			// These are reference assignments: lavorazioni, both images, values and layer_ref end
			// up shared with copyItem. Adding a MacData or a value through either instance
			// therefore changes both. Strings and numbers need no such care.
			lavorazioni = copyItem.lavorazioni;
			immagine_profilo = copyItem.immagine_profilo;
			immagine_profilo_grande = copyItem.immagine_profilo_grande;
			values = copyItem.values;
			profileMirroring = copyItem.profileMirroring;
			valuesNumber = copyItem.valuesNumber;
			contienelavorazioni = copyItem.contienelavorazioni;
			ingombro_massimo = copyItem.ingombro_massimo;
			layer_ref = copyItem.layer_ref;
			selectedLayer = copyItem.selectedLayer;
		}

		/// <summary>
		/// Backing fields, one per property below. Similar-looking fields differ in type:
		/// peso_totale, lunghezza_barra and numero_barre are strings, while peso, lunghezza and
		/// numero are numeric.
		/// </summary>
		private string angolo;
		private string angolo_3D;
		private string anteprima;
		private bool arco;
		private string classe;
		private string codice;
		private string codice_grezzo;
		private string codice_colore;
		private string codice_a_barre;
		private double corda;
		private string descrizione;
		private string direzione;
		private string id;
		private int id_barra;
		private string idl_mq;
		private double lunghezza;
		private string lunghezza_barra;
		private string marca;
		private string misura;
		private string misure_lxh;
		private int numero;
		private string numero_barre;
		private string perimetro;
		private double peso;
		private string peso_totale;
		private double peso_unitario;
		private string pezzo;
		private double qt;
		private int quantita;
		private double raggio;
		private string serie;
		private string sviluppo;
		private string tipo;
		private string tipo_accessorio;
		private string trattamento_est;
		private string trattamento_int;
		private string trattamento_colore;
		private string utilizzo;
		private string voce;
		private ObservableCollection<MacData> lavorazioni;
		private BitmapImage immagine_profilo;
		private BitmapImage immagine_profilo_grande;
		private List<double> values;
		/// <summary>
		/// A short, unlike the int counters next to it. The class applies no range check to it.
		/// </summary>
		private short profileMirroring;
		/// <summary>
		/// Set independently of values. Nothing in this class keeps it equal to values.Count.
		/// </summary>
		private int valuesNumber;
		/// <summary>
		/// An int that is assigned on its own and is not derived from lavorazioni.
		/// </summary>
		private int contienelavorazioni;
		private string ingombro_massimo;
		private List<string> layer_ref;
		private string selectedLayer;

		public string Angolo { // ANGOLO_2
			get {
				return angolo;
			}
			set {
				angolo = value;
				// The null check skips raising the event when there are no subscribers. The string
				// passed must match the property name exactly; if the property is renamed and the
				// string is not, bindings to it stop updating.
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Angolo"));
			}
		}

		public string Angolo3D {
			get {
				return angolo_3D;
			}
			set {
				angolo_3D = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Angolo3D"));
			}
		}

		public string Anteprima {
			get {
				return anteprima;
			}
			set {
				anteprima = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Anteprima"));
			}
		}

		public string CodiceColore {
			get {
				return codice_colore;
			}
			set {
				codice_colore = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("CodiceColore"));
			}
		}

		public string CodiceABarre {
			get {
				return codice_a_barre;
			}
			set {
				codice_a_barre = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("CodiceABarre"));
			}
		}

		public string Descrizione { // DESCRIZIONE_6
			get {
				return descrizione;
			}
			set {
				descrizione = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Descrizione"));
			}
		}

		public string Direzione {
			get {
				return direzione;
			}
			set {
				direzione = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Direzione"));
			}
		}

		public string Id { // ID
			get {
				return id;
			}
			set {
				id = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Id"));
			}
		}

		public string IdlMq { // IDL_MQ
			get {
				return idl_mq;
			}
			set {
				idl_mq = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("IdlMq"));
			}
		}

		/// <summary>
		/// A double, while LunghezzaBarra further down holds its figure as a string.
		/// </summary>
		public double Lunghezza { // LUNGHEZZA
			get {
				return lunghezza;
			}
			set {
				lunghezza = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Lunghezza"));
			}
		}

		public string Marca { // MARCA
			get {
				return marca;
			}
			set {
				marca = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Marca"));
			}
		}

		public string Misura { // MISURA_2
			get {
				return misura;
			}
			set {
				misura = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Misura"));
			}
		}

		public string MisureLxH { // MISURE_LxH
			get {
				return misure_lxh;
			}
			set {
				misure_lxh = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("MisureLxH"));
			}
		}

		/// <summary>
		/// Numero and Quantita are ints, so they cannot hold fractions, whereas Qt is a double.
		/// </summary>
		public int Numero { // NUMERO
			get {
				return numero;
			}
			set {
				numero = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Numero"));
			}
		}

		public string Perimetro {
			get {
				return perimetro;
			}
			set {
				perimetro = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Perimetro"));
			}
		}

		public double Peso { // PESO
			get {
				return peso;
			}
			set {
				peso = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Peso"));
			}
		}

		/// <summary>
		/// Not computed from Peso, PesoUnitario or Quantita. Each of these is assigned separately,
		/// and a change to one does not update the others.
		/// </summary>
		public string PesoTotale { // PESO_TOTALE
			get {
				return peso_totale;
			}
			set {
				peso_totale = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("PesoTotale"));
			}
		}

		public double PesoUnitario { // PESO_UNITARIO
			get {
				return peso_unitario;
			}
			set {
				peso_unitario = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("PesoUnitario"));
			}
		}

		public string Pezzo { // PEZZO
			get {
				return pezzo;
			}
			set {
				pezzo = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Pezzo"));
			}
		}

		/// <summary>
		/// Qt and Quantita are separate fields, and neither is derived from the other.
		/// </summary>
		public double Qt { // QT
			get {
				return qt;
			}
			set {
				qt = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Qt"));
			}
		}

		public int Quantita { // QUANTITA
			get {
				return quantita;
			}
			set {
				quantita = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Quantita"));
			}
		}

		public string Tipo { // TIPO
			get {
				return tipo;
			}
			set {
				tipo = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Tipo"));
			}
		}

		public string Voce { // VOCE
			get {
				return voce;
			}
			set {
				voce = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Voce"));
			}
		}

		// Solo profili
		public string Classe {
			// The groupings marked Solo profili, Solo archi and Solo accessori are not enforced.
			// Any instance accepts any of these properties, whatever its pieceType.
			get {
				return classe;
			}
			set {
				classe = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Classe"));
			}
		}

		public string Codice {
			get {
				return codice;
			}
			set {
				codice = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Codice"));
			}
		}

		public string CodiceGrezzo {
			get {
				return codice_grezzo;
			}
			set {
				codice_grezzo = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("CodiceGrezzo"));
			}
		}

		public string Serie {
			get {
				return serie;
			}
			set {
				serie = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Serie"));
			}
		}

		public string Utilizzo {
			get {
				return utilizzo;
			}
			set {
				utilizzo = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Utilizzo"));
			}
		}

		public string TrattamentoColore {
			get {
				return trattamento_colore;
			}
			set {
				trattamento_colore = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("TrattamentoColore"));
			}
		}

		public string TrattamentoEst {
			get {
				return trattamento_est;
			}
			set {
				trattamento_est = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("TrattamentoEst"));
			}
		}

		public string TrattamentoInt {
			get {
				return trattamento_int;
			}
			set {
				trattamento_int = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("TrattamentoInt"));
			}
		}

		public bool Arco {
			get {
				return arco;
			}
			// A plain flag. Setting it neither clears nor requires Sviluppo, Raggio or Corda.
			set {
				arco = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Arco"));
			}
		}

		// Solo archi
		public string Sviluppo { // SVILUPPO_ABR
			get {
				return sviluppo;
			}
			set {
				sviluppo = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Sviluppo"));
			}
		}

		/// <summary>
		/// A double, while Sviluppo just above is a string.
		/// </summary>
		public double Raggio { // RGGIO_ARC_ABR
			get {
				return raggio;
			}
			set {
				raggio = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Raggio"));
			}
		}

		public double Corda { // CORDA_ARC
			get {
				return corda;
			}
			set {
				corda = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Corda"));
			}
		}

		// Solo accessori
		public string LunghezzaBarra { // LUNGHEZZA_BARRA
			get {
				return lunghezza_barra;
			}
			set {
				lunghezza_barra = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("LunghezzaBarra"));
			}
		}

		public string NumeroBarre { // NUMERO_BARRE
			get {
				return numero_barre;
			}
			set {
				numero_barre = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("NumeroBarre"));
			}
		}

		/// <summary>
		/// An int, while NumeroBarre and LunghezzaBarra above are strings.
		/// </summary>
		public int IdBarra { // ID_BARRA
			get {
				return id_barra;
			}
			set {
				id_barra = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("IdBarra"));
			}
		}

		public string TipoAccessorio { // TIPO_ACC
			get {
				return tipo_accessorio;
			}
			set {
				tipo_accessorio = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("TipoAccessorio"));
			}
		}

		public ObservableCollection<MacData> Lavorazioni {
			get {
				return lavorazioni;
			}
			// Assigning a new collection raises Lavorazioni. Adding or removing MacData items
			// raises the collection's own CollectionChanged, not PropertyChanged on this object.
			set {
				lavorazioni = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Lavorazioni"));
			}
		}

		public BitmapImage ImmagineProfilo {
			get {
				return immagine_profilo;
			}
			set {
				immagine_profilo = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("ImmagineProfilo"));
			}
		}
		public BitmapImage ImmagineProfiloGrande {
			get {
				return immagine_profilo_grande;
			}
			set {
				immagine_profilo_grande = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("ImmagineProfiloGrande"));
			}
		}

		public List<double> Values {
			get {
				return values;
			}
			// Values is a plain List, so Add or Remove on it notifies nobody. A bound view
			// refreshes only when a new list is assigned through this setter.
			set {
				values = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Values") );
			}
		}

		public short ProfileMirroring {
			get {
				return profileMirroring;
			}
			set {
				profileMirroring = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("ProfileMirroring"));
			}
		}

		public int ValuesNumber {
			get {
				return valuesNumber;
			}
			set {
				// Not refreshed when Values changes; the caller has to set both.
				valuesNumber = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("ValuesNumber"));
			}
		}

		public int ContieneLavorazioni {
			get {
				return contienelavorazioni;
			}
			set {
				contienelavorazioni = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("ContieneLavorazioni"));
			}
		}

		public string IngombroMassimo { // INGOMBRO_MASSIMO
			get {
				return ingombro_massimo;
			}
			set {
				ingombro_massimo = value;
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("IngombroMassimo"));
			}
		}

		public List<string> LayerRef {
			get {
				return layer_ref;
			}
			set {
				// Same as Values: changes to the list's contents raise nothing, and only assigning
				// a new list notifies bound views.
				layer_ref = value;
				
				if (PropertyChanged != null) {
					PropertyChanged(this, new PropertyChangedEventArgs("LayerRef"));
				}
				
			}
		}
		public string SelectedLayer {
			get {
				return selectedLayer;
			}
			set {
				// A null value is ignored and the previous layer is kept, and an equal value is
				// skipped. No PropertyChanged is raised, so a view bound to SelectedLayer does not
				// see changes made from code.
				if (value != null && selectedLayer != value) {
					selectedLayer = value;
				}
			}
		}

		/// <summary>
		/// Two pieces are equal when their Id strings match. Null or an object of any other
		/// type is never equal.
		/// </summary>
		public override bool Equals(object Other) {
			// The as cast yields null for a null argument or a non-PieceData argument, and the
			// method then returns false.
			PieceData tp = Other as PieceData;

			// Uses ordinal, case-sensitive string comparison and ignores every other field,
			// including pieceType. For example, two rows with Id "A1" count as equal in
			// List.Contains, IndexOf and Remove.
			return tp != null && id.Equals(tp.id);
		}
	}
}
