/*
 * Builds a typed ADO.NET data set with eleven DataTable subclasses, each with a fixed, ordered
 * list of named columns. The constructor adds every table to Tables and keeps it in a field behind
 * a read-only property. Each table makes its rows through NewRowFromBuilder, so they come out as
 * the matching DataRow subclass, whose properties read or write one column by name and cast it to
 * the column's type. A caller makes a row with the New…Row method, sets its properties, then adds
 * it with Add…Row. No key, constraint or relation is declared, so the tables are linked only by
 * matching values.
 */
using System;
using System.Data;

namespace FPOffer.DATA_EXCHANGE
{
    /// <summary>
    /// Typed data set that XML_TO_DATASET fills from the offer XML and the reports print: one table
    /// per XML table, with the columns XML_TO_DATASET.fillDataTable_* write.
    /// </summary>
    [Serializable]
    public partial class DataSet_Report : DataSet
    {
        /// <summary>
        /// Each field holds the same table instance that the constructor adds to Tables. The typed
        /// properties return these fields rather than looking a table up by name, so a table
        /// reached through a property and through Tables[name] is one object.
        /// </summary>
        private ConfigReportDataTable tableConfigReport;
        /// <summary>
        /// Preventivi is the only table here with the totals columns (TotImponibile, TotIVA,
        /// TotGenerale and the rest), all held as text.
        /// </summary>
        private PreventiviDataTable tablePreventivi;
        private VociPreventiviDataTable tableVociPreventivi;
        /// <summary>
        /// The Jif table is the one table in the set with a bool column (FpPro) and several decimal
        /// columns; the others are mostly text.
        /// </summary>
        private VociPreventiviJifDataTable tableVociPreventiviJif;
        private VariantiVociPrevDataTable tableVariantiVociPrev;
        private ContattiDataTable tableContatti;
        /// <summary>
        /// Ditta has no IdPrev or CodCon column, so nothing in its rows ties it to a given
        /// Preventivi row.
        /// </summary>
        private DittaDataTable tableDitta;
        private SerieDataTable tableSerie;
        private SpesePreventiviDataTable tableSpesePreventivi;
        private MarcaturaCEDataTable tableMarcaturaCE;
        /// <summary>
        /// Last field set by the constructor and last table added, so it sits at Tables[10].
        /// </summary>
        private VociIVADataTable tableVociIVA;

        /// <summary>
        /// Creates all eleven tables, in a fixed order, each with its full column list, so a new
        /// DataSet_Report already has its complete schema and no rows. Nothing here reads from a
        /// file, a database or XML; the tables start empty.
        /// </summary>
        public DataSet_Report()
        {
            // DataSetName becomes the root element name when the set is written with WriteXml or
            // WriteXmlSchema, so changing it changes the XML the set produces.
            this.DataSetName = "DataSet_Report";
            // Each table is built first and then added; the field and Tables end up holding the
            // same instance, which is what the typed properties return.
            this.tableConfigReport = new ConfigReportDataTable();
            // Tables.Add throws DuplicateNameException for a second table with the same name; the
            // eleven names passed to the table constructors are all different, so none of these
            // adds fails. The add order fixes the indices: ConfigReport is Tables[0].
            base.Tables.Add(this.tableConfigReport);
            this.tablePreventivi = new PreventiviDataTable();
            // Preventivi is added second, so it is Tables[1]; code that walks Tables by index sees
            // the order of these adds.
            base.Tables.Add(this.tablePreventivi);
            this.tableVociPreventivi = new VociPreventiviDataTable();
            base.Tables.Add(this.tableVociPreventivi);
            this.tableVociPreventiviJif = new VociPreventiviJifDataTable();
            base.Tables.Add(this.tableVociPreventiviJif);
            this.tableVariantiVociPrev = new VariantiVociPrevDataTable();
            base.Tables.Add(this.tableVariantiVociPrev);
            this.tableContatti = new ContattiDataTable();
            // Contatti is Tables[5]; its CodCon column has the same name as a column of
            // Preventivi, but no relation between the two is declared.
            base.Tables.Add(this.tableContatti);
            this.tableDitta = new DittaDataTable();
            base.Tables.Add(this.tableDitta);
            this.tableSerie = new SerieDataTable();
            // Serie is Tables[7], added after Ditta and before SpesePreventivi.
            base.Tables.Add(this.tableSerie);
            this.tableSpesePreventivi = new SpesePreventiviDataTable();
            base.Tables.Add(this.tableSpesePreventivi);
            this.tableMarcaturaCE = new MarcaturaCEDataTable();
            base.Tables.Add(this.tableMarcaturaCE);
            this.tableVociIVA = new VociIVADataTable();
            // VociIVA is added last, at Tables[10]; a table added after it would get index 11 and
            // leave the earlier indices as they are.
            base.Tables.Add(this.tableVociIVA);
        }

        /// <summary>
        /// Each property only returns its field and has no setter, so callers cannot swap a table
        /// out; they change rows inside the table instead.
        /// </summary>
        public ConfigReportDataTable ConfigReport { get { return this.tableConfigReport; } }
        /// <summary>
        /// Returns the typed Preventivi table, whose indexer and Add method work with PreventiviRow
        /// instead of plain DataRow.
        /// </summary>
        public PreventiviDataTable Preventivi { get { return this.tablePreventivi; } }
        public VociPreventiviDataTable VociPreventivi { get { return this.tableVociPreventivi; } }
        /// <summary>
        /// Gives the typed VociPreventiviJif table, the one whose Item column is decimal, unlike
        /// the int Item of VociPreventivi and the string Item of VariantiVociPrev and MarcaturaCE.
        /// </summary>
        public VociPreventiviJifDataTable VociPreventiviJif { get { return this.tableVociPreventiviJif; } }
        public VariantiVociPrevDataTable VariantiVociPrev { get { return this.tableVariantiVociPrev; } }
        public ContattiDataTable Contatti { get { return this.tableContatti; } }
        public DittaDataTable Ditta { get { return this.tableDitta; } }
        public SerieDataTable Serie { get { return this.tableSerie; } }
        public SpesePreventiviDataTable SpesePreventivi { get { return this.tableSpesePreventivi; } }
        public MarcaturaCEDataTable MarcaturaCE { get { return this.tableMarcaturaCE; } }
        /// <summary>
        /// The last typed accessor; there is one for each of the eleven tables.
        /// </summary>
        public VociIVADataTable VociIVA { get { return this.tableVociIVA; } }

        /// <summary>
        /// Returns a new DataSet_Report rather than a plain DataSet, so the result still has the
        /// typed tables, the typed properties and the typed row classes.
        /// </summary>
        public override DataSet Clone()
        {
            // The new instance already holds all eleven empty tables with their columns, because
            // its constructor builds them.
            DataSet_Report cln = new DataSet_Report();
            // Merge matches tables and columns by name, which is why every table constructor
            // passes its fixed name to DataTable; whatever the merge brings in lands in the typed
            // tables built on the line above.
            cln.Merge(this.Copy().Clone());
            return cln;
        }

        public partial class ConfigReportDataTable : DataTable
        {
            /// <summary>
            /// The name passed to base becomes TableName; Tables lookups, Merge and XML reading and
            /// writing all use it, so it must stay the same string as the one in the row exception
            /// messages.
            /// </summary>
            public ConfigReportDataTable() : base("ConfigReport")
            {
                // Nine text columns, in the order that sets ItemArray: for a ConfigReport row,
                // ItemArray[0] is IdReport and ItemArray[8] is STATE_ROW. Every column keeps the
                // DataColumn defaults, so it allows DBNull and a new row starts with DBNull in
                // each of them.
                this.Columns.Add(new DataColumn("IdReport", typeof(string)));
                this.Columns.Add(new DataColumn("DecrReport", typeof(string)));
                this.Columns.Add(new DataColumn("Fornitore", typeof(string)));
                this.Columns.Add(new DataColumn("SwCaller", typeof(string)));
                this.Columns.Add(new DataColumn("Language", typeof(string)));
                // PrezzoLordo is declared as string, so whatever is stored there is text, not a
                // number; a sort on it compares characters, so "100" comes before "20".
                this.Columns.Add(new DataColumn("PrezzoLordo", typeof(string)));
                this.Columns.Add(new DataColumn("Valuta", typeof(string)));
                this.Columns.Add(new DataColumn("Disclaimer", typeof(string)));
                // STATE_ROW is an ordinary text column and is unrelated to DataRow.RowState;
                // adding, changing or accepting a row changes RowState but leaves this column as
                // it was set.
                this.Columns.Add(new DataColumn("STATE_ROW", typeof(string)));
            }

            /// <summary>
            /// The cast holds because this table makes its rows through NewRowFromBuilder. An index
            /// outside 0 to Rows.Count - 1 throws IndexOutOfRangeException from the row collection.
            /// </summary>
            public ConfigReportRow this[int index] { get { return (ConfigReportRow)this.Rows[index]; } }

            /// <summary>
            /// NewRow gives a detached row that has this table's columns but is not yet in Rows; it
            /// only shows up in the table after AddConfigReportRow.
            /// </summary>
            public ConfigReportRow NewConfigReportRow() { return (ConfigReportRow)this.NewRow(); }

            /// <summary>
            /// Rows.Add throws ArgumentException when the row already belongs to a table, this one
            /// included, so one row object cannot be added twice. No key is declared, so two rows
            /// with the same IdReport are both accepted.
            /// </summary>
            public void AddConfigReportRow(ConfigReportRow row) { this.Rows.Add(row); }

            /// <summary>
            /// DataTable calls this whenever it needs a new row, for NewRow as well as for loading
            /// and merging, so every row of this table is a ConfigReportRow and the indexer's cast
            /// holds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ConfigReportRow(builder); }

            /// <summary>
            /// Tells DataTable which row class this table uses; it has to name the same class that
            /// NewRowFromBuilder creates.
            /// </summary>
            protected override Type GetRowType() { return typeof(ConfigReportRow); }

            /// <summary>
            /// DataTable.Clone and Copy call this to make the new table, so a copy of this table is
            /// again a ConfigReportDataTable with the typed indexer and methods.
            /// </summary>
            protected override DataTable CreateInstance() { return new ConfigReportDataTable(); }
        }

