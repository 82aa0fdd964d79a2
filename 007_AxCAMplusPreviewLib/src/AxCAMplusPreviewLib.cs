/*
 * Hosts a COM ActiveX preview control inside Windows Forms and exposes its properties, methods and
 * two events as ordinary .NET members. AxHost creates the COM object from the class id given to
 * the base constructor, then calls AttachInterfaces, which stores the object's dispatch interface
 * in ocx. CreateSink then registers an AxCAMplusPreviewEventMulticaster with the control's
 * connection point. From then on each COM event flows into the multicaster, which packs the
 * arguments into an event object and calls an internal Raise method on the host, which invokes the
 * subscribed delegates. Every property and method forwards to ocx and throws
 * InvalidActiveXStateException while ocx is still null.
 */
namespace AxCAMplusPreviewLib {
    
    
    /// <summary>
    /// DesignTimeVisible lets the control appear in the designer toolbox, the Clsid attribute
    /// carries the same class id as the base constructor call, and DefaultEvent makes the designer
    /// wire a Selected handler when the control is double-clicked.
    /// </summary>
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{cd6f8a9d-eb88-4ea8-b54e-3d928f67f99e}")]
    [System.ComponentModel.DefaultEventAttribute("Selected")]
    public class AxCAMplusPreview : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Typed view of the hosted COM object; it stays null until AttachInterfaces succeeds, so
        /// every member checks it before forwarding and throws InvalidActiveXStateException rather
        /// than a NullReferenceException.
        /// </summary>
        private CAMplusPreviewLib._DCAMplusPreview ocx;
        
        /// <summary>
        /// Sink object that the COM control calls back into; it is created in CreateSink and holds
        /// a reference back to this host.
        /// </summary>
        private AxCAMplusPreviewEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Handle for the connection-point registration made in CreateSink; DetachSink disconnects
        /// through it. If CreateSink failed it stays null, and the resulting exception in
        /// DetachSink is discarded by that method's catch.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Backing delegate list for the Selected event; the add and remove accessors swap it
        /// atomically and RaiseOnSelected reads it.
        /// </summary>
        private _DCAMplusPreviewEvents_SelectedEventHandler SelectedEvent;
        
        /// <summary>
        /// Backing delegate list for the CAMplusPreviewError event, maintained the same way as
        /// SelectedEvent and read by RaiseOnCAMplusPreviewError.
        /// </summary>
        private _DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler CAMplusPreviewErrorEvent;
        
