/*
 * Declares the managed side of a COM automation interface, so .NET code can drive an external
 * application through late-bound IDispatch calls. IProxyApplication, IProxyDocument,
 * IProxyDocuments and IProxyGripper are dispatch-only interfaces whose members are reached by
 * DispId. Each of them is paired with an empty coclass interface that lets a caller create it with
 * new. ProxyApplicationClass exposes ErrorAction and raises five events, which reach managed
 * handlers through _DProxyApplicationEvents, the _DProxyApplicationEvents_Event view and the
 * delegate types at the end. The enums give names to integer codes, but no signature here uses
 * them, so callers convert between them and the int parameters themselves.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WinPREP
{
    /// <summary>
    /// Because the interface is InterfaceIsIDispatch, every call goes through IDispatch::Invoke
    /// with the DispId rather than a vtable slot. Declaration order here does not matter, but each
    /// DispId must be the server's number. The GUID is the interface ID that casts ask for through
    /// QueryInterface.
    /// </summary>
    [Guid("8FA8F2F0-7652-11D1-83F4-00006E2438F1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IProxyApplication
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        void Quit();

        /// <summary>
        /// Each Optional parameter may be left out at the call site. The runtime then passes a
        /// missing-argument marker rather than null.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        void Help([Optional, MarshalAs(UnmanagedType.Struct)] object HelpFile, [Optional, MarshalAs(UnmanagedType.Struct)] object HelpContextID, [Optional, MarshalAs(UnmanagedType.Struct)] object HelpString);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        void Run();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(21)]
        void Evaluate();

        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Abort();

        /// <summary>
        /// ProcName and EvalMode are object marshalled as VARIANT (UnmanagedType.Struct), so the
        /// .NET type the caller passes picks the VARIANT type: a string becomes VT_BSTR and an int
        /// becomes VT_I4.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RunProcedure([MarshalAs(UnmanagedType.Struct)] object ProcName, [MarshalAs(UnmanagedType.Struct)] object EvalMode);

        /// <summary>
        /// None of the three arguments is marked Optional, so a caller must supply all of them.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Logon([MarshalAs(UnmanagedType.Struct)] object UserName, [MarshalAs(UnmanagedType.Struct)] object Password, [MarshalAs(UnmanagedType.Struct)] object Domain);

        /// <summary>
        /// UpdateRuntimeValue writes a value addressed by name, and the three Read members below
        /// read one back. Each reader returns a fixed .NET type (int, double or string), so the
        /// caller picks the reader by the kind of value expected.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void UpdateRuntimeValue([MarshalAs(UnmanagedType.Struct)] object ValName, [MarshalAs(UnmanagedType.Struct)] object NewValue);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(26)]
        int ReadIntegerRuntimeValue([MarshalAs(UnmanagedType.Struct)] object ValName);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(27)]
        double ReadRealRuntimeValue([MarshalAs(UnmanagedType.Struct)] object ValName);

        /// <summary>
        /// The result is marshalled as a BSTR and surfaces as a .NET string.
        /// </summary>
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        string ReadTextRuntimeValue([MarshalAs(UnmanagedType.Struct)] object ValName);

        [DispId(33)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Pause();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(34)]
        void Resume();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        void RunInitialUserQuery();

        [DispId(38)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnterSingleStepMode();

        /// <summary>
        /// This method has the same parameters as RunProcedure but a separate DispId (39), so the
        /// two are distinct server members, not overloads of one another.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        void RunProcedureEx([MarshalAs(UnmanagedType.Struct)] object ProcName, [MarshalAs(UnmanagedType.Struct)] object EvalMode);
    }

    /// <summary>
    /// Coclass interface: names ApplicationClass, so that a caller's new Application() creates it.
    /// </summary>
    [CoClass(typeof(ApplicationClass))]
    [Guid("8FA8F2F0-7652-11D1-83F4-00006E2438F1")]
    [ComImport]
    public interface Application : IProxyApplication
    {
    }

    /// <summary>
    /// The GUID differs from IProxyApplication's, so a reference of one type reaches the other only
    /// through a cast, which becomes a QueryInterface for this GUID.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("8FA8F2F3-7652-11D1-83F4-00006E2438F1")]
    [ComImport]
    public interface IProxyDocument
    {
        /// <summary>
        /// Close has DispId 7, and IProxyDocuments.Item also uses 7. DispIds only need to be unique
        /// within one interface, because each is resolved against the object it is invoked on.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Close([Optional, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [Optional, MarshalAs(UnmanagedType.Struct)] object FileName);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void Activate();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        void Save();

        /// <summary>
        /// Here FileName is required, while in Close it is optional.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        void SaveAs([MarshalAs(UnmanagedType.Struct)] object FileName);
    }

    /// <summary>
    /// Coclass interface: names DocumentClass, so that a caller's new Document() creates it.
    /// </summary>
    [CoClass(typeof(DocumentClass))]
    [Guid("8FA8F2F3-7652-11D1-83F4-00006E2438F1")]
    [ComImport]
    public interface Document : IProxyDocument
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("8FA8F2F2-7652-11D1-83F4-00006E2438F1")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IProxyDocuments
    {
        /// <summary>
        /// Add and Open return a bare IDispatch typed as object. To call its members through a
        /// typed interface the caller casts it; the cast performs a QueryInterface and throws
        /// InvalidCastException if the object lacks that interface.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        object Add();

        /// <summary>
        /// Password may be omitted, but FileName may not.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Open([MarshalAs(UnmanagedType.Struct)] object FileName, [Optional, MarshalAs(UnmanagedType.Struct)] object Password);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Close();

        /// <summary>
        /// Index is Optional, so leaving it out sends the missing-argument marker instead of an
        /// index.
        /// </summary>
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        object Item([Optional, MarshalAs(UnmanagedType.Struct)] object Index);
    }

    /// <summary>
    /// Coclass interface: names DocumentsClass, so that a caller's new Documents() creates it.
    /// </summary>
    [CoClass(typeof(DocumentsClass))]
    [Guid("8FA8F2F2-7652-11D1-83F4-00006E2438F1")]
    [ComImport]
    public interface Documents : IProxyDocuments
    {
    }

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("2B69EB5C-13BE-484A-B6F1-2B63AAB994AE")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IProxyGripper
    {
        /// <summary>
        /// All four arguments are VARIANTs with no Optional mark, so a caller must supply each of
        /// them.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RunMoveProcedure([MarshalAs(UnmanagedType.Struct)] object GripperName, [MarshalAs(UnmanagedType.Struct)] object ProcedureName, [MarshalAs(UnmanagedType.Struct)] object WhichOperations, [MarshalAs(UnmanagedType.Struct)] object PlateId);

        /// <summary>
        /// This takes the four arguments of RunMoveProcedure followed by OffsetX, OffsetY and
        /// OffsetZ, in that order. Every parameter is object, so swapping two offsets at a call
        /// site is not caught at compile time.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RunMoveProcedureWithOffset([MarshalAs(UnmanagedType.Struct)] object GripperName, [MarshalAs(UnmanagedType.Struct)] object ProcedureName, [MarshalAs(UnmanagedType.Struct)] object WhichOperations, [MarshalAs(UnmanagedType.Struct)] object PlateId, [MarshalAs(UnmanagedType.Struct)] object OffsetX, [MarshalAs(UnmanagedType.Struct)] object OffsetY, [MarshalAs(UnmanagedType.Struct)] object OffsetZ);
    }

    /// <summary>
    /// Coclass interface: names GripperClass, so that a caller's new Gripper() creates it.
    /// </summary>
    [CoClass(typeof(GripperClass))]
    [Guid("2B69EB5C-13BE-484A-B6F1-2B63AAB994AE")]
    [ComImport]
    public interface Gripper : IProxyGripper
    {
    }

    /// <summary>
    /// Values are explicit: AutoErrOK is zero and every other member is negative, so a sign check
    /// separates failure from success. Renumbering a member changes the meaning of any raw int
    /// compared against it.
    /// </summary>
    public enum InterfaceErrorCodes
    {
        AutoErrOK = 0,
        AutoErrNo21CFRLogon = -1,
        AutoErrProcedureNotFound = -2,
        AutoErrInvalidInterface = -3,
        AutoErrRunModeMismatch = -4,
        AutoErrTestModified = -5,
        AutoErrTestNotRunning = -6,
        AutoErrTestSetupFailed = -7,
        AutoErrRuntimeVariableNotFound = -8,
        AutoErrExecutionFailedToComplete = -9,
        AutoErrShutdownFailed = -10
    }

    /// <summary>
    /// AutoResponseDefault is -1 and the others run from 1 to 14 with no zero member. As a result,
    /// default(InterfaceErrorResponseCodes) is 0 and matches no name.
    /// </summary>
    public enum InterfaceErrorResponseCodes
    {
        AutoResponseDefault = -1,
        AutoResponseOK = 1,
        AutoResponseCancel = 2,
        AutoResponseAbort = 3,
        AutoResponseRetry = 4,
        AutoResponseIgnore = 5,
        AutoResponseYes = 6,
        AutoResponseNo = 7,
        AutoResponseSkipSample = 8,
        AutoResponseGoToZMax = 9,
        AutoResponseNewTipPos = 10,
        AutoResponseContinue = 11,
        AutoResponseStopProc = 12,
        AutoResponseSkipStep = 13,
        AutoResponseRerun = 14
    }

    /// <summary>
    /// There are no explicit values, so the members count up from AutoStatIdle = 0 to
    /// AutoStatGripperAborted = 4. Inserting a member in the middle shifts every later number.
    /// </summary>
    public enum InterfaceStatusCodes
    {
        AutoStatIdle,
        AutoStatActive,
        AutoStatCompletedSuccessfully,
        AutoStatCompletedWithErrors,
        AutoStatGripperAborted
    }

    /// <summary>
    /// ComImport class: ErrorAction and the five events of the event interface are declared here
    /// without bodies; the runtime supplies them from the COM server, so adding bodies or fields
    /// is not allowed.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("WinPREP._DProxyApplicationEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("4550FD39-2E78-4D83-B0B6-4E323E702E26")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ProxyApplicationClass : _DProxyApplication, ProxyApplication, _DProxyApplicationEvents_Event
    {
        /// <summary>
        /// ErrorAction takes a plain int, so a named code must be cast:
        /// (int)InterfaceErrorResponseCodes.AutoResponseRetry passes 4.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ErrorAction(int Action);

        /// <summary>
        /// This handler receives the Status int that the server sends with DispId 1 of
        /// _DProxyApplicationEvents.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern event _DProxyApplicationEvents_ExecutionCompleteEventHandler ExecutionComplete;

        [method: MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern event _DProxyApplicationEvents_ProcedureCompleteEventHandler ProcedureComplete;

        /// <summary>
        /// NotifyStatus pairs an int code with text, and the handler gets the BSTR already
        /// converted to a .NET string.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern event _DProxyApplicationEvents_NotifyStatusEventHandler NotifyStatus;

        /// <summary>
        /// ExecuteMslRequest carries no arguments, so a handler learns only that the request
        /// happened.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern event _DProxyApplicationEvents_ExecuteMslRequestEventHandler ExecuteMslRequest;

        [method: MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern event _DProxyApplicationEvents_ReportTypedStatusEventHandler ReportTypedStatus;
    }

    /// <summary>
    /// Nothing in this file reads WPInterfaceVersion.
    /// </summary>
    public enum WinPrepInterfaceVersion
    {
        WPInterfaceVersion = 1
    }

    /// <summary>
    /// This interface shares its GUID with the ProxyApplication coclass interface.
    /// ProxyApplicationClass implements both, so ErrorAction can be reached through either one.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("863791A7-4A19-4752-8B88-12B075D2D56F")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface _DProxyApplication
    {
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ErrorAction(int Action);
    }

    /// <summary>
    /// Coclass interface: names ProxyApplicationClass, so that a caller's new ProxyApplication() creates it.
    /// </summary>
    [CoClass(typeof(ProxyApplicationClass))]
    [Guid("863791A7-4A19-4752-8B88-12B075D2D56F")]
    [ComImport]
    public interface ProxyApplication : _DProxyApplication, _DProxyApplicationEvents_Event
    {
    }

    /// <summary>
    /// This is a source interface: the server calls these methods and managed code does not.
    /// DispIds 1 to 5 are the numbers the server invokes, each matched to the event of the same
    /// name in _DProxyApplicationEvents_Event.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("DCAC5B56-1720-4371-AE6F-4131686BE0A2")]
    [ComImport]
    public interface _DProxyApplicationEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExecutionComplete(int Status);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ProcedureComplete(int Status);

        /// <summary>
        /// StatusText arrives as a BSTR, and ReportTypedStatus below has the same shape of an int
        /// followed by a string.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void NotifyStatus(int StatusCode, [MarshalAs(UnmanagedType.BStr)] string StatusText);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExecuteMslRequest();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void ReportTypedStatus(int StatusType, [MarshalAs(UnmanagedType.BStr)] string TypeSpecificStatusText);
    }

    /// <summary>
    /// Managed view of the event source: the runtime creates the event provider named here when a
    /// caller adds a handler, and the provider connects it to _DProxyApplicationEvents.
    /// </summary>
    [ComEventInterface(typeof(_DProxyApplicationEvents), typeof(_DProxyApplicationEvents_EventProvider))]
    [ComVisible(false)]
    public interface _DProxyApplicationEvents_Event
    {
        /// <summary>
        /// Each event's delegate must have the same parameters as the source-interface method of
        /// the same name. For example, ExecutionComplete(int Status) pairs with
        /// _DProxyApplicationEvents_ExecutionCompleteEventHandler(int Status).
        /// </summary>
        event _DProxyApplicationEvents_ExecutionCompleteEventHandler ExecutionComplete;

        event _DProxyApplicationEvents_ProcedureCompleteEventHandler ProcedureComplete;

        event _DProxyApplicationEvents_NotifyStatusEventHandler NotifyStatus;

        event _DProxyApplicationEvents_ExecuteMslRequestEventHandler ExecuteMslRequest;

        event _DProxyApplicationEvents_ReportTypedStatusEventHandler ReportTypedStatus;
    }

    /// <summary>
    /// The delegates are ComVisible(false), so they serve only managed handlers and are not exposed
    /// to COM. Their MarshalAs on string parameters matches the BStr declared in the source
    /// interface.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DProxyApplicationEvents_ExecuteMslRequestEventHandler();

    [ComVisible(false)]
    public delegate void _DProxyApplicationEvents_ExecutionCompleteEventHandler(int Status);

    [ComVisible(false)]
    public delegate void _DProxyApplicationEvents_NotifyStatusEventHandler(int StatusCode, [MarshalAs(UnmanagedType.BStr)] string StatusText);

    [ComVisible(false)]
    public delegate void _DProxyApplicationEvents_ProcedureCompleteEventHandler(int Status);

    [ComVisible(false)]
    public delegate void _DProxyApplicationEvents_ReportTypedStatusEventHandler(int StatusType, [MarshalAs(UnmanagedType.BStr)] string TypeSpecificStatusText);
}
