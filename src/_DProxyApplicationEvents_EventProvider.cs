/*
 * Connects managed handlers to the COM events of an object that is a connection-point container.
 * The first handler added triggers a lookup of the connection point. Every added handler then gets
 * its own sink object, advised separately so that it has its own cookie, and the sink is kept in a
 * list. Removing a handler finds its sink and unadvises it; when that was the last sink, it
 * releases the connection point, so the next add looks it up again. Finalize, which Dispose calls,
 * unadvises all sinks at once. Every add, remove and Finalize runs under a lock on the provider,
 * so the list and the connection point change together.
 */
namespace WinPREP
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class _DProxyApplicationEvents_EventProvider : _DProxyApplicationEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and kept for the provider's life; Init uses it each time the
        /// connection point must be found again.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink per added handler, in add order. It is null before the first add and
        /// after the last sink is removed or Finalize runs, which is why removes check it for null.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no connection is open; adds use that to decide whether Init must run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point and starts an empty sink list; it replaces any existing
        /// list, so it runs only while m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            // The bytes form the id of the event interface requested from the container; different
            // bytes would request a different connection point.
            Guid guid = new Guid(new byte[] { 0x56, 0x5b, 0xac, 220, 0x20, 0x17, 0x71, 0x43, 0xae, 0x6f, 0x41, 0x31, 0x68, 0x6b, 0xe0, 0xa2 });
            // If the lookup throws, neither field is set, so the caller's add fails without adding
            // a sink and the next add tries Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_ExecutionComplete(_DProxyApplicationEvents_ExecutionCompleteEventHandler handler)
        {
            // Locks on the provider itself; every add, remove and Finalize takes this same lock,
            // so no two of them interleave on the shared list and connection point.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DProxyApplicationEvents_SinkHelper helper = new _DProxyApplicationEvents_SinkHelper();
                // Each handler gets its own Advise and cookie, so adding the same handler twice
                // makes two sinks and two connections. The delegate is set only after Advise
                // returns; an event fired in between reaches a sink with a null delegate, which
                // the sink skips. If Advise throws, the helper never enters the list.
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_ExecutionCompleteDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_ExecutionComplete(_DProxyApplicationEvents_ExecutionCompleteEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // Null when nothing is advised, so a remove before any add or after Finalize does
                // nothing.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read before RemoveAt, but the loop breaks right after removing, so
                    // the shifted list is never indexed with it.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DProxyApplicationEvents_SinkHelper helper = (_DProxyApplicationEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Only the first sink whose delegate of this kind equals the handler
                            // is removed. A handler added twice needs two removes, and a handler
                            // that is not found leaves everything unchanged. Sinks holding other
                            // event kinds have null here and are skipped.
                            if ((helper.m_ExecutionCompleteDelegate != null) && helper.m_ExecutionCompleteDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count is the size before removal, so count <= 1 means the list
                                // just became empty. Example: with two sinks, the first remove
                                // sees count 2 and keeps the connection point; the second sees
                                // count 1, releases it and nulls both fields, so the next add runs
                                // Init again.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_ExecutionComplete; the sink carries the handler only in its
        /// ProcedureComplete field, so that sink forwards only this event.
        /// </summary>
        public void add_ProcedureComplete(_DProxyApplicationEvents_ProcedureCompleteEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DProxyApplicationEvents_SinkHelper helper = new _DProxyApplicationEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_ProcedureCompleteDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search as remove_ExecutionComplete, matching on the ProcedureComplete field. All
        /// event kinds share one sink list, so the connection point is released only when the
        /// removed sink was the last one of any kind.
        /// </summary>
        public void remove_ProcedureComplete(_DProxyApplicationEvents_ProcedureCompleteEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DProxyApplicationEvents_SinkHelper helper = (_DProxyApplicationEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_ProcedureCompleteDelegate != null) && helper.m_ProcedureCompleteDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern for NotifyStatus. One connection point serves all five event kinds, and
        /// each sink receives every event but invokes only the delegate it holds.
        /// </summary>
        public void add_NotifyStatus(_DProxyApplicationEvents_NotifyStatusEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DProxyApplicationEvents_SinkHelper helper = new _DProxyApplicationEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_NotifyStatusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_NotifyStatus(_DProxyApplicationEvents_NotifyStatusEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DProxyApplicationEvents_SinkHelper helper = (_DProxyApplicationEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_NotifyStatusDelegate != null) && helper.m_NotifyStatusDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern for ExecuteMslRequest, whose handler takes no arguments.
        /// </summary>
        public void add_ExecuteMslRequest(_DProxyApplicationEvents_ExecuteMslRequestEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DProxyApplicationEvents_SinkHelper helper = new _DProxyApplicationEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_ExecuteMslRequestDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_ExecuteMslRequest(_DProxyApplicationEvents_ExecuteMslRequestEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DProxyApplicationEvents_SinkHelper helper = (_DProxyApplicationEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_ExecuteMslRequestDelegate != null) && helper.m_ExecuteMslRequestDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_ReportTypedStatus(_DProxyApplicationEvents_ReportTypedStatusEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DProxyApplicationEvents_SinkHelper helper = new _DProxyApplicationEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                helper.m_ReportTypedStatusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search, keyed on the ReportTypedStatus field; like the others, it does nothing when
        /// the handler is absent.
        /// </summary>
        public void remove_ReportTypedStatus(_DProxyApplicationEvents_ReportTypedStatusEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _DProxyApplicationEvents_SinkHelper helper = (_DProxyApplicationEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_ReportTypedStatusDelegate != null) && helper.m_ReportTypedStatusDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only casts and stores the container, so an object that is not an
        /// IConnectionPointContainer fails here with InvalidCastException; nothing is connected
        /// until the first add.
        /// </summary>
        public _DProxyApplicationEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        public void Dispose()
        {
            // Runs the same cleanup as Finalize, then asks the runtime not to finalize this
            // object.
            this.Finalize();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unadvises every sink's cookie and releases the connection point, under the same lock as
        /// the adds and removes; a later add looks the connection point up again.
        /// </summary>
        public void Finalize()
        {
            Monitor.Enter(this);
            try
            {
                // Null when nothing is advised, so a second Finalize or Dispose finds nothing to
                // do.
                if (this.m_ConnectionPoint != null)
                {
                    // Unadvises sinks of every event kind in list order, using the cookie each one
                    // got from its own Advise.
                    foreach (_DProxyApplicationEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The interface's events route here, so += and -= on a _DProxyApplicationEvents_Event
        /// reference call the add and remove methods above; the same pattern follows for the other
        /// four events.
        /// </summary>
        event _DProxyApplicationEvents_ExecutionCompleteEventHandler _DProxyApplicationEvents_Event.ExecutionComplete
        {
            add { this.add_ExecutionComplete(value); }
            remove { this.remove_ExecutionComplete(value); }
        }

        event _DProxyApplicationEvents_ProcedureCompleteEventHandler _DProxyApplicationEvents_Event.ProcedureComplete
        {
            add { this.add_ProcedureComplete(value); }
            remove { this.remove_ProcedureComplete(value); }
        }

        event _DProxyApplicationEvents_NotifyStatusEventHandler _DProxyApplicationEvents_Event.NotifyStatus
        {
            add { this.add_NotifyStatus(value); }
            remove { this.remove_NotifyStatus(value); }
        }

        event _DProxyApplicationEvents_ExecuteMslRequestEventHandler _DProxyApplicationEvents_Event.ExecuteMslRequest
        {
            add { this.add_ExecuteMslRequest(value); }
            remove { this.remove_ExecuteMslRequest(value); }
        }

        event _DProxyApplicationEvents_ReportTypedStatusEventHandler _DProxyApplicationEvents_Event.ReportTypedStatus
        {
            add { this.add_ReportTypedStatus(value); }
            remove { this.remove_ReportTypedStatus(value); }
        }
    }
}
