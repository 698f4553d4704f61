/*
 * A sink object that the COM source calls back for each event; each method passes the event's
 * arguments to the one delegate the provider stored, or does nothing when that delegate is null.
 */
namespace WinPREP
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DProxyApplicationEvents_SinkHelper : _DProxyApplicationEvents
    {
        /// <summary>
        /// The provider sets exactly one of these five per instance, so each sink forwards only one
        /// event kind while the rest stay null.
        /// </summary>
        public _DProxyApplicationEvents_ExecutionCompleteEventHandler m_ExecutionCompleteDelegate;
        public _DProxyApplicationEvents_ProcedureCompleteEventHandler m_ProcedureCompleteDelegate;
        public _DProxyApplicationEvents_NotifyStatusEventHandler m_NotifyStatusDelegate;
        public _DProxyApplicationEvents_ExecuteMslRequestEventHandler m_ExecuteMslRequestDelegate;
        public _DProxyApplicationEvents_ReportTypedStatusEventHandler m_ReportTypedStatusDelegate;
        /// <summary>
        /// The cookie returned by Advise through the out argument, later passed to Unadvise to end
        /// this sink's connection.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The null check lets events of other kinds, and events arriving before the delegate is
        /// assigned, pass without effect.
        /// </summary>
        public void ExecutionComplete(int Status)
        {
            if (this.m_ExecutionCompleteDelegate != null)
            {
                this.m_ExecutionCompleteDelegate(Status);
            }
        }

        public void ProcedureComplete(int Status)
        {
            if (this.m_ProcedureCompleteDelegate != null)
            {
                this.m_ProcedureCompleteDelegate(Status);
            }
        }

        public void NotifyStatus(int StatusCode, string StatusText)
        {
            if (this.m_NotifyStatusDelegate != null)
            {
                this.m_NotifyStatusDelegate(StatusCode, StatusText);
            }
        }

        public void ExecuteMslRequest()
        {
            if (this.m_ExecuteMslRequestDelegate != null)
            {
                this.m_ExecuteMslRequestDelegate();
            }
        }

        public void ReportTypedStatus(int StatusType, string TypeSpecificStatusText)
        {
            if (this.m_ReportTypedStatusDelegate != null)
            {
                this.m_ReportTypedStatusDelegate(StatusType, TypeSpecificStatusText);
            }
        }

        /// <summary>
        /// Starts with no cookie and all delegates null; it is internal, so only code in this
        /// assembly, such as the provider, creates sinks.
        /// </summary>
        internal _DProxyApplicationEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ExecutionCompleteDelegate = null;
            this.m_ProcedureCompleteDelegate = null;
            this.m_NotifyStatusDelegate = null;
            this.m_ExecuteMslRequestDelegate = null;
            this.m_ReportTypedStatusDelegate = null;
        }
    }
}