        /// <summary>
        /// The COM object is not created here; AxHost creates it later from this class id, once the
        /// control's window is created, and only then does ocx get set.
        /// </summary>
        public AxCAMplusPreview() : 
                base("cd6f8a9d-eb88-4ea8-b54e-3d928f67f99e") {
            // Registers AboutBox as the handler AxHost uses for its about-box request, so that
            // request reaches the control's own AboutBox method and throws the same way if ocx is
            // still null.
            this.SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(this.AboutBox));
        }
        
        /// <summary>
        /// Hidden serialization keeps the designer from writing this value into generated code,
        /// because reading it needs a live ocx; the DispId matches the dispatch id the COM control
        /// uses for the same property.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        public virtual short DispMode {
            // The get and set branches report PropertyGet and PropertySet respectively, so the
            // exception message names both the property and the kind of access that failed.
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DispMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The short comes back from the COM control unchanged; this wrapper places no
                // range or meaning on it.
                return this.ocx.DispMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DispMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The value is written straight through with no validation here; any range
                // checking or rejection happens inside the COM control.
                this.ocx.DispMode = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        public virtual short ShowMachinings {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowMachinings", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowMachinings;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowMachinings", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowMachinings = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        public virtual short ShowFittings {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowFittings", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowFittings;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowFittings", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowFittings = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
        public virtual int HighlightColor {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HighlightColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HighlightColor;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HighlightColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HighlightColor = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(6)))]
        public virtual short ZoomMode {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ZoomMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ZoomMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ZoomMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ZoomMode = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(7)))]
        public virtual int pPreDrawGLFunc {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("pPreDrawGLFunc", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.pPreDrawGLFunc;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("pPreDrawGLFunc", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.pPreDrawGLFunc = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(8)))]
        public virtual int pPostDrawGLFunc {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("pPostDrawGLFunc", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.pPostDrawGLFunc;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("pPostDrawGLFunc", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.pPostDrawGLFunc = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(9)))]
        public virtual short SelectionMode {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelectionMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SelectionMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelectionMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SelectionMode = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(10)))]
        public virtual string DXFPath {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DXFPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DXFPath;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DXFPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DXFPath = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(12)))]
        public virtual short SelPieceDispMode {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelPieceDispMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SelPieceDispMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SelPieceDispMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SelPieceDispMode = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(14)))]
        public virtual short RotationMode {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RotationMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RotationMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RotationMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.RotationMode = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(15)))]
        public virtual short MoveMode {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MoveMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MoveMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MoveMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MoveMode = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(16)))]
        public virtual int PieceColor {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PieceColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PieceColor;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PieceColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PieceColor = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(17)))]
        public virtual int BackgroundColor {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BackgroundColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BackgroundColor;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BackgroundColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BackgroundColor = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(18)))]
        public virtual int BackgroundColor2 {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BackgroundColor2", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BackgroundColor2;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BackgroundColor2", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BackgroundColor2 = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(21)))]
        public virtual string LDTPath {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LDTPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.LDTPath;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LDTPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.LDTPath = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(22)))]
        public virtual string WorkPath {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WorkPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.WorkPath;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WorkPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.WorkPath = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(23)))]
        public virtual double ViewAzimut {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ViewAzimut", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ViewAzimut;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ViewAzimut", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ViewAzimut = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(25)))]
        public virtual short ToggleMode {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ToggleMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ToggleMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ToggleMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ToggleMode = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(26)))]
        public virtual double ViewZenit {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ViewZenit", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ViewZenit;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ViewZenit", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ViewZenit = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(27)))]
        public virtual short ShowGrid {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowGrid", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowGrid;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowGrid", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowGrid = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(28)))]
        public virtual short ShowReferenceAxis {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowReferenceAxis", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowReferenceAxis;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ShowReferenceAxis", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowReferenceAxis = value;
            }
        }
        
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(((int)(29)))]
        public virtual string SPECIALPath {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SPECIALPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SPECIALPath;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SPECIALPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.SPECIALPath = value;
            }
        }
        
        /// <summary>
        /// Custom accessors replace the compiler's default event field handling, but they work the
        /// same lock-free way, so handlers can be added from any thread.
        /// </summary>
        public event _DCAMplusPreviewEvents_SelectedEventHandler Selected {
            add {
                // Snapshot of the current list; the loop below retries until no other thread has
                // replaced the field between this read and the swap.
                _DCAMplusPreviewEvents_SelectedEventHandler handler = this.SelectedEvent;
                _DCAMplusPreviewEvents_SelectedEventHandler prevHandler;
                do {
                    prevHandler = handler;
                    System.Delegate combinedHandler = System.Delegate.Combine(prevHandler, value);
                    // CompareExchange writes the combined list only if the field still holds
                    // prevHandler and returns what it actually found. Example: threads adding A
                    // and B both read null; A's swap succeeds, B gets back A instead of null,
                    // loops, and combines B onto A, so both stay subscribed.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.SelectedEvent, ((_DCAMplusPreviewEvents_SelectedEventHandler)(combinedHandler)), prevHandler);
                }
                    while ((handler != prevHandler));
            }
            remove {
                // Removal uses the same retry loop as add; Delegate.Remove returns the list
                // unchanged when value is not subscribed, and null once the last handler is gone.
                _DCAMplusPreviewEvents_SelectedEventHandler handler = this.SelectedEvent;
                _DCAMplusPreviewEvents_SelectedEventHandler prevHandler;
                do {
                    prevHandler = handler;
                    System.Delegate removedHandler = System.Delegate.Remove(prevHandler, value);
                    // The swap succeeds only when the field still equals prevHandler; otherwise
                    // the returned value becomes the new snapshot and removal is tried again.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.SelectedEvent, ((_DCAMplusPreviewEvents_SelectedEventHandler)(removedHandler)), prevHandler);
                }
                    while ((handler != prevHandler));
            }
        }
        
        /// <summary>
        /// Same lock-free add and remove pattern as Selected, applied to the error event's backing
        /// field.
        /// </summary>
        public event _DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler CAMplusPreviewError {
            add {
                _DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler handler = this.CAMplusPreviewErrorEvent;
                _DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler prevHandler;
                do {
                    prevHandler = handler;
                    System.Delegate combinedHandler = System.Delegate.Combine(prevHandler, value);
                    // On a lost race the returned value differs from prevHandler, so the loop
                    // combines onto the newer list instead of overwriting it.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.CAMplusPreviewErrorEvent, ((_DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler)(combinedHandler)), prevHandler);
                }
                    while ((handler != prevHandler));
            }
            remove {
                _DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler handler = this.CAMplusPreviewErrorEvent;
                _DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler prevHandler;
                do {
                    prevHandler = handler;
                    System.Delegate removedHandler = System.Delegate.Remove(prevHandler, value);
                    // Retries until the removal is applied to the list actually stored in the
                    // field, so a concurrent add is not lost.
                    handler = System.Threading.Interlocked.CompareExchange(ref this.CAMplusPreviewErrorEvent, ((_DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler)(removedHandler)), prevHandler);
                }
                    while ((handler != prevHandler));
            }
        }
        
        /// <summary>
        /// Also reached through the delegate registered in the constructor, so an about-box request
        /// before the COM object exists throws here.
        /// </summary>
        public virtual void AboutBox() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// The short result comes from the COM control as is; this wrapper neither inspects it nor
        /// turns it into an exception, so callers must check it themselves.
        /// </summary>
        public virtual short LoadXML(string xMLfile, string label) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadXML", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.LoadXML(xMLfile, label);
            return returnValue;
        }
        
        /// <summary>
        /// Forwards the call with no arguments; the wrapper does not refresh or repaint anything
        /// itself.
        /// </summary>
        public virtual void ZoomAuto() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ZoomAuto", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ZoomAuto();
        }
        
        /// <summary>
        /// The three shorts pass through unchanged and the control's short result is returned as
        /// is; the Selected event is raised separately through the sink if the control fires it.
        /// </summary>
        public virtual short Select(short objectType, short pieceCount, short machiningCount) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Select", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.Select(objectType, pieceCount, machiningCount);
            return returnValue;
        }
        
        /// <summary>
        /// Both strings go to the control as given; the short result is returned without
        /// interpretation, like LoadXML.
        /// </summary>
        public virtual short LoadEPL(string ePLfile, string configuration) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadEPL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.LoadEPL(ePLfile, configuration);
            return returnValue;
        }
        
        /// <summary>
        /// The int code is passed through and the control's short answer returned unchanged; the
        /// wrapper does not know the valid codes.
        /// </summary>
        public virtual short Enable(int code) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Enable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.Enable(code);
            return returnValue;
        }
        
        /// <summary>
        /// Forwards to the control; any Selected event that results arrives through the sink, not
        /// as a return value.
        /// </summary>
        public virtual void DeselectAll() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeselectAll", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DeselectAll();
        }
        
        /// <summary>
        /// AxHost calls this after the COM object is created and ocx is set; events can reach the
        /// Raise methods only once the connection below has been made.
        /// </summary>
        protected override void CreateSink() {
            try {
                // The multicaster must exist before the connection point is joined, because the
                // COM control may call into it as soon as the registration completes.
                this.eventMulticaster = new AxCAMplusPreviewEventMulticaster(this);
                // Joins the control's connection point for the _DCAMplusPreviewEvents interface;
                // if ocx is null or the control rejects the sink, the exception is thrown here.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(CAMplusPreviewLib._DCAMplusPreviewEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// AxHost calls this when the control is being torn down, ending event delivery to the
        /// multicaster.
        /// </summary>
        protected override void DetachSink() {
            try {
                // Uses the cookie saved in CreateSink; exceptions, including a null cookie after a
                // failed CreateSink, are swallowed by the catch below.
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// AxHost calls this once the underlying COM object exists; it is what turns ocx from null
        /// into a usable reference.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // GetOcx returns the raw COM object; the cast obtains the dispatch interface. If
                // the cast fails the exception is swallowed and ocx stays null, so every member
                // keeps throwing InvalidActiveXStateException.
                this.ocx = ((CAMplusPreviewLib._DCAMplusPreview)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Internal so only the multicaster in this assembly can fire the event; with no
        /// subscribers the event is dropped without error.
        /// </summary>
        internal void RaiseOnSelected(object sender, _DCAMplusPreviewEvents_SelectedEvent e) {
            if ((this.SelectedEvent != null)) {
                // Handlers run on whatever thread the COM control calls the sink from, and an
                // exception in a handler propagates back into that call.
                this.SelectedEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same pattern as RaiseOnSelected for the error event; if no handler is attached, error
        /// reports from the control are dropped without any trace.
        /// </summary>
        internal void RaiseOnCAMplusPreviewError(object sender, _DCAMplusPreviewEvents_CAMplusPreviewErrorEvent e) {
            if ((this.CAMplusPreviewErrorEvent != null)) {
                this.CAMplusPreviewErrorEvent(sender, e);
            }
        }
    }
    
    /// <summary>
    /// Argument object for Selected, built by the multicaster from the four values the COM control
    /// passes; its public fields can be reassigned by handlers, and later handlers in the same list
    /// see those changes.
    /// </summary>
    public class _DCAMplusPreviewEvents_SelectedEvent {
        
        public short objectType;
        
        public string objectID;
        
        public short pieceCount;
        
        public short machiningCount;
        
        public _DCAMplusPreviewEvents_SelectedEvent(short objectType, string objectID, short pieceCount, short machiningCount) {
            this.objectType = objectType;
            this.objectID = objectID;
            this.pieceCount = pieceCount;
            this.machiningCount = machiningCount;
        }
    }

    /// <summary>
    /// Argument object for CAMplusPreviewError carrying the control's short code and info text as
    /// given; no mapping from code to message is done here.
    /// </summary>
    public class _DCAMplusPreviewEvents_CAMplusPreviewErrorEvent {
        
        public short code;
        
        public string info;
        
        public _DCAMplusPreviewEvents_CAMplusPreviewErrorEvent(short code, string info) {
            this.code = code;
            this.info = info;
        }
    }
    
    /// <summary>
    /// The sender is always the AxCAMplusPreview host, because the multicaster passes its parent
    /// rather than itself.
    /// </summary>
    public delegate void _DCAMplusPreviewEvents_SelectedEventHandler(object sender, _DCAMplusPreviewEvents_SelectedEvent e);
    
    /// <summary>
    /// Handler signature for the error event; as with Selected, the sender is the host control.
    /// </summary>
    public delegate void _DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler(object sender, _DCAMplusPreviewEvents_CAMplusPreviewErrorEvent e);
    
    /// <summary>
    /// ClassInterfaceType.None means COM sees only the implemented _DCAMplusPreviewEvents interface
    /// on this object, which is what the connection point calls through.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxCAMplusPreviewEventMulticaster : CAMplusPreviewLib._DCAMplusPreviewEvents {
        
        /// <summary>
        /// Back-reference used to route every COM callback to the host's internal Raise methods.
        /// </summary>
        private AxCAMplusPreview parent;
        
        public AxCAMplusPreviewEventMulticaster(AxCAMplusPreview parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// The COM control calls this when it fires its Selected event; the four values are copied
        /// into one argument object and handed to the host.
        /// </summary>
        public virtual void Selected(short objectType, string objectID, short pieceCount, short machiningCount) {
            _DCAMplusPreviewEvents_SelectedEvent e = new _DCAMplusPreviewEvents_SelectedEvent(objectType, objectID, pieceCount, machiningCount);
            // parent is passed as the sender so handlers receive the host control, not this sink
            // object.
            this.parent.RaiseOnSelected(parent, e);
        }
        
        /// <summary>
        /// The COM control calls this to report an error; the code and info are wrapped and routed
        /// to the host, where they are dropped if nothing is subscribed.
        /// </summary>
        public virtual void CAMplusPreviewError(short code, string info) {
            _DCAMplusPreviewEvents_CAMplusPreviewErrorEvent e = new _DCAMplusPreviewEvents_CAMplusPreviewErrorEvent(code, info);
            this.parent.RaiseOnCAMplusPreviewError(parent, e);
        }
    }
}