        public partial class ConfigReportRow : DataRow
        {
            /// <summary>
            /// The constructor is internal and takes the builder that DataTable passes in, so rows
            /// are made through NewConfigReportRow and not with new from outside the assembly.
            /// </summary>
            internal ConfigReportRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// The getter casts the stored object to string. A column that has never been set holds
            /// DBNull, the cast throws InvalidCastException, and the catch turns that into
            /// StrongTypingException with the cast error as its inner exception.
            /// </summary>
            public string IdReport
            {
                get
                {
                    // The column is found by name on every call, so a renamed column in the table
                    // constructor must be renamed here too; otherwise the lookup throws
                    // ArgumentException, which the catch does not handle.
                    try { return (string)this["IdReport"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IdReport' in table 'ConfigReport' is DBNull.", e); }
                }
                // Goes through the DataRow indexer, so the row's change tracking applies: on a row
                // that is already in the table, the new value becomes the current version and
                // RowState turns to Modified.
                set { this["IdReport"] = value; }
            }

            /// <summary>
            /// DataRow.IsNull is true only for DBNull; an empty string is a value, so after
            /// IdReport = "" this returns false and the getter returns "". Check this before the
            /// getter to avoid the exception.
            /// </summary>
            public bool IsIdReportNull() { return this.IsNull("IdReport"); }

            public string DecrReport
            {
                get
                {
                    try { return (string)this["DecrReport"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DecrReport' in table 'ConfigReport' is DBNull.", e); }
                }
                set { this["DecrReport"] = value; }
            }

            public bool IsDecrReportNull() { return this.IsNull("DecrReport"); }

            public string Fornitore
            {
                get
                {
                    try { return (string)this["Fornitore"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Fornitore' in table 'ConfigReport' is DBNull.", e); }
                }
                set { this["Fornitore"] = value; }
            }

            public bool IsFornitoreNull() { return this.IsNull("Fornitore"); }

            public string SwCaller
            {
                get
                {
                    try { return (string)this["SwCaller"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SwCaller' in table 'ConfigReport' is DBNull.", e); }
                }
                set { this["SwCaller"] = value; }
            }

            public bool IsSwCallerNull() { return this.IsNull("SwCaller"); }

            /// <summary>
            /// Language is held as plain text; nothing in the row class checks its content, so any
            /// string, the empty one included, is accepted.
            /// </summary>
            public string Language
            {
                get
                {
                    // A deleted row throws DeletedRowInaccessibleException on this read; only
                    // InvalidCastException is caught, so that exception reaches the caller
                    // unchanged.
                    try { return (string)this["Language"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Language' in table 'ConfigReport' is DBNull.", e); }
                }
                set { this["Language"] = value; }
            }

            public bool IsLanguageNull() { return this.IsNull("Language"); }

            public string PrezzoLordo
            {
                get
                {
                    try { return (string)this["PrezzoLordo"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PrezzoLordo' in table 'ConfigReport' is DBNull.", e); }
                }
                set { this["PrezzoLordo"] = value; }
            }

            public bool IsPrezzoLordoNull() { return this.IsNull("PrezzoLordo"); }

            public string Valuta
            {
                get
                {
                    try { return (string)this["Valuta"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Valuta' in table 'ConfigReport' is DBNull.", e); }
                }
                set { this["Valuta"] = value; }
            }

            public bool IsValutaNull() { return this.IsNull("Valuta"); }

            /// <summary>
            /// Disclaimer is text like the other columns; long strings are accepted, since the
            /// column keeps the default MaxLength of -1, meaning no limit.
            /// </summary>
            public string Disclaimer
            {
                get
                {
                    try { return (string)this["Disclaimer"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Disclaimer' in table 'ConfigReport' is DBNull.", e); }
                }
                set { this["Disclaimer"] = value; }
            }

            public bool IsDisclaimerNull() { return this.IsNull("Disclaimer"); }

            /// <summary>
            /// Every table in the set ends with a STATE_ROW column and its row class ends with this
            /// same property and null test.
            /// </summary>
            public string STATE_ROW
            {
                get
                {
                    try { return (string)this["STATE_ROW"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'STATE_ROW' in table 'ConfigReport' is DBNull.", e); }
                }
                set { this["STATE_ROW"] = value; }
            }

            /// <summary>
            /// Same DBNull test as the other Is…Null methods; since all columns allow DBNull, a new
            /// row returns true here until STATE_ROW is set.
            /// </summary>
            public bool IsSTATE_ROWNull() { return this.IsNull("STATE_ROW"); }
        }

        public partial class PreventiviDataTable : DataTable
        {
            /// <summary>
            /// Twenty-seven text columns; Preventivi is the widest table of the set. ItemArray
            /// follows this order, so ItemArray[0] is IdPrev and ItemArray[26] is STATE_ROW.
            /// </summary>
            public PreventiviDataTable() : base("Preventivi")
            {
                // IdPrev is a plain column, not a primary key, so Rows.Find cannot be used on this
                // table and duplicate ids are accepted.
                this.Columns.Add(new DataColumn("IdPrev", typeof(string)));
                // Dates are stored as strings here, so comparing or sorting DataPrev or DataCons
                // compares text, not calendar order, unless every value uses one fixed-width
                // year-first format.
                this.Columns.Add(new DataColumn("DataPrev", typeof(string)));
                // CodCon has the same name as the first column of Contatti; with no DataRelation
                // declared, a Preventivi row and its Contatti row are matched only by equal
                // strings, so "7" and "07" do not match.
                this.Columns.Add(new DataColumn("CodCon", typeof(string)));
                this.Columns.Add(new DataColumn("Note", typeof(string)));
                this.Columns.Add(new DataColumn("Ordine", typeof(string)));
                this.Columns.Add(new DataColumn("DenRifCli", typeof(string)));
                this.Columns.Add(new DataColumn("DataCons", typeof(string)));
                this.Columns.Add(new DataColumn("Revisione", typeof(string)));
                this.Columns.Add(new DataColumn("Utente", typeof(string)));
                this.Columns.Add(new DataColumn("CantDen", typeof(string)));
                this.Columns.Add(new DataColumn("CantInd", typeof(string)));
                this.Columns.Add(new DataColumn("CantCitta", typeof(string)));
                // All total columns are strings, so this class does no arithmetic; a DataView sort
                // on TotGenerale puts "1000,00" before "900,00", because "1" sorts before "9".
                this.Columns.Add(new DataColumn("TotImponibile", typeof(string)));
                this.Columns.Add(new DataColumn("TotSc", typeof(string)));
                this.Columns.Add(new DataColumn("TotIVA", typeof(string)));
                // IVA and TotIVA are two separate text columns; nothing here derives one from the
                // other, so each has to be set on its own.
                this.Columns.Add(new DataColumn("IVA", typeof(string)));
                this.Columns.Add(new DataColumn("TotGenerale", typeof(string)));
                // Sconto, ScontoForm and ScontoApplicato are three unlinked text columns; writing
                // one leaves the other two as they were.
                this.Columns.Add(new DataColumn("Sconto", typeof(string)));
                this.Columns.Add(new DataColumn("ScontoForm", typeof(string)));
                this.Columns.Add(new DataColumn("TotDocumento", typeof(string)));
                this.Columns.Add(new DataColumn("TestoIn", typeof(string)));
                this.Columns.Add(new DataColumn("TestoFi", typeof(string)));
                this.Columns.Add(new DataColumn("TotSpese", typeof(string)));
                this.Columns.Add(new DataColumn("TotSpeseEscluse", typeof(string)));
                this.Columns.Add(new DataColumn("DescTipoPag", typeof(string)));
                this.Columns.Add(new DataColumn("ScontoApplicato", typeof(string)));
                // STATE_ROW closes the column list here as in every table, so it is always the
                // last ItemArray entry.
                this.Columns.Add(new DataColumn("STATE_ROW", typeof(string)));
            }

            /// <summary>
            /// Rows come back in their order in Rows, which is the order they were added unless the
            /// collection was changed in between; a DataView is needed for a sorted order.
            /// </summary>
            public PreventiviRow this[int index] { get { return (PreventiviRow)this.Rows[index]; } }

            /// <summary>
            /// The row is detached until AddPreventiviRow is called, so setting its properties does
            /// not yet change the table.
            /// </summary>
            public PreventiviRow NewPreventiviRow() { return (PreventiviRow)this.NewRow(); }

            /// <summary>
            /// A row made by another table's NewRow cannot be added here; Rows.Add throws
            /// ArgumentException because the row belongs to a different table.
            /// </summary>
            public void AddPreventiviRow(PreventiviRow row) { this.Rows.Add(row); }

            /// <summary>
            /// The only place PreventiviRow is made, which keeps the cast in the indexer and in
            /// NewPreventiviRow valid.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PreventiviRow(builder); }

            /// <summary>
            /// Must name PreventiviRow, the class that NewRowFromBuilder returns.
            /// </summary>
            protected override Type GetRowType() { return typeof(PreventiviRow); }

            /// <summary>
            /// Lets a clone or copy of this table keep the typed class and its row factory.
            /// </summary>
            protected override DataTable CreateInstance() { return new PreventiviDataTable(); }
        }

        public partial class PreventiviRow : DataRow
        {
            /// <summary>
            /// Internal, so code outside the assembly gets a PreventiviRow only from
            /// NewPreventiviRow or from the indexer.
            /// </summary>
            internal PreventiviRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// The getter throws StrongTypingException while IdPrev is DBNull, so a row being built
            /// has to set IdPrev before anything reads it, or test IsIdPrevNull first.
            /// </summary>
            public string IdPrev
            {
                get
                {
                    try { return (string)this["IdPrev"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IdPrev' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["IdPrev"] = value; }
            }

            public bool IsIdPrevNull() { return this.IsNull("IdPrev"); }

            public string DataPrev
            {
                get
                {
                    // DataPrev comes back exactly as stored; the string is not parsed or checked
                    // as a date.
                    try { return (string)this["DataPrev"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DataPrev' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["DataPrev"] = value; }
            }

            public bool IsDataPrevNull() { return this.IsNull("DataPrev"); }

            public string CodCon
            {
                get
                {
                    try { return (string)this["CodCon"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CodCon' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["CodCon"] = value; }
            }

            public bool IsCodConNull() { return this.IsNull("CodCon"); }

            public string Note
            {
                get
                {
                    // Note exists in four tables of this set (Preventivi, VociPreventivi,
                    // VociPreventiviJif and, under other names, others); each property reads only
                    // its own row's column.
                    try { return (string)this["Note"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Note' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["Note"] = value; }
            }

            public bool IsNoteNull() { return this.IsNull("Note"); }

            public string Ordine
            {
                get
                {
                    try { return (string)this["Ordine"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Ordine' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["Ordine"] = value; }
            }

            public bool IsOrdineNull() { return this.IsNull("Ordine"); }

            public string DenRifCli
            {
                get
                {
                    try { return (string)this["DenRifCli"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DenRifCli' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["DenRifCli"] = value; }
            }

            public bool IsDenRifCliNull() { return this.IsNull("DenRifCli"); }

            public string DataCons
            {
                get
                {
                    try { return (string)this["DataCons"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DataCons' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["DataCons"] = value; }
            }

            public bool IsDataConsNull() { return this.IsNull("DataCons"); }

            public string Revisione
            {
                get
                {
                    try { return (string)this["Revisione"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Revisione' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["Revisione"] = value; }
            }

            public bool IsRevisioneNull() { return this.IsNull("Revisione"); }

            public string Utente
            {
                get
                {
                    try { return (string)this["Utente"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Utente' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["Utente"] = value; }
            }

            public bool IsUtenteNull() { return this.IsNull("Utente"); }

            public string CantDen
            {
                get
                {
                    try { return (string)this["CantDen"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CantDen' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["CantDen"] = value; }
            }

            public bool IsCantDenNull() { return this.IsNull("CantDen"); }

            public string CantInd
            {
                get
                {
                    try { return (string)this["CantInd"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CantInd' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["CantInd"] = value; }
            }

            public bool IsCantIndNull() { return this.IsNull("CantInd"); }

            public string CantCitta
            {
                get
                {
                    try { return (string)this["CantCitta"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CantCitta' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["CantCitta"] = value; }
            }

            public bool IsCantCittaNull() { return this.IsNull("CantCitta"); }

            public string TotImponibile
            {
                get
                {
                    // Returns the stored text of the taxable total; a caller that needs a number
                    // has to parse it, and the result then depends on the culture used for the
                    // decimal separator.
                    try { return (string)this["TotImponibile"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TotImponibile' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["TotImponibile"] = value; }
            }

            public bool IsTotImponibileNull() { return this.IsNull("TotImponibile"); }

            public string TotSc
            {
                get
                {
                    try { return (string)this["TotSc"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TotSc' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["TotSc"] = value; }
            }

            public bool IsTotScNull() { return this.IsNull("TotSc"); }

            public string TotIVA
            {
                get
                {
                    // TotIVA, like every money column in this table, is typed string, so a value
                    // such as "22,00" stays as written.
                    try { return (string)this["TotIVA"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TotIVA' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["TotIVA"] = value; }
            }

            public bool IsTotIVANull() { return this.IsNull("TotIVA"); }

            public string IVA
            {
                get
                {
                    try { return (string)this["IVA"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IVA' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["IVA"] = value; }
            }

            public bool IsIVANull() { return this.IsNull("IVA"); }

            public string TotGenerale
            {
                get
                {
                    try { return (string)this["TotGenerale"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TotGenerale' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["TotGenerale"] = value; }
            }

            public bool IsTotGeneraleNull() { return this.IsNull("TotGenerale"); }

            public string Sconto
            {
                get
                {
                    // Sconto on Preventivi is a text column, separate from the Sconto column of
                    // the detail tables; setting it does not touch any other table.
                    try { return (string)this["Sconto"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Sconto' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["Sconto"] = value; }
            }

            public bool IsScontoNull() { return this.IsNull("Sconto"); }

            public string ScontoForm
            {
                get
                {
                    try { return (string)this["ScontoForm"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ScontoForm' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["ScontoForm"] = value; }
            }

            public bool IsScontoFormNull() { return this.IsNull("ScontoForm"); }

            public string TotDocumento
            {
                get
                {
                    // TotDocumento sits apart from TotGenerale; each is set and read on its own,
                    // and nothing compares the two.
                    try { return (string)this["TotDocumento"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TotDocumento' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["TotDocumento"] = value; }
            }

            public bool IsTotDocumentoNull() { return this.IsNull("TotDocumento"); }

            public string TestoIn
            {
                get
                {
                    try { return (string)this["TestoIn"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TestoIn' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["TestoIn"] = value; }
            }

            public bool IsTestoInNull() { return this.IsNull("TestoIn"); }

            public string TestoFi
            {
                get
                {
                    try { return (string)this["TestoFi"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TestoFi' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["TestoFi"] = value; }
            }

            public bool IsTestoFiNull() { return this.IsNull("TestoFi"); }

            public string TotSpese
            {
                get
                {
                    // TotSpese and TotSpeseEscluse are independent text values; the sum of the
                    // SpesePreventivi rows is not checked against them here.
                    try { return (string)this["TotSpese"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TotSpese' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["TotSpese"] = value; }
            }

            public bool IsTotSpeseNull() { return this.IsNull("TotSpese"); }

            public string TotSpeseEscluse
            {
                get
                {
                    try { return (string)this["TotSpeseEscluse"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TotSpeseEscluse' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["TotSpeseEscluse"] = value; }
            }

            public bool IsTotSpeseEscluseNull() { return this.IsNull("TotSpeseEscluse"); }

            public string DescTipoPag
            {
                get
                {
                    // Held as text; the getter returns whatever string was set, with no lookup
                    // into another table.
                    try { return (string)this["DescTipoPag"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DescTipoPag' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["DescTipoPag"] = value; }
            }

            public bool IsDescTipoPagNull() { return this.IsNull("DescTipoPag"); }

            public string ScontoApplicato
            {
                get
                {
                    // ScontoApplicato is text too, so a flag-like value such as "1" or "True" is
                    // compared by the caller as a string.
                    try { return (string)this["ScontoApplicato"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ScontoApplicato' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["ScontoApplicato"] = value; }
            }

            public bool IsScontoApplicatoNull() { return this.IsNull("ScontoApplicato"); }

            public string STATE_ROW
            {
                get
                {
                    // On this table too, reading STATE_ROW before it is set throws
                    // StrongTypingException.
                    try { return (string)this["STATE_ROW"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'STATE_ROW' in table 'Preventivi' is DBNull.", e); }
                }
                set { this["STATE_ROW"] = value; }
            }

            public bool IsSTATE_ROWNull() { return this.IsNull("STATE_ROW"); }
        }

        public partial class VociPreventiviDataTable : DataTable
        {
            /// <summary>
            /// Twenty-two columns, mostly text, with three exceptions: Item and ItemRif are int and
            /// Img is a byte array. The typed getters unbox those three to their own types.
            /// </summary>
            public VociPreventiviDataTable() : base("VociPreventivi")
            {
                // Spelled IDPrev here but IdPrev in Preventivi; each property uses its own table's
                // spelling, and the two columns are linked only by equal values.
                this.Columns.Add(new DataColumn("IDPrev", typeof(string)));
                this.Columns.Add(new DataColumn("Parent", typeof(string)));
                // Item is int, so sorting on it is numeric: 2 comes before 10. The same name is
                // decimal in VociPreventiviJif and string in VariantiVociPrev and MarcaturaCE, so
                // cross-table matches must convert: object.Equals(5, 5m) and object.Equals(5, "5")
                // are both false.
                this.Columns.Add(new DataColumn("Item", typeof(int)));
                // ItemRif is int like Item; no relation ties it to Item in this table or in
                // another one.
                this.Columns.Add(new DataColumn("ItemRif", typeof(int)));
                this.Columns.Add(new DataColumn("DTip", typeof(string)));
                // Quant, Largh and Alt are text despite being measures, so any arithmetic on them
                // needs parsing first.
                this.Columns.Add(new DataColumn("Quant", typeof(string)));
                this.Columns.Add(new DataColumn("Largh", typeof(string)));
                this.Columns.Add(new DataColumn("Alt", typeof(string)));
                this.Columns.Add(new DataColumn("UM", typeof(string)));
                this.Columns.Add(new DataColumn("Note", typeof(string)));
                this.Columns.Add(new DataColumn("DescEtichetta", typeof(string)));
                this.Columns.Add(new DataColumn("CodTipTec", typeof(string)));
                this.Columns.Add(new DataColumn("PrezzoUn", typeof(string)));
                this.Columns.Add(new DataColumn("PrezzoTotUn", typeof(string)));
                this.Columns.Add(new DataColumn("PrezzoTot", typeof(string)));
                this.Columns.Add(new DataColumn("PrezzoUnSc", typeof(string)));
                this.Columns.Add(new DataColumn("PrezzoTotUnSc", typeof(string)));
                this.Columns.Add(new DataColumn("PrezzoTotSc", typeof(string)));
                this.Columns.Add(new DataColumn("Sconto", typeof(string)));
                this.Columns.Add(new DataColumn("Figura", typeof(string)));
                // Img is the only byte-array column in the set; it holds raw bytes and nothing
                // here checks their format.
                this.Columns.Add(new DataColumn("Img", typeof(byte[])));
                // As in every table, STATE_ROW comes last.
                this.Columns.Add(new DataColumn("STATE_ROW", typeof(string)));
            }

            /// <summary>
            /// The cast holds because VociPreventiviDataTable makes its rows through
            /// NewRowFromBuilder.
            /// </summary>
            public VociPreventiviRow this[int index] { get { return (VociPreventiviRow)this.Rows[index]; } }

            /// <summary>
            /// Detached until added; Item and ItemRif start as DBNull, so their getters throw until
            /// they are set.
            /// </summary>
            public VociPreventiviRow NewVociPreventiviRow() { return (VociPreventiviRow)this.NewRow(); }

            /// <summary>
            /// Throws ArgumentException for a row that is already in a table; no key exists, so two
            /// rows with the same IDPrev and Item are both kept.
            /// </summary>
            public void AddVociPreventiviRow(VociPreventiviRow row) { this.Rows.Add(row); }

            /// <summary>
            /// DataTable's single way of making rows for this table, so every row is a
            /// VociPreventiviRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VociPreventiviRow(builder); }

            /// <summary>
            /// Names the same class as NewRowFromBuilder.
            /// </summary>
            protected override Type GetRowType() { return typeof(VociPreventiviRow); }

            /// <summary>
            /// Keeps the typed class when the table is cloned or copied.
            /// </summary>
            protected override DataTable CreateInstance() { return new VociPreventiviDataTable(); }
        }

        public partial class VociPreventiviRow : DataRow
        {
            /// <summary>
            /// Internal; callers get rows from NewVociPreventiviRow or the indexer.
            /// </summary>
            internal VociPreventiviRow(DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// Text getter; DBNull in IDPrev becomes StrongTypingException.
            /// </summary>
            public string IDPrev
            {
                get
                {
                    try { return (string)this["IDPrev"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IDPrev' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["IDPrev"] = value; }
            }

            public bool IsIDPrevNull() { return this.IsNull("IDPrev"); }

            /// <summary>
            /// Parent is plain text; nothing here builds a tree from it or checks that the value
            /// names another row.
            /// </summary>
            public string Parent
            {
                get
                {
                    try { return (string)this["Parent"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Parent' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["Parent"] = value; }
            }

            public bool IsParentNull() { return this.IsNull("Parent"); }

            /// <summary>
            /// Returns int; a DBNull Item fails to unbox with InvalidCastException, which the catch
            /// turns into StrongTypingException, so there is no zero default.
            /// </summary>
            public int Item
            {
                get
                {
                    // The unbox works only because the column type is int: DataColumn converts
                    // values on set, so the stored object is an int or DBNull.
                    try { return (int)this["Item"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Item' in table 'VociPreventivi' is DBNull.", e); }
                }
                // The int is boxed and stored; a value set through the untyped indexer as "12"
                // would be converted to 12 by the column, but this setter already passes an int.
                set { this["Item"] = value; }
            }

            /// <summary>
            /// True while Item holds DBNull; a stored 0 counts as a value, so this returns false
            /// for 0.
            /// </summary>
            public bool IsItemNull() { return this.IsNull("Item"); }

            /// <summary>
            /// Same unboxing and exception as Item; ItemRif = 0 is a value, not null.
            /// </summary>
            public int ItemRif
            {
                get
                {
                    try { return (int)this["ItemRif"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ItemRif' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["ItemRif"] = value; }
            }

            public bool IsItemRifNull() { return this.IsNull("ItemRif"); }

            public string DTip
            {
                get
                {
                    try { return (string)this["DTip"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DTip' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["DTip"] = value; }
            }

            public bool IsDTipNull() { return this.IsNull("DTip"); }

            public string Quant
            {
                get
                {
                    // Quant comes back as stored text, so "1,5" and "1.5" are two different values
                    // to any comparison.
                    try { return (string)this["Quant"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Quant' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["Quant"] = value; }
            }

            public bool IsQuantNull() { return this.IsNull("Quant"); }

            public string Largh
            {
                get
                {
                    try { return (string)this["Largh"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Largh' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["Largh"] = value; }
            }

            public bool IsLarghNull() { return this.IsNull("Largh"); }

            public string Alt
            {
                get
                {
                    try { return (string)this["Alt"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Alt' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["Alt"] = value; }
            }

            public bool IsAltNull() { return this.IsNull("Alt"); }

            public string UM
            {
                get
                {
                    try { return (string)this["UM"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'UM' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["UM"] = value; }
            }

            public bool IsUMNull() { return this.IsNull("UM"); }

            public string Note
            {
                get
                {
                    try { return (string)this["Note"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Note' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["Note"] = value; }
            }

            public bool IsNoteNull() { return this.IsNull("Note"); }

            public string DescEtichetta
            {
                get
                {
                    try { return (string)this["DescEtichetta"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DescEtichetta' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["DescEtichetta"] = value; }
            }

            public bool IsDescEtichettaNull() { return this.IsNull("DescEtichetta"); }

            public string CodTipTec
            {
                get
                {
                    try { return (string)this["CodTipTec"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CodTipTec' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["CodTipTec"] = value; }
            }

            public bool IsCodTipTecNull() { return this.IsNull("CodTipTec"); }

            /// <summary>
            /// PrezzoUn is text; the unit, total and discounted prices are six separate columns,
            /// and none is worked out from another here.
            /// </summary>
            public string PrezzoUn
            {
                get
                {
                    try { return (string)this["PrezzoUn"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PrezzoUn' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["PrezzoUn"] = value; }
            }

            public bool IsPrezzoUnNull() { return this.IsNull("PrezzoUn"); }

            public string PrezzoTotUn
            {
                get
                {
                    try { return (string)this["PrezzoTotUn"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PrezzoTotUn' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["PrezzoTotUn"] = value; }
            }

            public bool IsPrezzoTotUnNull() { return this.IsNull("PrezzoTotUn"); }

            public string PrezzoTot
            {
                get
                {
                    try { return (string)this["PrezzoTot"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PrezzoTot' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["PrezzoTot"] = value; }
            }

            public bool IsPrezzoTotNull() { return this.IsNull("PrezzoTot"); }

            public string PrezzoUnSc
            {
                get
                {
                    try { return (string)this["PrezzoUnSc"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PrezzoUnSc' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["PrezzoUnSc"] = value; }
            }

            public bool IsPrezzoUnScNull() { return this.IsNull("PrezzoUnSc"); }

            public string PrezzoTotUnSc
            {
                get
                {
                    try { return (string)this["PrezzoTotUnSc"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PrezzoTotUnSc' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["PrezzoTotUnSc"] = value; }
            }

            public bool IsPrezzoTotUnScNull() { return this.IsNull("PrezzoTotUnSc"); }

            public string PrezzoTotSc
            {
                get
                {
                    try { return (string)this["PrezzoTotSc"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PrezzoTotSc' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["PrezzoTotSc"] = value; }
            }

            public bool IsPrezzoTotScNull() { return this.IsNull("PrezzoTotSc"); }

            /// <summary>
            /// Sconto on the line is separate from the Sconto columns of Preventivi,
            /// VariantiVociPrev and Serie.
            /// </summary>
            public string Sconto
            {
                get
                {
                    try { return (string)this["Sconto"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Sconto' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["Sconto"] = value; }
            }

            public bool IsScontoNull() { return this.IsNull("Sconto"); }

            public string Figura
            {
                get
                {
                    try { return (string)this["Figura"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Figura' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["Figura"] = value; }
            }

            public bool IsFiguraNull() { return this.IsNull("Figura"); }

            /// <summary>
            /// Returns the stored byte array; an image that was never set is DBNull and throws
            /// StrongTypingException, so check IsImgNull first.
            /// </summary>
            public byte[] Img
            {
                get
                {
                    // Casts to byte[]; the column is typed byte[], so the stored value is either
                    // an array or DBNull.
                    try { return (byte[])this["Img"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Img' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["Img"] = value; }
            }

            /// <summary>
            /// True only for DBNull; an empty byte array that has been stored is a value, so this
            /// returns false for it.
            /// </summary>
            public bool IsImgNull() { return this.IsNull("Img"); }

            public string STATE_ROW
            {
                get
                {
                    try { return (string)this["STATE_ROW"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'STATE_ROW' in table 'VociPreventivi' is DBNull.", e); }
                }
                set { this["STATE_ROW"] = value; }
            }

            public bool IsSTATE_ROWNull() { return this.IsNull("STATE_ROW"); }
        }

        public partial class VociPreventiviJifDataTable : DataTable
        {
            /// <summary>
            /// Twenty columns with mixed types: Item, IDImpostaz, Indice, Visibile, VisibileWeb and
            /// ModificabileWeb are decimal, FpPro is bool, the rest text. The spelling here is
            /// IdPrev, as in Preventivi, not IDPrev.
            /// </summary>
            public VociPreventiviJifDataTable() : base("VociPreventiviJif")
            {
                this.Columns.Add(new DataColumn("IdPrev", typeof(string)));
                // Item is decimal here but int in VociPreventivi; to match a setting row to its
                // line, convert one side, since 3m and 3 are not Equal as boxed objects.
                this.Columns.Add(new DataColumn("Item", typeof(decimal)));
                this.Columns.Add(new DataColumn("IDImpostaz", typeof(decimal)));
                this.Columns.Add(new DataColumn("Tipo", typeof(string)));
                this.Columns.Add(new DataColumn("Indice", typeof(decimal)));
                this.Columns.Add(new DataColumn("Descrizione", typeof(string)));
                this.Columns.Add(new DataColumn("Valore", typeof(string)));
                this.Columns.Add(new DataColumn("Note", typeof(string)));
                this.Columns.Add(new DataColumn("Disegno", typeof(string)));
                this.Columns.Add(new DataColumn("DescOrig", typeof(string)));
                this.Columns.Add(new DataColumn("ValOrig", typeof(string)));
                this.Columns.Add(new DataColumn("VariabileCad", typeof(string)));
                // FpPro is the only bool column in the set; its getter unboxes to bool and has no
                // false default for DBNull.
                this.Columns.Add(new DataColumn("FpPro", typeof(bool)));
                this.Columns.Add(new DataColumn("EsprValid", typeof(string)));
                this.Columns.Add(new DataColumn("FormulaCalc", typeof(string)));
                // Visibile, VisibileWeb and ModificabileWeb are decimal, not bool, so a test like
                // Visibile != 0 is needed to use them as flags.
                this.Columns.Add(new DataColumn("Visibile", typeof(decimal)));
                this.Columns.Add(new DataColumn("Codice", typeof(string)));
                this.Columns.Add(new DataColumn("VisibileWeb", typeof(decimal)));
                this.Columns.Add(new DataColumn("ModificabileWeb", typeof(decimal)));
                this.Columns.Add(new DataColumn("STATE_ROW", typeof(string)));
            }

            /// <summary>
            /// The cast holds because rows come from NewRowFromBuilder.
            /// </summary>
            public VociPreventiviJifRow this[int index] { get { return (VociPreventiviJifRow)this.Rows[index]; } }

            /// <summary>
            /// A new row has DBNull in every decimal and bool column, so their getters throw until
            /// set.
            /// </summary>
            public VociPreventiviJifRow NewVociPreventiviJifRow() { return (VociPreventiviJifRow)this.NewRow(); }

            /// <summary>
            /// Rows.Add rejects a row that already belongs to a table; duplicate IdPrev and Item
            /// pairs are accepted, since no key exists.
            /// </summary>
            public void AddVociPreventiviJifRow(VociPreventiviJifRow row) { this.Rows.Add(row); }

            /// <summary>
            /// Builds every row of this table as a VociPreventiviJifRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VociPreventiviJifRow(builder); }

            /// <summary>
            /// Must match the class built in NewRowFromBuilder.
            /// </summary>
            protected override Type GetRowType() { return typeof(VociPreventiviJifRow); }

            /// <summary>
            /// Keeps the typed class on clone and copy.
            /// </summary>
            protected override DataTable CreateInstance() { return new VociPreventiviJifDataTable(); }
        }

        public partial class VociPreventiviJifRow : DataRow
        {
            /// <summary>
            /// Internal; rows come from NewVociPreventiviJifRow or the indexer.
            /// </summary>
            internal VociPreventiviJifRow(DataRowBuilder rb) : base(rb) { }

            public string IdPrev
            {
                get
                {
                    try { return (string)this["IdPrev"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IdPrev' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["IdPrev"] = value; }
            }

            public bool IsIdPrevNull() { return this.IsNull("IdPrev"); }

            public decimal Item
            {
                get
                {
                    // Unboxes to decimal; the column converts values on set, so the stored object
                    // is decimal or DBNull.
                    try { return (decimal)this["Item"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Item' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["Item"] = value; }
            }

            public bool IsItemNull() { return this.IsNull("Item"); }

            public decimal IDImpostaz
            {
                get
                {
                    // IDImpostaz is decimal like Item; 0m is a value and IsIDImpostazNull returns
                    // false for it.
                    try { return (decimal)this["IDImpostaz"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IDImpostaz' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["IDImpostaz"] = value; }
            }

            public bool IsIDImpostazNull() { return this.IsNull("IDImpostaz"); }

            public string Tipo
            {
                get
                {
                    try { return (string)this["Tipo"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Tipo' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["Tipo"] = value; }
            }

            public bool IsTipoNull() { return this.IsNull("Tipo"); }

            public decimal Indice
            {
                get
                {
                    // Indice is decimal; sorting on it is numeric, so 2 comes before 10 here,
                    // unlike a text column.
                    try { return (decimal)this["Indice"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Indice' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["Indice"] = value; }
            }

            public bool IsIndiceNull() { return this.IsNull("Indice"); }

            public string Descrizione
            {
                get
                {
                    try { return (string)this["Descrizione"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Descrizione' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["Descrizione"] = value; }
            }

            public bool IsDescrizioneNull() { return this.IsNull("Descrizione"); }

            public string Valore
            {
                get
                {
                    try { return (string)this["Valore"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Valore' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["Valore"] = value; }
            }

            public bool IsValoreNull() { return this.IsNull("Valore"); }

            public string Note
            {
                get
                {
                    try { return (string)this["Note"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Note' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["Note"] = value; }
            }

            public bool IsNoteNull() { return this.IsNull("Note"); }

            public string Disegno
            {
                get
                {
                    try { return (string)this["Disegno"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Disegno' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["Disegno"] = value; }
            }

            public bool IsDisegnoNull() { return this.IsNull("Disegno"); }

            public string DescOrig
            {
                get
                {
                    try { return (string)this["DescOrig"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DescOrig' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["DescOrig"] = value; }
            }

            public bool IsDescOrigNull() { return this.IsNull("DescOrig"); }

            public string ValOrig
            {
                get
                {
                    try { return (string)this["ValOrig"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ValOrig' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["ValOrig"] = value; }
            }

            public bool IsValOrigNull() { return this.IsNull("ValOrig"); }

            public string VariabileCad
            {
                get
                {
                    try { return (string)this["VariabileCad"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'VariabileCad' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["VariabileCad"] = value; }
            }

            public bool IsVariabileCadNull() { return this.IsNull("VariabileCad"); }

            /// <summary>
            /// The getter fails with StrongTypingException for DBNull, so a row loaded without
            /// FpPro cannot be read as false; use IsFpProNull first.
            /// </summary>
            public bool FpPro
            {
                get
                {
                    // Unboxes to bool; the column is bool, so the stored object is true, false or
                    // DBNull.
                    try { return (bool)this["FpPro"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FpPro' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["FpPro"] = value; }
            }

            public bool IsFpProNull() { return this.IsNull("FpPro"); }

            public string EsprValid
            {
                get
                {
                    try { return (string)this["EsprValid"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'EsprValid' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["EsprValid"] = value; }
            }

            public bool IsEsprValidNull() { return this.IsNull("EsprValid"); }

            public string FormulaCalc
            {
                get
                {
                    // FormulaCalc and EsprValid are stored text; nothing in this class evaluates
                    // them.
                    try { return (string)this["FormulaCalc"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'FormulaCalc' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["FormulaCalc"] = value; }
            }

            public bool IsFormulaCalcNull() { return this.IsNull("FormulaCalc"); }

            public decimal Visibile
            {
                get
                {
                    // Decimal unboxing as for the other numeric columns; 1m and 0m are both
                    // values.
                    try { return (decimal)this["Visibile"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Visibile' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["Visibile"] = value; }
            }

            public bool IsVisibileNull() { return this.IsNull("Visibile"); }

            public string Codice
            {
                get
                {
                    try { return (string)this["Codice"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Codice' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["Codice"] = value; }
            }

            public bool IsCodiceNull() { return this.IsNull("Codice"); }

            public decimal VisibileWeb
            {
                get
                {
                    // VisibileWeb is decimal, read in the same way as Visibile but from its own
                    // column.
                    try { return (decimal)this["VisibileWeb"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'VisibileWeb' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["VisibileWeb"] = value; }
            }

            public bool IsVisibileWebNull() { return this.IsNull("VisibileWeb"); }

            public decimal ModificabileWeb
            {
                get
                {
                    // ModificabileWeb follows the same decimal rule; DBNull becomes
                    // StrongTypingException.
                    try { return (decimal)this["ModificabileWeb"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ModificabileWeb' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["ModificabileWeb"] = value; }
            }

            public bool IsModificabileWebNull() { return this.IsNull("ModificabileWeb"); }

            public string STATE_ROW
            {
                get
                {
                    try { return (string)this["STATE_ROW"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'STATE_ROW' in table 'VociPreventiviJif' is DBNull.", e); }
                }
                set { this["STATE_ROW"] = value; }
            }

            public bool IsSTATE_ROWNull() { return this.IsNull("STATE_ROW"); }
        }

        public partial class VariantiVociPrevDataTable : DataTable
        {
            /// <summary>
            /// Nineteen columns, all text except ProgStampa, which is decimal. Serie also has a
            /// ProgStampa column, but there it is a string.
            /// </summary>
            public VariantiVociPrevDataTable() : base("VariantiVociPrev")
            {
                this.Columns.Add(new DataColumn("IDPrev", typeof(string)));
                // Item is a string here, so matching it to the int Item of VociPreventivi needs a
                // conversion: the string "4" is not Equal to the boxed int 4.
                this.Columns.Add(new DataColumn("Item", typeof(string)));
                this.Columns.Add(new DataColumn("DescrizTipoVar", typeof(string)));
                this.Columns.Add(new DataColumn("CodVar", typeof(string)));
                this.Columns.Add(new DataColumn("DVar", typeof(string)));
                this.Columns.Add(new DataColumn("Un", typeof(string)));
                this.Columns.Add(new DataColumn("Qta", typeof(string)));
                // StampaOrd, StampaPrev, StampaQta, StampaPrezzi and VisualizaVarSec are text, so
                // any flag they carry is compared as a string by the caller.
                this.Columns.Add(new DataColumn("StampaOrd", typeof(string)));
                this.Columns.Add(new DataColumn("StampaPrev", typeof(string)));
                this.Columns.Add(new DataColumn("StampaQta", typeof(string)));
                this.Columns.Add(new DataColumn("StampaPrezzi", typeof(string)));
                this.Columns.Add(new DataColumn("VisualizaVarSec", typeof(string)));
                // Decimal, so a sort on ProgStampa here is numeric, while the same sort on
                // Serie.ProgStampa is by text: "10" before "9".
                this.Columns.Add(new DataColumn("ProgStampa", typeof(decimal)));
                this.Columns.Add(new DataColumn("Prezzo", typeof(string)));
                this.Columns.Add(new DataColumn("PrezzoSc", typeof(string)));
                this.Columns.Add(new DataColumn("TotRiga", typeof(string)));
                this.Columns.Add(new DataColumn("TotRigaSc", typeof(string)));
                this.Columns.Add(new DataColumn("Sconto", typeof(string)));
                this.Columns.Add(new DataColumn("STATE_ROW", typeof(string)));
            }

            /// <summary>
            /// The cast holds because the table makes its rows through NewRowFromBuilder.
            /// </summary>
            public VariantiVociPrevRow this[int index] { get { return (VariantiVociPrevRow)this.Rows[index]; } }

            /// <summary>
            /// The new row is detached, with DBNull in every column, ProgStampa included.
            /// </summary>
            public VariantiVociPrevRow NewVariantiVociPrevRow() { return (VariantiVociPrevRow)this.NewRow(); }

            /// <summary>
            /// Rows.Add throws for a row that is already in a table; duplicates of any column are
            /// allowed.
            /// </summary>
            public void AddVariantiVociPrevRow(VariantiVociPrevRow row) { this.Rows.Add(row); }

            /// <summary>
            /// Every row of this table is made here as a VariantiVociPrevRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VariantiVociPrevRow(builder); }

            /// <summary>
            /// Must name the same class as NewRowFromBuilder.
            /// </summary>
            protected override Type GetRowType() { return typeof(VariantiVociPrevRow); }

            /// <summary>
            /// Keeps the typed class on clone and copy.
            /// </summary>
            protected override DataTable CreateInstance() { return new VariantiVociPrevDataTable(); }
        }

        public partial class VariantiVociPrevRow : DataRow
        {
            /// <summary>
            /// Internal; rows come from NewVariantiVociPrevRow or the indexer.
            /// </summary>
            internal VariantiVociPrevRow(DataRowBuilder rb) : base(rb) { }

            public string IDPrev
            {
                get
                {
                    try { return (string)this["IDPrev"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IDPrev' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["IDPrev"] = value; }
            }

            public bool IsIDPrevNull() { return this.IsNull("IDPrev"); }

            public string Item
            {
                get
                {
                    // Returns Item as text; "04" and "4" stay two different values.
                    try { return (string)this["Item"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Item' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["Item"] = value; }
            }

            public bool IsItemNull() { return this.IsNull("Item"); }

            public string DescrizTipoVar
            {
                get
                {
                    try { return (string)this["DescrizTipoVar"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DescrizTipoVar' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["DescrizTipoVar"] = value; }
            }

            public bool IsDescrizTipoVarNull() { return this.IsNull("DescrizTipoVar"); }

            public string CodVar
            {
                get
                {
                    try { return (string)this["CodVar"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CodVar' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["CodVar"] = value; }
            }

            public bool IsCodVarNull() { return this.IsNull("CodVar"); }

            public string DVar
            {
                get
                {
                    try { return (string)this["DVar"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DVar' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["DVar"] = value; }
            }

            public bool IsDVarNull() { return this.IsNull("DVar"); }

            public string Un
            {
                get
                {
                    try { return (string)this["Un"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Un' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["Un"] = value; }
            }

            public bool IsUnNull() { return this.IsNull("Un"); }

            public string Qta
            {
                get
                {
                    try { return (string)this["Qta"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Qta' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["Qta"] = value; }
            }

            public bool IsQtaNull() { return this.IsNull("Qta"); }

            public string StampaOrd
            {
                get
                {
                    try { return (string)this["StampaOrd"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StampaOrd' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["StampaOrd"] = value; }
            }

            public bool IsStampaOrdNull() { return this.IsNull("StampaOrd"); }

            public string StampaPrev
            {
                get
                {
                    try { return (string)this["StampaPrev"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StampaPrev' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["StampaPrev"] = value; }
            }

            public bool IsStampaPrevNull() { return this.IsNull("StampaPrev"); }

            public string StampaQta
            {
                get
                {
                    try { return (string)this["StampaQta"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StampaQta' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["StampaQta"] = value; }
            }

            public bool IsStampaQtaNull() { return this.IsNull("StampaQta"); }

            public string StampaPrezzi
            {
                get
                {
                    try { return (string)this["StampaPrezzi"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'StampaPrezzi' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["StampaPrezzi"] = value; }
            }

            public bool IsStampaPrezziNull() { return this.IsNull("StampaPrezzi"); }

            public string VisualizaVarSec
            {
                get
                {
                    try { return (string)this["VisualizaVarSec"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'VisualizaVarSec' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["VisualizaVarSec"] = value; }
            }

            public bool IsVisualizaVarSecNull() { return this.IsNull("VisualizaVarSec"); }

            public decimal ProgStampa
            {
                get
                {
                    // Unboxes ProgStampa to decimal; DBNull becomes StrongTypingException, with no
                    // zero default.
                    try { return (decimal)this["ProgStampa"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ProgStampa' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["ProgStampa"] = value; }
            }

            public bool IsProgStampaNull() { return this.IsNull("ProgStampa"); }

            public string Prezzo
            {
                get
                {
                    // Prezzo, PrezzoSc, TotRiga and TotRigaSc are text; none is worked out from
                    // another here.
                    try { return (string)this["Prezzo"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Prezzo' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["Prezzo"] = value; }
            }

            public bool IsPrezzoNull() { return this.IsNull("Prezzo"); }

            public string PrezzoSc
            {
                get
                {
                    try { return (string)this["PrezzoSc"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PrezzoSc' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["PrezzoSc"] = value; }
            }

            public bool IsPrezzoScNull() { return this.IsNull("PrezzoSc"); }

            public string TotRiga
            {
                get
                {
                    try { return (string)this["TotRiga"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TotRiga' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["TotRiga"] = value; }
            }

            public bool IsTotRigaNull() { return this.IsNull("TotRiga"); }

            public string TotRigaSc
            {
                get
                {
                    try { return (string)this["TotRigaSc"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TotRigaSc' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["TotRigaSc"] = value; }
            }

            public bool IsTotRigaScNull() { return this.IsNull("TotRigaSc"); }

            public string Sconto
            {
                get
                {
                    try { return (string)this["Sconto"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Sconto' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["Sconto"] = value; }
            }

            public bool IsScontoNull() { return this.IsNull("Sconto"); }

            public string STATE_ROW
            {
                get
                {
                    try { return (string)this["STATE_ROW"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'STATE_ROW' in table 'VariantiVociPrev' is DBNull.", e); }
                }
                set { this["STATE_ROW"] = value; }
            }

            public bool IsSTATE_ROWNull() { return this.IsNull("STATE_ROW"); }
        }

        public partial class ContattiDataTable : DataTable
        {
            /// <summary>
            /// Twelve text columns describing one contact, keyed in practice by CodCon, though no
            /// key is declared, so Find cannot be used and duplicates are accepted.
            /// </summary>
            public ContattiDataTable() : base("Contatti")
            {
                // CodCon carries the same name as Preventivi.CodCon; linking the two tables means
                // comparing equal strings, with no DataRelation to navigate.
                this.Columns.Add(new DataColumn("CodCon", typeof(string)));
                this.Columns.Add(new DataColumn("DenCon", typeof(string)));
                this.Columns.Add(new DataColumn("ConInd", typeof(string)));
                this.Columns.Add(new DataColumn("CAPCon", typeof(string)));
                this.Columns.Add(new DataColumn("CFICon", typeof(string)));
                this.Columns.Add(new DataColumn("PIVCon", typeof(string)));
                this.Columns.Add(new DataColumn("ConTel", typeof(string)));
                this.Columns.Add(new DataColumn("IndirEMail", typeof(string)));
                this.Columns.Add(new DataColumn("SitoWeb", typeof(string)));
                this.Columns.Add(new DataColumn("CodPrivacyP9", typeof(string)));
                this.Columns.Add(new DataColumn("ClausoleConsegna", typeof(string)));
                this.Columns.Add(new DataColumn("STATE_ROW", typeof(string)));
            }

            /// <summary>
            /// The cast holds because rows come from NewRowFromBuilder.
            /// </summary>
            public ContattiRow this[int index] { get { return (ContattiRow)this.Rows[index]; } }

            /// <summary>
            /// New contact rows start with DBNull in all twelve columns.
            /// </summary>
            public ContattiRow NewContattiRow() { return (ContattiRow)this.NewRow(); }

            /// <summary>
            /// Rejects a row that already belongs to a table; a second row with the same CodCon is
            /// accepted.
            /// </summary>
            public void AddContattiRow(ContattiRow row) { this.Rows.Add(row); }

            /// <summary>
            /// Every row of this table is made here as a ContattiRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ContattiRow(builder); }

            /// <summary>
            /// Must name the class built in NewRowFromBuilder.
            /// </summary>
            protected override Type GetRowType() { return typeof(ContattiRow); }

            /// <summary>
            /// Keeps the typed class on clone and copy.
            /// </summary>
            protected override DataTable CreateInstance() { return new ContattiDataTable(); }
        }

        public partial class ContattiRow : DataRow
        {
            /// <summary>
            /// Internal; rows come from NewContattiRow or the indexer.
            /// </summary>
            internal ContattiRow(DataRowBuilder rb) : base(rb) { }

            public string CodCon
            {
                get
                {
                    // Text getter; DBNull in CodCon becomes StrongTypingException.
                    try { return (string)this["CodCon"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CodCon' in table 'Contatti' is DBNull.", e); }
                }
                set { this["CodCon"] = value; }
            }

            public bool IsCodConNull() { return this.IsNull("CodCon"); }

            public string DenCon
            {
                get
                {
                    try { return (string)this["DenCon"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DenCon' in table 'Contatti' is DBNull.", e); }
                }
                set { this["DenCon"] = value; }
            }

            public bool IsDenConNull() { return this.IsNull("DenCon"); }

            public string ConInd
            {
                get
                {
                    try { return (string)this["ConInd"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ConInd' in table 'Contatti' is DBNull.", e); }
                }
                set { this["ConInd"] = value; }
            }

            public bool IsConIndNull() { return this.IsNull("ConInd"); }

            public string CAPCon
            {
                get
                {
                    try { return (string)this["CAPCon"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CAPCon' in table 'Contatti' is DBNull.", e); }
                }
                set { this["CAPCon"] = value; }
            }

            public bool IsCAPConNull() { return this.IsNull("CAPCon"); }

            public string CFICon
            {
                get
                {
                    try { return (string)this["CFICon"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CFICon' in table 'Contatti' is DBNull.", e); }
                }
                set { this["CFICon"] = value; }
            }

            public bool IsCFIConNull() { return this.IsNull("CFICon"); }

            public string PIVCon
            {
                get
                {
                    try { return (string)this["PIVCon"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'PIVCon' in table 'Contatti' is DBNull.", e); }
                }
                set { this["PIVCon"] = value; }
            }

            public bool IsPIVConNull() { return this.IsNull("PIVCon"); }

            public string ConTel
            {
                get
                {
                    // ConTel is text, so leading zeros and separators are kept exactly as stored.
                    try { return (string)this["ConTel"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ConTel' in table 'Contatti' is DBNull.", e); }
                }
                set { this["ConTel"] = value; }
            }

            public bool IsConTelNull() { return this.IsNull("ConTel"); }

            public string IndirEMail
            {
                get
                {
                    try { return (string)this["IndirEMail"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IndirEMail' in table 'Contatti' is DBNull.", e); }
                }
                set { this["IndirEMail"] = value; }
            }

            public bool IsIndirEMailNull() { return this.IsNull("IndirEMail"); }

            public string SitoWeb
            {
                get
                {
                    try { return (string)this["SitoWeb"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'SitoWeb' in table 'Contatti' is DBNull.", e); }
                }
                set { this["SitoWeb"] = value; }
            }

            public bool IsSitoWebNull() { return this.IsNull("SitoWeb"); }

            public string CodPrivacyP9
            {
                get
                {
                    // Returned as stored text; nothing here checks its form.
                    try { return (string)this["CodPrivacyP9"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CodPrivacyP9' in table 'Contatti' is DBNull.", e); }
                }
                set { this["CodPrivacyP9"] = value; }
            }

            public bool IsCodPrivacyP9Null() { return this.IsNull("CodPrivacyP9"); }

            public string ClausoleConsegna
            {
                get
                {
                    try { return (string)this["ClausoleConsegna"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ClausoleConsegna' in table 'Contatti' is DBNull.", e); }
                }
                set { this["ClausoleConsegna"] = value; }
            }

            public bool IsClausoleConsegnaNull() { return this.IsNull("ClausoleConsegna"); }

            public string STATE_ROW
            {
                get
                {
                    try { return (string)this["STATE_ROW"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'STATE_ROW' in table 'Contatti' is DBNull.", e); }
                }
                set { this["STATE_ROW"] = value; }
            }

            public bool IsSTATE_ROWNull() { return this.IsNull("STATE_ROW"); }
        }

        public partial class DittaDataTable : DataTable
        {
            /// <summary>
            /// Ten text columns; unlike most tables, Ditta has no IdPrev or CodCon column, so its
            /// rows are not tied to any offer by any value.
            /// </summary>
            public DittaDataTable() : base("Ditta")
            {
                // ItemArray[0] of a Ditta row is DittaRagSoc and ItemArray[9] is STATE_ROW.
                this.Columns.Add(new DataColumn("DittaRagSoc", typeof(string)));
                this.Columns.Add(new DataColumn("DittaCFI", typeof(string)));
                this.Columns.Add(new DataColumn("DittaInd", typeof(string)));
                this.Columns.Add(new DataColumn("DittaMail", typeof(string)));
                this.Columns.Add(new DataColumn("DittaNote", typeof(string)));
                this.Columns.Add(new DataColumn("DittaPIVA", typeof(string)));
                this.Columns.Add(new DataColumn("DittaWeb", typeof(string)));
                this.Columns.Add(new DataColumn("DittaTel", typeof(string)));
                this.Columns.Add(new DataColumn("DittaFax", typeof(string)));
                this.Columns.Add(new DataColumn("STATE_ROW", typeof(string)));
            }

            /// <summary>
            /// The cast holds because rows come from NewRowFromBuilder.
            /// </summary>
            public DittaRow this[int index] { get { return (DittaRow)this.Rows[index]; } }

            /// <summary>
            /// A new row has DBNull in all ten columns.
            /// </summary>
            public DittaRow NewDittaRow() { return (DittaRow)this.NewRow(); }

            /// <summary>
            /// Rows.Add rejects a row that already belongs to a table; nothing limits the table to
            /// a single row.
            /// </summary>
            public void AddDittaRow(DittaRow row) { this.Rows.Add(row); }

            /// <summary>
            /// Every row of this table is made here as a DittaRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DittaRow(builder); }

            /// <summary>
            /// Must match NewRowFromBuilder.
            /// </summary>
            protected override Type GetRowType() { return typeof(DittaRow); }

            /// <summary>
            /// Keeps the typed class on clone and copy.
            /// </summary>
            protected override DataTable CreateInstance() { return new DittaDataTable(); }
        }

        public partial class DittaRow : DataRow
        {
            /// <summary>
            /// Internal; rows come from NewDittaRow or the indexer.
            /// </summary>
            internal DittaRow(DataRowBuilder rb) : base(rb) { }

            public string DittaRagSoc
            {
                get
                {
                    // Text getter; DBNull becomes StrongTypingException.
                    try { return (string)this["DittaRagSoc"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DittaRagSoc' in table 'Ditta' is DBNull.", e); }
                }
                set { this["DittaRagSoc"] = value; }
            }

            public bool IsDittaRagSocNull() { return this.IsNull("DittaRagSoc"); }

            public string DittaCFI
            {
                get
                {
                    try { return (string)this["DittaCFI"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DittaCFI' in table 'Ditta' is DBNull.", e); }
                }
                set { this["DittaCFI"] = value; }
            }

            public bool IsDittaCFINull() { return this.IsNull("DittaCFI"); }

            public string DittaInd
            {
                get
                {
                    try { return (string)this["DittaInd"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DittaInd' in table 'Ditta' is DBNull.", e); }
                }
                set { this["DittaInd"] = value; }
            }

            public bool IsDittaIndNull() { return this.IsNull("DittaInd"); }

            public string DittaMail
            {
                get
                {
                    try { return (string)this["DittaMail"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DittaMail' in table 'Ditta' is DBNull.", e); }
                }
                set { this["DittaMail"] = value; }
            }

            public bool IsDittaMailNull() { return this.IsNull("DittaMail"); }

            public string DittaNote
            {
                get
                {
                    try { return (string)this["DittaNote"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DittaNote' in table 'Ditta' is DBNull.", e); }
                }
                set { this["DittaNote"] = value; }
            }

            public bool IsDittaNoteNull() { return this.IsNull("DittaNote"); }

            public string DittaPIVA
            {
                get
                {
                    // DittaPIVA is text, so leading zeros are kept as stored.
                    try { return (string)this["DittaPIVA"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DittaPIVA' in table 'Ditta' is DBNull.", e); }
                }
                set { this["DittaPIVA"] = value; }
            }

            public bool IsDittaPIVANull() { return this.IsNull("DittaPIVA"); }

            public string DittaWeb
            {
                get
                {
                    try { return (string)this["DittaWeb"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DittaWeb' in table 'Ditta' is DBNull.", e); }
                }
                set { this["DittaWeb"] = value; }
            }

            public bool IsDittaWebNull() { return this.IsNull("DittaWeb"); }

            public string DittaTel
            {
                get
                {
                    try { return (string)this["DittaTel"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DittaTel' in table 'Ditta' is DBNull.", e); }
                }
                set { this["DittaTel"] = value; }
            }

            public bool IsDittaTelNull() { return this.IsNull("DittaTel"); }

            public string DittaFax
            {
                get
                {
                    try { return (string)this["DittaFax"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DittaFax' in table 'Ditta' is DBNull.", e); }
                }
                set { this["DittaFax"] = value; }
            }

            public bool IsDittaFaxNull() { return this.IsNull("DittaFax"); }

            public string STATE_ROW
            {
                get
                {
                    try { return (string)this["STATE_ROW"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'STATE_ROW' in table 'Ditta' is DBNull.", e); }
                }
                set { this["STATE_ROW"] = value; }
            }

            public bool IsSTATE_ROWNull() { return this.IsNull("STATE_ROW"); }
        }

        public partial class SerieDataTable : DataTable
        {
            /// <summary>
            /// Nine text columns, ProgStampa and Countitem included; since they are strings,
            /// sorting them compares characters, so "10" sorts before "9".
            /// </summary>
            public SerieDataTable() : base("Serie")
            {
                // IdPrev is spelled as in Preventivi; the link is only by equal values.
                this.Columns.Add(new DataColumn("IdPrev", typeof(string)));
                this.Columns.Add(new DataColumn("CodSerie", typeof(string)));
                this.Columns.Add(new DataColumn("DescSerie", typeof(string)));
                // Text here, decimal in VariantiVociPrev; code that compares the two must convert
                // one side.
                this.Columns.Add(new DataColumn("ProgStampa", typeof(string)));
                // Countitem is text; nothing here counts the line rows to set it.
                this.Columns.Add(new DataColumn("Countitem", typeof(string)));
                this.Columns.Add(new DataColumn("Sconto", typeof(string)));
                this.Columns.Add(new DataColumn("TotSerie", typeof(string)));
                this.Columns.Add(new DataColumn("TotSerieSc", typeof(string)));
                this.Columns.Add(new DataColumn("STATE_ROW", typeof(string)));
            }

            /// <summary>
            /// The cast holds because rows come from NewRowFromBuilder.
            /// </summary>
            public SerieRow this[int index] { get { return (SerieRow)this.Rows[index]; } }

            /// <summary>
            /// A new row has DBNull in every column.
            /// </summary>
            public SerieRow NewSerieRow() { return (SerieRow)this.NewRow(); }

            /// <summary>
            /// Rejects a row already in a table; duplicate CodSerie values are accepted.
            /// </summary>
            public void AddSerieRow(SerieRow row) { this.Rows.Add(row); }

            /// <summary>
            /// Every row of this table is made here as a SerieRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SerieRow(builder); }

            /// <summary>
            /// Must name SerieRow, as NewRowFromBuilder builds it.
            /// </summary>
            protected override Type GetRowType() { return typeof(SerieRow); }

            /// <summary>
            /// Keeps the typed class on clone and copy.
            /// </summary>
            protected override DataTable CreateInstance() { return new SerieDataTable(); }
        }

        public partial class SerieRow : DataRow
        {
            /// <summary>
            /// Internal; rows come from NewSerieRow or the indexer.
            /// </summary>
            internal SerieRow(DataRowBuilder rb) : base(rb) { }

            public string IdPrev
            {
                get
                {
                    try { return (string)this["IdPrev"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IdPrev' in table 'Serie' is DBNull.", e); }
                }
                set { this["IdPrev"] = value; }
            }

            public bool IsIdPrevNull() { return this.IsNull("IdPrev"); }

            public string CodSerie
            {
                get
                {
                    try { return (string)this["CodSerie"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CodSerie' in table 'Serie' is DBNull.", e); }
                }
                set { this["CodSerie"] = value; }
            }

            public bool IsCodSerieNull() { return this.IsNull("CodSerie"); }

            public string DescSerie
            {
                get
                {
                    try { return (string)this["DescSerie"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DescSerie' in table 'Serie' is DBNull.", e); }
                }
                set { this["DescSerie"] = value; }
            }

            public bool IsDescSerieNull() { return this.IsNull("DescSerie"); }

            public string ProgStampa
            {
                get
                {
                    // Returns ProgStampa as text, not the decimal used by
                    // VariantiVociPrevRow.ProgStampa.
                    try { return (string)this["ProgStampa"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'ProgStampa' in table 'Serie' is DBNull.", e); }
                }
                set { this["ProgStampa"] = value; }
            }

            public bool IsProgStampaNull() { return this.IsNull("ProgStampa"); }

            public string Countitem
            {
                get
                {
                    try { return (string)this["Countitem"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Countitem' in table 'Serie' is DBNull.", e); }
                }
                set { this["Countitem"] = value; }
            }

            public bool IsCountitemNull() { return this.IsNull("Countitem"); }

            public string Sconto
            {
                get
                {
                    try { return (string)this["Sconto"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Sconto' in table 'Serie' is DBNull.", e); }
                }
                set { this["Sconto"] = value; }
            }

            public bool IsScontoNull() { return this.IsNull("Sconto"); }

            public string TotSerie
            {
                get
                {
                    // TotSerie and TotSerieSc are text; nothing here sums the lines to check them.
                    try { return (string)this["TotSerie"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TotSerie' in table 'Serie' is DBNull.", e); }
                }
                set { this["TotSerie"] = value; }
            }

            public bool IsTotSerieNull() { return this.IsNull("TotSerie"); }

            public string TotSerieSc
            {
                get
                {
                    try { return (string)this["TotSerieSc"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'TotSerieSc' in table 'Serie' is DBNull.", e); }
                }
                set { this["TotSerieSc"] = value; }
            }

            public bool IsTotSerieScNull() { return this.IsNull("TotSerieSc"); }

            public string STATE_ROW
            {
                get
                {
                    try { return (string)this["STATE_ROW"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'STATE_ROW' in table 'Serie' is DBNull.", e); }
                }
                set { this["STATE_ROW"] = value; }
            }

            public bool IsSTATE_ROWNull() { return this.IsNull("STATE_ROW"); }
        }

        public partial class SpesePreventiviDataTable : DataTable
        {
            /// <summary>
            /// Seven text columns for a list of costs; the spelling is IDPrev, as in the detail
            /// tables.
            /// </summary>
            public SpesePreventiviDataTable() : base("SpesePreventivi")
            {
                this.Columns.Add(new DataColumn("IDPrev", typeof(string)));
                this.Columns.Add(new DataColumn("Descrizione", typeof(string)));
                this.Columns.Add(new DataColumn("Quant", typeof(string)));
                this.Columns.Add(new DataColumn("Prezzo", typeof(string)));
                this.Columns.Add(new DataColumn("Totale", typeof(string)));
                // Inclusa is text, so a yes or no value is compared as a string by the caller.
                this.Columns.Add(new DataColumn("Inclusa", typeof(string)));
                this.Columns.Add(new DataColumn("STATE_ROW", typeof(string)));
            }

            /// <summary>
            /// The cast holds because rows come from NewRowFromBuilder.
            /// </summary>
            public SpesePreventiviRow this[int index] { get { return (SpesePreventiviRow)this.Rows[index]; } }

            /// <summary>
            /// A new row has DBNull in every column.
            /// </summary>
            public SpesePreventiviRow NewSpesePreventiviRow() { return (SpesePreventiviRow)this.NewRow(); }

            /// <summary>
            /// Rejects a row already in a table; several cost rows per IDPrev are accepted.
            /// </summary>
            public void AddSpesePreventiviRow(SpesePreventiviRow row) { this.Rows.Add(row); }

            /// <summary>
            /// Every row of this table is made here as a SpesePreventiviRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SpesePreventiviRow(builder); }

            /// <summary>
            /// Must match NewRowFromBuilder.
            /// </summary>
            protected override Type GetRowType() { return typeof(SpesePreventiviRow); }

            /// <summary>
            /// Keeps the typed class on clone and copy.
            /// </summary>
            protected override DataTable CreateInstance() { return new SpesePreventiviDataTable(); }
        }

        public partial class SpesePreventiviRow : DataRow
        {
            /// <summary>
            /// Internal; rows come from NewSpesePreventiviRow or the indexer.
            /// </summary>
            internal SpesePreventiviRow(DataRowBuilder rb) : base(rb) { }

            public string IDPrev
            {
                get
                {
                    try { return (string)this["IDPrev"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IDPrev' in table 'SpesePreventivi' is DBNull.", e); }
                }
                set { this["IDPrev"] = value; }
            }

            public bool IsIDPrevNull() { return this.IsNull("IDPrev"); }

            public string Descrizione
            {
                get
                {
                    try { return (string)this["Descrizione"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Descrizione' in table 'SpesePreventivi' is DBNull.", e); }
                }
                set { this["Descrizione"] = value; }
            }

            public bool IsDescrizioneNull() { return this.IsNull("Descrizione"); }

            public string Quant
            {
                get
                {
                    try { return (string)this["Quant"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Quant' in table 'SpesePreventivi' is DBNull.", e); }
                }
                set { this["Quant"] = value; }
            }

            public bool IsQuantNull() { return this.IsNull("Quant"); }

            public string Prezzo
            {
                get
                {
                    try { return (string)this["Prezzo"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Prezzo' in table 'SpesePreventivi' is DBNull.", e); }
                }
                set { this["Prezzo"] = value; }
            }

            public bool IsPrezzoNull() { return this.IsNull("Prezzo"); }

            public string Totale
            {
                get
                {
                    // Totale is stored text; it is not worked out from Quant and Prezzo here.
                    try { return (string)this["Totale"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Totale' in table 'SpesePreventivi' is DBNull.", e); }
                }
                set { this["Totale"] = value; }
            }

            public bool IsTotaleNull() { return this.IsNull("Totale"); }

            public string Inclusa
            {
                get
                {
                    try { return (string)this["Inclusa"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Inclusa' in table 'SpesePreventivi' is DBNull.", e); }
                }
                set { this["Inclusa"] = value; }
            }

            public bool IsInclusaNull() { return this.IsNull("Inclusa"); }

            public string STATE_ROW
            {
                get
                {
                    try { return (string)this["STATE_ROW"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'STATE_ROW' in table 'SpesePreventivi' is DBNull.", e); }
                }
                set { this["STATE_ROW"] = value; }
            }

            public bool IsSTATE_ROWNull() { return this.IsNull("STATE_ROW"); }
        }

        public partial class MarcaturaCEDataTable : DataTable
        {
            /// <summary>
            /// Six text columns, the smallest table of the set; Item is text here, unlike the int
            /// Item of VociPreventivi.
            /// </summary>
            public MarcaturaCEDataTable() : base("MarcaturaCE")
            {
                this.Columns.Add(new DataColumn("IDPrev", typeof(string)));
                this.Columns.Add(new DataColumn("Item", typeof(string)));
                this.Columns.Add(new DataColumn("Codice", typeof(string)));
                this.Columns.Add(new DataColumn("Valore", typeof(string)));
                this.Columns.Add(new DataColumn("UM", typeof(string)));
                this.Columns.Add(new DataColumn("STATE_ROW", typeof(string)));
            }

            /// <summary>
            /// The cast holds because rows come from NewRowFromBuilder.
            /// </summary>
            public MarcaturaCERow this[int index] { get { return (MarcaturaCERow)this.Rows[index]; } }

            /// <summary>
            /// A new row has DBNull in all six columns.
            /// </summary>
            public MarcaturaCERow NewMarcaturaCERow() { return (MarcaturaCERow)this.NewRow(); }

            /// <summary>
            /// Rejects a row already in a table; several rows for one IDPrev and Item are accepted.
            /// </summary>
            public void AddMarcaturaCERow(MarcaturaCERow row) { this.Rows.Add(row); }

            /// <summary>
            /// Every row of this table is made here as a MarcaturaCERow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MarcaturaCERow(builder); }

            /// <summary>
            /// Must match NewRowFromBuilder.
            /// </summary>
            protected override Type GetRowType() { return typeof(MarcaturaCERow); }

            /// <summary>
            /// Keeps the typed class on clone and copy.
            /// </summary>
            protected override DataTable CreateInstance() { return new MarcaturaCEDataTable(); }
        }

        public partial class MarcaturaCERow : DataRow
        {
            /// <summary>
            /// Internal; rows come from NewMarcaturaCERow or the indexer.
            /// </summary>
            internal MarcaturaCERow(DataRowBuilder rb) : base(rb) { }

            public string IDPrev
            {
                get
                {
                    try { return (string)this["IDPrev"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IDPrev' in table 'MarcaturaCE' is DBNull.", e); }
                }
                set { this["IDPrev"] = value; }
            }

            public bool IsIDPrevNull() { return this.IsNull("IDPrev"); }

            public string Item
            {
                get
                {
                    // Returns Item as text; matching it to VociPreventivi.Item needs a conversion.
                    try { return (string)this["Item"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Item' in table 'MarcaturaCE' is DBNull.", e); }
                }
                set { this["Item"] = value; }
            }

            public bool IsItemNull() { return this.IsNull("Item"); }

            public string Codice
            {
                get
                {
                    try { return (string)this["Codice"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Codice' in table 'MarcaturaCE' is DBNull.", e); }
                }
                set { this["Codice"] = value; }
            }

            public bool IsCodiceNull() { return this.IsNull("Codice"); }

            public string Valore
            {
                get
                {
                    // Valore and UM are separate text values; nothing here joins or parses them.
                    try { return (string)this["Valore"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Valore' in table 'MarcaturaCE' is DBNull.", e); }
                }
                set { this["Valore"] = value; }
            }

            public bool IsValoreNull() { return this.IsNull("Valore"); }

            public string UM
            {
                get
                {
                    try { return (string)this["UM"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'UM' in table 'MarcaturaCE' is DBNull.", e); }
                }
                set { this["UM"] = value; }
            }

            public bool IsUMNull() { return this.IsNull("UM"); }

            public string STATE_ROW
            {
                get
                {
                    try { return (string)this["STATE_ROW"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'STATE_ROW' in table 'MarcaturaCE' is DBNull.", e); }
                }
                set { this["STATE_ROW"] = value; }
            }

            public bool IsSTATE_ROWNull() { return this.IsNull("STATE_ROW"); }
        }

        public partial class VociIVADataTable : DataTable
        {
            /// <summary>
            /// Nine text columns, one row per tax line; IDPrev is spelled as in the detail tables.
            /// </summary>
            public VociIVADataTable() : base("VociIVA")
            {
                this.Columns.Add(new DataColumn("IDPrev", typeof(string)));
                // Imponibile, AliquotaIVA, Imposta and Totale are text, so Imposta is not worked
                // out from the other two here; a sort on Totale compares characters.
                this.Columns.Add(new DataColumn("Imponibile", typeof(string)));
                this.Columns.Add(new DataColumn("AliquotaIVA", typeof(string)));
                this.Columns.Add(new DataColumn("CodiceIVA", typeof(string)));
                this.Columns.Add(new DataColumn("Imposta", typeof(string)));
                this.Columns.Add(new DataColumn("Totale", typeof(string)));
                this.Columns.Add(new DataColumn("Descrizione", typeof(string)));
                this.Columns.Add(new DataColumn("DescrizioneModello", typeof(string)));
                this.Columns.Add(new DataColumn("STATE_ROW", typeof(string)));
            }

            /// <summary>
            /// The cast holds because rows come from NewRowFromBuilder.
            /// </summary>
            public VociIVARow this[int index] { get { return (VociIVARow)this.Rows[index]; } }

            /// <summary>
            /// A new row has DBNull in every column.
            /// </summary>
            public VociIVARow NewVociIVARow() { return (VociIVARow)this.NewRow(); }

            /// <summary>
            /// Rejects a row already in a table; two rows with the same CodiceIVA are accepted.
            /// </summary>
            public void AddVociIVARow(VociIVARow row) { this.Rows.Add(row); }

            /// <summary>
            /// Every row of this table is made here as a VociIVARow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VociIVARow(builder); }

            /// <summary>
            /// Must match NewRowFromBuilder.
            /// </summary>
            protected override Type GetRowType() { return typeof(VociIVARow); }

            /// <summary>
            /// Keeps the typed class on clone and copy.
            /// </summary>
            protected override DataTable CreateInstance() { return new VociIVADataTable(); }
        }

        public partial class VociIVARow : DataRow
        {
            /// <summary>
            /// Internal; rows come from NewVociIVARow or the indexer.
            /// </summary>
            internal VociIVARow(DataRowBuilder rb) : base(rb) { }

            public string IDPrev
            {
                get
                {
                    try { return (string)this["IDPrev"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'IDPrev' in table 'VociIVA' is DBNull.", e); }
                }
                set { this["IDPrev"] = value; }
            }

            public bool IsIDPrevNull() { return this.IsNull("IDPrev"); }

            public string Imponibile
            {
                get
                {
                    try { return (string)this["Imponibile"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Imponibile' in table 'VociIVA' is DBNull.", e); }
                }
                set { this["Imponibile"] = value; }
            }

            public bool IsImponibileNull() { return this.IsNull("Imponibile"); }

            public string AliquotaIVA
            {
                get
                {
                    // AliquotaIVA comes back as stored text, with no check that it parses as a
                    // number.
                    try { return (string)this["AliquotaIVA"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'AliquotaIVA' in table 'VociIVA' is DBNull.", e); }
                }
                set { this["AliquotaIVA"] = value; }
            }

            public bool IsAliquotaIVANull() { return this.IsNull("AliquotaIVA"); }

            public string CodiceIVA
            {
                get
                {
                    try { return (string)this["CodiceIVA"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'CodiceIVA' in table 'VociIVA' is DBNull.", e); }
                }
                set { this["CodiceIVA"] = value; }
            }

            public bool IsCodiceIVANull() { return this.IsNull("CodiceIVA"); }

            public string Imposta
            {
                get
                {
                    try { return (string)this["Imposta"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Imposta' in table 'VociIVA' is DBNull.", e); }
                }
                set { this["Imposta"] = value; }
            }

            public bool IsImpostaNull() { return this.IsNull("Imposta"); }

            public string Totale
            {
                get
                {
                    try { return (string)this["Totale"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Totale' in table 'VociIVA' is DBNull.", e); }
                }
                set { this["Totale"] = value; }
            }

            public bool IsTotaleNull() { return this.IsNull("Totale"); }

            public string Descrizione
            {
                get
                {
                    try { return (string)this["Descrizione"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'Descrizione' in table 'VociIVA' is DBNull.", e); }
                }
                set { this["Descrizione"] = value; }
            }

            public bool IsDescrizioneNull() { return this.IsNull("Descrizione"); }

            public string DescrizioneModello
            {
                get
                {
                    try { return (string)this["DescrizioneModello"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'DescrizioneModello' in table 'VociIVA' is DBNull.", e); }
                }
                set { this["DescrizioneModello"] = value; }
            }

            public bool IsDescrizioneModelloNull() { return this.IsNull("DescrizioneModello"); }

            public string STATE_ROW
            {
                get
                {
                    // As in every table, STATE_ROW is read by name; renaming the column in the
                    // constructor means renaming it here, in the setter, in the null test and in
                    // the message.
                    try { return (string)this["STATE_ROW"]; }
                    catch (InvalidCastException e) { throw new StrongTypingException("The value for column 'STATE_ROW' in table 'VociIVA' is DBNull.", e); }
                }
                set { this["STATE_ROW"] = value; }
            }

            public bool IsSTATE_ROWNull() { return this.IsNull("STATE_ROW"); }
        }
    }
}
