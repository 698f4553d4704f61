using System;
using System.Collections.Generic;
using AutomationServerStub;
using WinPREP;
using Xunit;

/// <summary>
/// The event path: handlers added on the stand-in's ProxyApplication go through the library's event
/// provider and sink helpers, and the stand-in raises events on the sinks it was advised.
/// </summary>
public class EventTests
{
    private static List<string> Listen(ProxyApplication proxy)
    {
        var log = new List<string>();
        proxy.ExecutionComplete += status => log.Add("ExecutionComplete " + status);
        proxy.ProcedureComplete += status => log.Add("ProcedureComplete " + status);
        proxy.NotifyStatus += (code, text) => log.Add("NotifyStatus " + code + " " + text);
        proxy.ExecuteMslRequest += () => log.Add("ExecuteMslRequest");
        proxy.ReportTypedStatus += (type, text) => log.Add("ReportTypedStatus " + type + " " + text);
        return log;
    }

    private static void RaiseEachEvent(AutomationServer server)
    {
        server.Application.Abort();
        server.Application.RunInitialUserQuery();
        server.Application.Pause();
        server.Gripper.RunMoveProcedure("G1", "ToReader", 2, "Plate7");
    }

    [Fact]
    public void EachEventReachesItsOwnHandlerWithTheServersValues()
    {
        var server = new AutomationServer();
        List<string> log = Listen(server.ProxyApplication);
        RaiseEachEvent(server);
        // Codes are logged as ints, so Abort's completion shows as 3, Pause reports 0 with the
        // text Pause(), and the move reports 1, then completes with 2.
        Assert.Equal(new[]
        {
            "ExecutionComplete 3",
            "ExecuteMslRequest",
            "NotifyStatus 0 Pause()",
            "ReportTypedStatus 1 G1, ToReader, 2, Plate7",
            "ProcedureComplete 2",
        }, log);
    }

    [Fact]
    public void EachAddNeedsItsRemoveAndTheConnectionPointIsFoundAgainAfterTheLast()
    {
        var server = new AutomationServer();
        ProxyApplication proxy = server.ProxyApplication;
        int calls = 0;
        _DProxyApplicationEvents_ExecuteMslRequestEventHandler handler = () => calls++;

        // Removing a handler never added, or a new lambda equal to no added one, changes nothing;
        // the two adds of the same delegate give two calls.
        proxy.ExecuteMslRequest -= handler;
        proxy.ExecuteMslRequest += handler;
        proxy.ExecuteMslRequest += handler;
        proxy.ExecuteMslRequest -= () => { };
        server.Application.RunInitialUserQuery();
        Assert.Equal(2, calls);

        proxy.ExecuteMslRequest -= handler;
        server.Application.RunInitialUserQuery();
        Assert.Equal(3, calls);

        // After the last remove the sink is gone and no call follows; the next add must find the
        // connection point again and advise anew, giving the fourth call.
        proxy.ExecuteMslRequest -= handler;
        server.Application.RunInitialUserQuery();
        Assert.Equal(3, calls);

        proxy.ExecuteMslRequest += handler;
        server.Application.RunInitialUserQuery();
        Assert.Equal(4, calls);
    }

    [Fact]
    public void DisposingTheProviderUnadvisesEverySink()
    {
        var server = new AutomationServer();
        List<string> log = Listen(server.ProxyApplication);
        ((IDisposable) server.ProxyApplication).Dispose();
        // The Dispose above unadvises the sinks, so none of the events raised here reaches a
        // handler.
        RaiseEachEvent(server);
        Assert.Empty(log);
    }
}
