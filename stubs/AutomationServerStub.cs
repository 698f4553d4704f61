// A plain stand-in for the automation server, which commands a liquid-handling robot and can't be
// had here (nor can COM). It is not the server: it keeps one state in memory, hands its objects out
// directly in place of `new Application()` and the like, and raises the server's events through a
// connection point, so that the library's event provider and sink helpers run as they do for real.
namespace AutomationServerStub
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using WinPREP;

    /// <summary>
    /// The server's state, shared by the objects it hands out.
    /// </summary>
    public sealed class AutomationServer
    {
        internal readonly Dictionary<string, object> RuntimeValues = new Dictionary<string, object>();
        internal readonly List<StubDocument> OpenDocuments = new List<StubDocument>();
        internal readonly StubConnectionPoint ConnectionPoint;
        internal StubDocument ActiveDocument;
        private int untitled;

        public AutomationServer()
        {
            this.ConnectionPoint = new StubConnectionPoint();
            this.Application = new StubApplication(this);
            this.Documents = new StubDocuments(this);
            this.Gripper = new StubGripper(this);
            this.ProxyApplication = new StubProxyApplication(this);
        }

        public Application Application { get; }
        public Documents Documents { get; }
        public Gripper Gripper { get; }
        public ProxyApplication ProxyApplication { get; }

        /// <summary>The user of the last Logon.</summary>
        public string User { get; internal set; }

        /// <summary>The response of the last ErrorAction.</summary>
        public InterfaceErrorResponseCodes ErrorResponse { get; internal set; }

        internal string NextUntitledName()
        {
            return "Untitled" + (++this.untitled);
        }

        /// <summary>
        /// Raises NotifyStatus with the status and a text naming the call and its given arguments.
        /// </summary>
        internal void Report(InterfaceStatusCodes status, string call, params object[] args)
        {
            string text = call + "(" + string.Join(", ", args.Where(a => !(a is Missing)).Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")";
            this.Raise(sink => sink.NotifyStatus((int) status, text));
        }

        internal void Raise(Action<_DProxyApplicationEvents> call)
        {
            foreach (_DProxyApplicationEvents sink in this.ConnectionPoint.Sinks.Values.ToList())
            {
                call(sink);
            }
        }

        internal object ReadRuntimeValue(object valName)
        {
            object value;
            if (!this.RuntimeValues.TryGetValue(Convert.ToString(valName, CultureInfo.InvariantCulture), out value))
            {
                throw new COMException("Runtime value not found: " + valName, (int) InterfaceErrorCodes.AutoErrRuntimeVariableNotFound);
            }
            return value;
        }
    }

    internal sealed class StubApplication : Application
    {
        private readonly AutomationServer server;

        internal StubApplication(AutomationServer server)
        {
            this.server = server;
        }

        public void Quit()
        {
            this.server.Report(InterfaceStatusCodes.AutoStatIdle, "Quit");
        }

        public void Help(object HelpFile, object HelpContextID, object HelpString)
        {
            this.server.Report(InterfaceStatusCodes.AutoStatIdle, "Help", HelpFile, HelpContextID, HelpString);
        }

        public void Run()
        {
            this.RunActiveDocument("Run");
        }

        public void Evaluate()
        {
            this.RunActiveDocument("Evaluate");
        }

        private void RunActiveDocument(string call)
        {
            if (this.server.ActiveDocument == null)
            {
                throw new COMException(call + ": no active document", (int) InterfaceErrorCodes.AutoErrTestSetupFailed);
            }
            this.server.Report(InterfaceStatusCodes.AutoStatActive, call, this.server.ActiveDocument.Name);
            this.server.Raise(sink => sink.ExecutionComplete((int) InterfaceStatusCodes.AutoStatCompletedSuccessfully));
        }

        public void Abort()
        {
            this.server.Raise(sink => sink.ExecutionComplete((int) InterfaceStatusCodes.AutoStatCompletedWithErrors));
        }

        public void RunProcedure(object ProcName, object EvalMode)
        {
            this.RunNamedProcedure("RunProcedure", ProcName, EvalMode);
        }

        public void RunProcedureEx(object ProcName, object EvalMode)
        {
            this.RunNamedProcedure("RunProcedureEx", ProcName, EvalMode);
        }

        private void RunNamedProcedure(string call, object procName, object evalMode)
        {
            this.server.Report(InterfaceStatusCodes.AutoStatActive, call, procName, evalMode);
            this.server.Raise(sink => sink.ProcedureComplete((int) InterfaceStatusCodes.AutoStatCompletedSuccessfully));
        }

        public void Logon(object UserName, object Password, object Domain)
        {
            this.server.User = Convert.ToString(UserName, CultureInfo.InvariantCulture);
            this.server.Report(InterfaceStatusCodes.AutoStatIdle, "Logon", UserName, Domain);
        }

        public void UpdateRuntimeValue(object ValName, object NewValue)
        {
            this.server.RuntimeValues[Convert.ToString(ValName, CultureInfo.InvariantCulture)] = NewValue;
        }

        public int ReadIntegerRuntimeValue(object ValName)
        {
            return Convert.ToInt32(this.server.ReadRuntimeValue(ValName), CultureInfo.InvariantCulture);
        }

        public double ReadRealRuntimeValue(object ValName)
        {
            return Convert.ToDouble(this.server.ReadRuntimeValue(ValName), CultureInfo.InvariantCulture);
        }

        public string ReadTextRuntimeValue(object ValName)
        {
            return Convert.ToString(this.server.ReadRuntimeValue(ValName), CultureInfo.InvariantCulture);
        }

        public void Pause()
        {
            this.server.Report(InterfaceStatusCodes.AutoStatIdle, "Pause");
        }

        public void Resume()
        {
            this.server.Report(InterfaceStatusCodes.AutoStatActive, "Resume");
        }

        public void RunInitialUserQuery()
        {
            this.server.Raise(sink => sink.ExecuteMslRequest());
        }

        public void EnterSingleStepMode()
        {
            this.server.Report(InterfaceStatusCodes.AutoStatActive, "EnterSingleStepMode");
        }
    }

    internal sealed class StubDocuments : Documents
    {
        private readonly AutomationServer server;

        internal StubDocuments(AutomationServer server)
        {
            this.server = server;
        }

        public object Add()
        {
            return this.Opened(new StubDocument(this.server, this.server.NextUntitledName()));
        }

        public object Open(object FileName, object Password)
        {
            return this.Opened(new StubDocument(this.server, Convert.ToString(FileName, CultureInfo.InvariantCulture)));
        }

        private object Opened(StubDocument document)
        {
            this.server.OpenDocuments.Add(document);
            return document;
        }

        public void Close()
        {
            foreach (StubDocument document in this.server.OpenDocuments.ToList())
            {
                document.Close(Missing.Value, Missing.Value);
            }
        }

        /// <summary>
        /// A number is the document's 1-based position; anything else is its name.
        /// </summary>
        public object Item(object Index)
        {
            List<StubDocument> documents = this.server.OpenDocuments;
            StubDocument found = Index is int number
                ? (number >= 1 && number <= documents.Count ? documents[number - 1] : null)
                : documents.FirstOrDefault(d => d.Name == Convert.ToString(Index, CultureInfo.InvariantCulture));
            if (found == null)
            {
                throw new COMException("No document " + Index, unchecked((int) 0x8002000B)); // DISP_E_BADINDEX
            }
            return found;
        }
    }

    internal sealed class StubDocument : Document
    {
        private readonly AutomationServer server;

        internal StubDocument(AutomationServer server, string name)
        {
            this.server = server;
            this.Name = name;
        }

        internal string Name { get; private set; }

        /// <summary>
        /// Saves first when SaveChanges is true, under FileName where one is given.
        /// </summary>
        public void Close(object SaveChanges, object FileName)
        {
            if (!(SaveChanges is Missing) && Convert.ToBoolean(SaveChanges, CultureInfo.InvariantCulture))
            {
                if (FileName is Missing)
                {
                    this.Save();
                }
                else
                {
                    this.SaveAs(FileName);
                }
            }
            this.server.OpenDocuments.Remove(this);
            if (this.server.ActiveDocument == this)
            {
                this.server.ActiveDocument = null;
            }
            this.server.Report(InterfaceStatusCodes.AutoStatIdle, "Close", this.Name);
        }

        public void Activate()
        {
            this.server.ActiveDocument = this;
        }

        public void Save()
        {
            this.server.Report(InterfaceStatusCodes.AutoStatIdle, "Save", this.Name);
        }

        public void SaveAs(object FileName)
        {
            string oldName = this.Name;
            this.Name = Convert.ToString(FileName, CultureInfo.InvariantCulture);
            this.server.Report(InterfaceStatusCodes.AutoStatIdle, "SaveAs", oldName, this.Name);
        }
    }

    internal sealed class StubGripper : Gripper
    {
        private readonly AutomationServer server;

        internal StubGripper(AutomationServer server)
        {
            this.server = server;
        }

        public void RunMoveProcedure(object GripperName, object ProcedureName, object WhichOperations, object PlateId)
        {
            this.Move(GripperName, ProcedureName, WhichOperations, PlateId);
        }

        public void RunMoveProcedureWithOffset(object GripperName, object ProcedureName, object WhichOperations, object PlateId, object OffsetX, object OffsetY, object OffsetZ)
        {
            this.Move(GripperName, ProcedureName, WhichOperations, PlateId, OffsetX, OffsetY, OffsetZ);
        }

        private void Move(params object[] args)
        {
            string text = string.Join(", ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture)));
            this.server.Raise(sink => sink.ReportTypedStatus((int) InterfaceStatusCodes.AutoStatActive, text));
            this.server.Raise(sink => sink.ProcedureComplete((int) InterfaceStatusCodes.AutoStatCompletedSuccessfully));
        }
    }

    /// <summary>
    /// Stands where a COM object would: its events go through the event provider that
    /// _DProxyApplicationEvents_Event names, created once with this object as the container.
    /// </summary>
    internal sealed class StubProxyApplication : ProxyApplication, IConnectionPointContainer, IDisposable
    {
        private readonly AutomationServer server;
        private _DProxyApplicationEvents_Event provider;

        internal StubProxyApplication(AutomationServer server)
        {
            this.server = server;
        }

        private _DProxyApplicationEvents_Event Provider
        {
            get
            {
                if (this.provider == null)
                {
                    Type type = typeof(_DProxyApplicationEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
                    this.provider = (_DProxyApplicationEvents_Event) Activator.CreateInstance(type, this);
                }
                return this.provider;
            }
        }

        public void ErrorAction(int Action)
        {
            this.server.ErrorResponse = (InterfaceErrorResponseCodes) Action;
            this.server.Report(InterfaceStatusCodes.AutoStatActive, "ErrorAction", this.server.ErrorResponse);
        }

        public event _DProxyApplicationEvents_ExecutionCompleteEventHandler ExecutionComplete
        {
            add { this.Provider.ExecutionComplete += value; }
            remove { this.Provider.ExecutionComplete -= value; }
        }

        public event _DProxyApplicationEvents_ProcedureCompleteEventHandler ProcedureComplete
        {
            add { this.Provider.ProcedureComplete += value; }
            remove { this.Provider.ProcedureComplete -= value; }
        }

        public event _DProxyApplicationEvents_NotifyStatusEventHandler NotifyStatus
        {
            add { this.Provider.NotifyStatus += value; }
            remove { this.Provider.NotifyStatus -= value; }
        }

        public event _DProxyApplicationEvents_ExecuteMslRequestEventHandler ExecuteMslRequest
        {
            add { this.Provider.ExecuteMslRequest += value; }
            remove { this.Provider.ExecuteMslRequest -= value; }
        }

        public event _DProxyApplicationEvents_ReportTypedStatusEventHandler ReportTypedStatus
        {
            add { this.Provider.ReportTypedStatus += value; }
            remove { this.Provider.ReportTypedStatus -= value; }
        }

        /// <summary>
        /// Gives the connection point only for _DProxyApplicationEvents, wrapped as a COM object,
        /// since the provider releases it with Marshal.ReleaseComObject.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_DProxyApplicationEvents).GUID)
            {
                throw new COMException("No connection point for " + riid, unchecked((int) 0x80040200)); // CONNECT_E_NOCONNECTION
            }
            IntPtr unknown = Marshal.GetIUnknownForObject(this.server.ConnectionPoint);
            try
            {
                ppCP = (IConnectionPoint) Marshal.GetTypedObjectForIUnknown(unknown, typeof(ComConnectionPoint));
            }
            finally
            {
                Marshal.Release(unknown);
            }
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            // This stub throws here, while a COM connection point container is to hand out an
            // enumerator of its connection points.
            throw new NotImplementedException();
        }

        public void Dispose()
        {
            (this.provider as IDisposable)?.Dispose();
        }
    }

    /// <summary>
    /// An empty COM class: the type of the wrapper through which the connection point is handed out.
    /// </summary>
    [ComImport]
    [Guid("6D3B8E52-2F4A-4C0E-9B1D-7A5E0C4F3A21")]
    internal class ComConnectionPoint
    {
    }

    /// <summary>
    /// The connection point of _DProxyApplicationEvents: keeps each advised sink under its cookie.
    /// </summary>
    internal sealed class StubConnectionPoint : IConnectionPoint
    {
        internal readonly Dictionary<int, _DProxyApplicationEvents> Sinks = new Dictionary<int, _DProxyApplicationEvents>();
        private int lastCookie;

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++this.lastCookie;
            // A sink lacking _DProxyApplicationEvents makes this cast throw InvalidCastException,
            // where a COM connection point answers with CONNECT_E_CANNOTCONNECT.
            this.Sinks.Add(pdwCookie, (_DProxyApplicationEvents) pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!this.Sinks.Remove(dwCookie))
            {
                throw new COMException("No sink with cookie " + dwCookie, unchecked((int) 0x80040200)); // CONNECT_E_NOCONNECTION
            }
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(_DProxyApplicationEvents).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            // This stub throws here, while a COM connection point returns the container it belongs
            // to.
            throw new NotImplementedException();
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotImplementedException();
        }
    }
}
