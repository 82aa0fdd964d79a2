/*
 * Wraps a COM preview control for .NET and relays its events to .NET handlers. A caller creates
 * the control through the coclass interface, and every method and property call goes by dispatch
 * ID to the COM object. When a handler is added to either event, the event provider finds the
 * control's connection point and advises a new sink helper. That sink helper holds the handler and
 * calls it when the control fires the matching dispatch member. All sinks for both events share
 * one connection point and one list, both guarded by a lock on the provider. When the last sink is
 * removed, both are released, so the next subscription starts the connection again.
 */
namespace CAMplusPreviewLib
{

	/// <summary>
	/// The sink object passed to the connection point's Advise. The control calls its two methods
	/// through the events dispinterface. Each instance carries one handler and is advised
	/// separately, so one control may hold many of these at once. ClassInterfaceType.None means COM
	/// sees only the implemented events interface, not a generated class interface.
	/// </summary>
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class _DCAMplusPreviewEvents_SinkHelper : _DCAMplusPreviewEvents
	{
		/// <summary>
		/// Set only by add_Selected. It stays null on sinks registered for the error event, which
		/// is how both the sink and remove_Selected tell the two kinds apart.
		/// </summary>
		public _DCAMplusPreviewEvents_SelectedEventHandler m_SelectedDelegate;

		/// <summary>
		/// Set only by add_CAMplusPreviewError. It stays null on sinks that serve Selected.
		/// </summary>
		public _DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler m_CAMplusPreviewErrorDelegate;

		/// <summary>
		/// The cookie the connection point returned from Advise for this sink. The remove methods
		/// pass it to Unadvise, and no other value can detach this sink.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Called by the control for every advised sink, including sinks that serve the error
		/// event. Those sinks have no Selected delegate, so the call does nothing. With two
		/// Selected handlers and one error handler attached, the control makes three calls and two
		/// handlers run. The four arguments are passed through unchanged.
		/// </summary>
		public void Selected(short ObjectType, string ObjectID, short PieceCount, short MachiningCount)
		{
			if (m_SelectedDelegate != null)
			{
				m_SelectedDelegate(ObjectType, ObjectID, PieceCount, MachiningCount);
				return;
			}
		}

		/// <summary>
		/// Same pattern as Selected. Only sinks created by add_CAMplusPreviewError forward the code
		/// and info text; sinks for Selected ignore the call.
		/// </summary>
		public void CAMplusPreviewError(short code, string info)
		{
			if (m_CAMplusPreviewErrorDelegate != null)
			{
				m_CAMplusPreviewErrorDelegate(code, info);
				return;
			}
		}

		/// <summary>
		/// Internal, so only the event provider in this assembly creates sinks. It fills in the
		/// cookie and one delegate right after Advise.
		/// </summary>
		internal _DCAMplusPreviewEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_SelectedDelegate = null;
			m_CAMplusPreviewErrorDelegate = null;
		}
	}

	/// <summary>
	/// The runtime uses this provider to turn .NET event subscriptions on the control into COM
	/// connection-point advises. It keeps one sink per added handler. It connects lazily on the
	/// first add and releases the connection point when the list empties. Every add and remove runs
	/// under a Monitor lock on this instance.
	/// </summary>
	internal sealed class _DCAMplusPreviewEvents_EventProvider : _DCAMplusPreviewEvents_Event, global::System.IDisposable
	{
		/// <summary>
		/// The control object viewed as a connection-point container. It is set once in the
		/// constructor and only used by Init to look up the connection point.
		/// </summary>
		private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// The advised sinks in the order they were added. It is null before the first add and
		/// again after the last sink is removed.
		/// </summary>
		private global::System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// It is null until the first add and reset to null after the last remove. The add methods
		/// test it to decide whether Init must run.
		/// </summary>
		private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for the events interface and starts an empty sink list. It
		/// is only called from the add methods while the lock is held.
		/// </summary>
		private void Init()
		{
			global::System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
			// The interface ID of the connection point to find, built from a 16-byte array.
			global::System.Guid eventsGuid = new global::System.Guid(new byte[16]
			{
				137, 254, 46, 126, 72, 184, 78, 65, 137, 94,
				98, 54, 20, 143, 82, 66
			});
			// The ComTypes declaration maps a failed lookup HRESULT to an exception. In that case
			// the add method exits through its finally block and no sink is advised.
			m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
			m_ConnectionPoint = (global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(object)connectionPoint;
			// A new list on every Init, so a connection restarted after a full release begins with
			// no leftover sinks.
			m_aEventSinkHelpers = new global::System.Collections.ArrayList();
		}

		/// <summary>
		/// Advises a new sink for each call, even when the same handler was added before. Adding
		/// one handler twice gives two sinks and two calls per event, and each one needs its own
		/// remove.
		/// </summary>
		public void add_Selected(_DCAMplusPreviewEvents_SelectedEventHandler handler)
		{
			bool lockTaken = default(bool);
			try
			{
				// The same lock as the other three add/remove methods, so the connection point,
				// the list and the cookies change as one unit. The lockTaken pattern lets the
				// finally block release the lock only if Enter actually acquired it.
				global::System.Threading.Monitor.Enter(this, ref lockTaken);
				// Runs on the first subscription to either event, and again on the first
				// subscription after the last sink was removed.
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				global::CAMplusPreviewLib._DCAMplusPreviewEvents_SinkHelper sinkHelper = new global::CAMplusPreviewLib._DCAMplusPreviewEvents_SinkHelper();
				int cookie = 0;
				// The connection point keeps the sink and returns a cookie that identifies this
				// advise. If Advise throws, the sink is never added to the list.
				m_ConnectionPoint.Advise((object)(global::CAMplusPreviewLib._DCAMplusPreviewEvents)sinkHelper, out cookie);
				// The cookie must be stored before the sink goes into the list, because the remove
				// methods read it from the list entry.
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_SelectedDelegate = handler;
				m_aEventSinkHelpers.Add((object)sinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					global::System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Detaches one sink whose Selected delegate equals the handler. Delegate.Equals compares
		/// target and method, so a new delegate built from the same instance method matches. A
		/// handler that was never added leaves everything unchanged.
		/// </summary>
		public void remove_Selected(_DCAMplusPreviewEvents_SelectedEventHandler handler)
		{
			bool lockTaken = default(bool);
			try
			{
				global::System.Threading.Monitor.Enter(this, ref lockTaken);
				// The list is null when no handler was ever added or after the last one was
				// removed. Removing then is a quiet no-op.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				// The count is read before RemoveAt. It later tells whether the removed sink was
				// the only one left, counting sinks of both events.
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
				{
					return;
				}
				global::CAMplusPreviewLib._DCAMplusPreviewEvents_SinkHelper sinkHelper;
				// A linear scan from the front, so when one handler was added twice the earliest
				// sink is removed first. Sinks for the error event have a null Selected delegate
				// and are skipped.
				while (true)
				{
					sinkHelper = (global::CAMplusPreviewLib._DCAMplusPreviewEvents_SinkHelper)m_aEventSinkHelpers[index];
					if (sinkHelper.m_SelectedDelegate != null)
					{
						if (((global::System.Delegate)sinkHelper.m_SelectedDelegate).Equals((object)handler))
						{
							break;
						}
					}
					index++;
					// The scan reached the end with no match, so the method returns without
					// unadvising anything.
					if (index >= count)
					{
						return;
					}
				}
				// The entry is removed from the list before Unadvise. If Unadvise throws, the sink
				// is already gone from the list.
				m_aEventSinkHelpers.RemoveAt(index);
				m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
				// Example: with three sinks, count is 3, so after this removal two remain and the
				// connection stays open. With one sink, count is 1, and the code below tears the
				// connection down.
				if (count > 1)
				{
					return;
				}
				// Releases the runtime's reference to the connection point. Nulling both fields
				// makes the next add call Init again.
				global::System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
			finally
			{
				if (lockTaken)
				{
					global::System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Mirrors add_Selected but fills the error delegate. Sinks for this event join the same
		/// list and the same connection point as the Selected sinks.
		/// </summary>
		public void add_CAMplusPreviewError(_DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler handler)
		{
			bool lockTaken = default(bool);
			try
			{
				global::System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				global::CAMplusPreviewLib._DCAMplusPreviewEvents_SinkHelper sinkHelper = new global::CAMplusPreviewLib._DCAMplusPreviewEvents_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise((object)(global::CAMplusPreviewLib._DCAMplusPreviewEvents)sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_CAMplusPreviewErrorDelegate = handler;
				m_aEventSinkHelpers.Add((object)sinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					global::System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Mirrors remove_Selected but matches on the error delegate. The count still includes
		/// Selected sinks, so the connection survives while any handler of either event remains.
		/// </summary>
		public void remove_CAMplusPreviewError(_DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler handler)
		{
			bool lockTaken = default(bool);
			try
			{
				global::System.Threading.Monitor.Enter(this, ref lockTaken);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				if (0 >= count)
				{
					return;
				}
				global::CAMplusPreviewLib._DCAMplusPreviewEvents_SinkHelper sinkHelper;
				while (true)
				{
					sinkHelper = (global::CAMplusPreviewLib._DCAMplusPreviewEvents_SinkHelper)m_aEventSinkHelpers[index];
					if (sinkHelper.m_CAMplusPreviewErrorDelegate != null)
					{
						if (((global::System.Delegate)sinkHelper.m_CAMplusPreviewErrorDelegate).Equals((object)handler))
						{
							break;
						}
					}
					index++;
					if (index >= count)
					{
						return;
					}
				}
				m_aEventSinkHelpers.RemoveAt(index);
				m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
				// Example: one Selected sink and one error sink give a count of 2. Removing the
				// error handler returns here, and the Selected sink stays advised.
				if (count > 1)
				{
					return;
				}
				global::System.Runtime.InteropServices.Marshal.ReleaseComObject((object)m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
			finally
			{
				if (lockTaken)
				{
					global::System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Only stores the container. No connection point is looked up until a handler is added. An
		/// object that does not implement IConnectionPointContainer makes this cast throw
		/// InvalidCastException.
		/// </summary>
		public _DCAMplusPreviewEvents_EventProvider(object connectionPointContainer)
		{
			m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
		}

		/// <summary>
		/// Only suppresses finalization. Sinks are detached, and the connection point released,
		/// only through the remove methods.
		/// </summary>
		public void Dispose()
		{
			global::System.GC.SuppressFinalize(this);
		}

		// The interface events, joined to the add_/remove_ methods above.
		event _DCAMplusPreviewEvents_SelectedEventHandler _DCAMplusPreviewEvents_Event.Selected
		{
			add { add_Selected(value); }
			remove { remove_Selected(value); }
		}

		event _DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler _DCAMplusPreviewEvents_Event.CAMplusPreviewError
		{
			add { add_CAMplusPreviewError(value); }
			remove { remove_CAMplusPreviewError(value); }
		}
	}

	/// <summary>
	/// The COM class for the control, created by its class GUID. The FControl flag marks it as a
	/// control in the type library. ComSourceInterfaces names the events interface, and the double
	/// null ends that list. Every member is extern: the runtime forwards each call to the COM
	/// object instead of running managed code.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
	[global::System.Runtime.InteropServices.Guid("CD6F8A9D-EB88-4EA8-B54E-3D928F67F99E")]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.ComSourceInterfaces("CAMplusPreviewLib._DCAMplusPreviewEvents\0\0")]
	public class CAMplusPreviewClass : _DCAMplusPreview, CAMplusPreview, _DCAMplusPreviewEvents_Event
	{
		/// <summary>
		/// Forwarded to the control's dispatch member with this ID. It takes no arguments and
		/// returns nothing.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(-552)]
		public virtual extern void AboutBox();

		/// <summary>
		/// Both paths are marshaled as BSTR. The short result comes straight from the control, and
		/// its meaning is not defined in this code.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(1)]
		public virtual extern short LoadXML([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string XMLfile, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string label);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(11)]
		public virtual extern void ZoomAuto();

		/// <summary>
		/// Takes the object type and the two counts as shorts. These are the same names the
		/// Selected event reports, but there is no ObjectID argument.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(13)]
		public virtual extern short Select(short ObjectType, short PieceCount, short MachiningCount);

		/// <summary>
		/// Takes the file and configuration strings as BSTR and returns the control's short result
		/// unchanged.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(19)]
		public virtual extern short LoadEPL([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string EPLfile, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string configuration);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(20)]
		public virtual extern short Enable(int code);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(24)]
		public virtual extern void DeselectAll();

		/// <summary>
		/// The getter and setter carry the property's own dispatch ID, so reads and writes reach
		/// one dispatch member as a property get and a property put.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(2)]
		public virtual extern short DispMode
		{
			[global::System.Runtime.InteropServices.DispId(2)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(2)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(3)]
		public virtual extern short ShowMachinings
		{
			[global::System.Runtime.InteropServices.DispId(3)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(3)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(4)]
		public virtual extern short ShowFittings
		{
			[global::System.Runtime.InteropServices.DispId(4)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(4)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(5)]
		public virtual extern int HighlightColor
		{
			[global::System.Runtime.InteropServices.DispId(5)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(5)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(6)]
		public virtual extern short ZoomMode
		{
			[global::System.Runtime.InteropServices.DispId(6)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(6)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(7)]
		public virtual extern int pPreDrawGLFunc
		{
			[global::System.Runtime.InteropServices.DispId(7)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(7)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(8)]
		public virtual extern int pPostDrawGLFunc
		{
			[global::System.Runtime.InteropServices.DispId(8)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(8)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(9)]
		public virtual extern short SelectionMode
		{
			[global::System.Runtime.InteropServices.DispId(9)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(9)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Strings cross as BSTR in both directions. A .NET null or string is converted on each
		/// call, and no value is cached on the managed side.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(10)]
		public virtual extern string DXFPath
		{
			[global::System.Runtime.InteropServices.DispId(10)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.InteropServices.DispId(10)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(12)]
		public virtual extern short SelPieceDispMode
		{
			[global::System.Runtime.InteropServices.DispId(12)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(12)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(14)]
		public virtual extern short RotationMode
		{
			[global::System.Runtime.InteropServices.DispId(14)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(14)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(15)]
		public virtual extern short MoveMode
		{
			[global::System.Runtime.InteropServices.DispId(15)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(15)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(16)]
		public virtual extern int PieceColor
		{
			[global::System.Runtime.InteropServices.DispId(16)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(16)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(17)]
		public virtual extern int BackgroundColor
		{
			[global::System.Runtime.InteropServices.DispId(17)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(17)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(18)]
		public virtual extern int BackgroundColor2
		{
			[global::System.Runtime.InteropServices.DispId(18)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(18)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(21)]
		public virtual extern string LDTPath
		{
			[global::System.Runtime.InteropServices.DispId(21)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.InteropServices.DispId(21)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(22)]
		public virtual extern string WorkPath
		{
			[global::System.Runtime.InteropServices.DispId(22)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.InteropServices.DispId(22)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// A double in both directions, unlike most other properties, which are short or int.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(23)]
		public virtual extern double ViewAzimut
		{
			[global::System.Runtime.InteropServices.DispId(23)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(23)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(25)]
		public virtual extern short ToggleMode
		{
			[global::System.Runtime.InteropServices.DispId(25)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(25)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(26)]
		public virtual extern double ViewZenit
		{
			[global::System.Runtime.InteropServices.DispId(26)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(26)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(27)]
		public virtual extern short ShowGrid
		{
			[global::System.Runtime.InteropServices.DispId(27)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(27)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(28)]
		public virtual extern short ShowReferenceAxis
		{
			[global::System.Runtime.InteropServices.DispId(28)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
			[global::System.Runtime.InteropServices.DispId(28)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(29)]
		public virtual extern string SPECIALPath
		{
			[global::System.Runtime.InteropServices.DispId(29)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.InteropServices.DispId(29)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Declared extern like the other members. Adding or removing a handler goes through the
		/// event interface, whose ComEventInterface attribute points the runtime at the event
		/// provider above.
		/// </summary>
		public virtual extern event _DCAMplusPreviewEvents_SelectedEventHandler Selected;

		public virtual extern event _DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler CAMplusPreviewError;
	}

	/// <summary>
	/// The dispatch-only view of the control. InterfaceIsIDispatch sends every call through
	/// IDispatch by DispId, so each ID must match what the control exposes, while the order of
	/// members does not matter. It shares its GUID with the coclass interface CAMplusPreview.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.Guid("E808D4D7-6F6D-43A9-8033-C7ECA23BE699")]
	public interface _DCAMplusPreview
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(-552)]
		void AboutBox();

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(1)]
		short LoadXML([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string XMLfile, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string label);

		/// <summary>
		/// Methods and properties draw on one DispId sequence, which is why this method takes 11,
		/// between the properties with 10 and 12. No two members may share a number.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(11)]
		void ZoomAuto();

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(13)]
		short Select(short ObjectType, short PieceCount, short MachiningCount);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(19)]
		short LoadEPL([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string EPLfile, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string configuration);

		/// <summary>
		/// Takes an int code and returns a short. The values it accepts are defined by the control.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(20)]
		short Enable(int code);

		/// <summary>
		/// DispId 24 sits between the property IDs 23 and 25, so the same numbering rule applies as
		/// for ZoomAuto.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(24)]
		void DeselectAll();

		[global::System.Runtime.InteropServices.DispId(2)]
		short DispMode
		{
			[global::System.Runtime.InteropServices.DispId(2)]
			get;
			[global::System.Runtime.InteropServices.DispId(2)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(3)]
		short ShowMachinings
		{
			[global::System.Runtime.InteropServices.DispId(3)]
			get;
			[global::System.Runtime.InteropServices.DispId(3)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(4)]
		short ShowFittings
		{
			[global::System.Runtime.InteropServices.DispId(4)]
			get;
			[global::System.Runtime.InteropServices.DispId(4)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(5)]
		int HighlightColor
		{
			[global::System.Runtime.InteropServices.DispId(5)]
			get;
			[global::System.Runtime.InteropServices.DispId(5)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(6)]
		short ZoomMode
		{
			[global::System.Runtime.InteropServices.DispId(6)]
			get;
			[global::System.Runtime.InteropServices.DispId(6)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(7)]
		int pPreDrawGLFunc
		{
			[global::System.Runtime.InteropServices.DispId(7)]
			get;
			[global::System.Runtime.InteropServices.DispId(7)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(8)]
		int pPostDrawGLFunc
		{
			[global::System.Runtime.InteropServices.DispId(8)]
			get;
			[global::System.Runtime.InteropServices.DispId(8)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(9)]
		short SelectionMode
		{
			[global::System.Runtime.InteropServices.DispId(9)]
			get;
			[global::System.Runtime.InteropServices.DispId(9)]
			set;
		}

		/// <summary>
		/// The interface gives the same BSTR marshaling as the class, so callers using either view
		/// pass strings the same way.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(10)]
		string DXFPath
		{
			[global::System.Runtime.InteropServices.DispId(10)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.InteropServices.DispId(10)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(12)]
		short SelPieceDispMode
		{
			[global::System.Runtime.InteropServices.DispId(12)]
			get;
			[global::System.Runtime.InteropServices.DispId(12)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(14)]
		short RotationMode
		{
			[global::System.Runtime.InteropServices.DispId(14)]
			get;
			[global::System.Runtime.InteropServices.DispId(14)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(15)]
		short MoveMode
		{
			[global::System.Runtime.InteropServices.DispId(15)]
			get;
			[global::System.Runtime.InteropServices.DispId(15)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(16)]
		int PieceColor
		{
			[global::System.Runtime.InteropServices.DispId(16)]
			get;
			[global::System.Runtime.InteropServices.DispId(16)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(17)]
		int BackgroundColor
		{
			[global::System.Runtime.InteropServices.DispId(17)]
			get;
			[global::System.Runtime.InteropServices.DispId(17)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(18)]
		int BackgroundColor2
		{
			[global::System.Runtime.InteropServices.DispId(18)]
			get;
			[global::System.Runtime.InteropServices.DispId(18)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(21)]
		string LDTPath
		{
			[global::System.Runtime.InteropServices.DispId(21)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.InteropServices.DispId(21)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(22)]
		string WorkPath
		{
			[global::System.Runtime.InteropServices.DispId(22)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.InteropServices.DispId(22)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(23)]
		double ViewAzimut
		{
			[global::System.Runtime.InteropServices.DispId(23)]
			get;
			[global::System.Runtime.InteropServices.DispId(23)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(25)]
		short ToggleMode
		{
			[global::System.Runtime.InteropServices.DispId(25)]
			get;
			[global::System.Runtime.InteropServices.DispId(25)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(26)]
		double ViewZenit
		{
			[global::System.Runtime.InteropServices.DispId(26)]
			get;
			[global::System.Runtime.InteropServices.DispId(26)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(27)]
		short ShowGrid
		{
			[global::System.Runtime.InteropServices.DispId(27)]
			get;
			[global::System.Runtime.InteropServices.DispId(27)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(28)]
		short ShowReferenceAxis
		{
			[global::System.Runtime.InteropServices.DispId(28)]
			get;
			[global::System.Runtime.InteropServices.DispId(28)]
			set;
		}

		[global::System.Runtime.InteropServices.DispId(29)]
		string SPECIALPath
		{
			[global::System.Runtime.InteropServices.DispId(29)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			get;
			[global::System.Runtime.InteropServices.DispId(29)]
			[param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
			set;
		}
	}

	/// <summary>
	/// The outgoing dispinterface that the control fires and the sink helper implements. The
	/// control invokes DispId 1 for Selected and DispId 2 for errors on every advised sink.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	[global::System.Runtime.InteropServices.Guid("7E2EFE89-B848-414E-895E-6236148F5242")]
	public interface _DCAMplusPreviewEvents
	{
		/// <summary>
		/// The argument order and types must match the Selected delegate exactly, because the sink
		/// passes them through unchanged.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(1)]
		void Selected(short ObjectType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectID, short PieceCount, short MachiningCount);

		/// <summary>
		/// Carries a short code and a BSTR text. The sink forwards both to the error handler as
		/// they are.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.Runtime.InteropServices.DispId(2)]
		void CAMplusPreviewError(short code, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string info);
	}

	/// <summary>
	/// The coclass interface: what `new CAMplusPreview()` creates, the dispatch interface together
	/// with its events.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Runtime.InteropServices.Guid("E808D4D7-6F6D-43A9-8033-C7ECA23BE699")]
	[global::System.Runtime.InteropServices.CoClass(typeof(CAMplusPreviewClass))]
	public interface CAMplusPreview : _DCAMplusPreview, _DCAMplusPreviewEvents_Event
	{
	}

	/// <summary>
	/// The events of the control as .NET events; the event provider joins them to the connection point.
	/// </summary>
	[global::System.Runtime.InteropServices.ComEventInterface(typeof(_DCAMplusPreviewEvents), typeof(_DCAMplusPreviewEvents_EventProvider))]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public interface _DCAMplusPreviewEvents_Event
	{
		/// <summary>
		/// Adding a handler here reaches add_Selected on the provider, which advises one new sink
		/// per added handler.
		/// </summary>
		event _DCAMplusPreviewEvents_SelectedEventHandler Selected;

		/// <summary>
		/// Reaches add_CAMplusPreviewError and remove_CAMplusPreviewError on the same provider and
		/// connection point as Selected.
		/// </summary>
		event _DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler CAMplusPreviewError;
	}

	/// <summary>
	/// Hidden from COM. Its parameters repeat the dispinterface method, including the BSTR
	/// marshaling on the text.
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public delegate void _DCAMplusPreviewEvents_CAMplusPreviewErrorEventHandler(short code, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string info);
	/// <summary>
	/// It has the same four parameters as the dispinterface Selected method, so the sink can
	/// forward them without conversion.
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public delegate void _DCAMplusPreviewEvents_SelectedEventHandler(short ObjectType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ObjectID, short PieceCount, short MachiningCount);
}
