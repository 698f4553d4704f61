// Drives every job of the library as a caller does. The automation server can't be had here, so
// its stand-in (stubs/) hands out the objects that `new Application()` and the like would create.
using System;
using System.Runtime.InteropServices;
using AutomationServerStub;
using WinPREP;

class Program
{
    static void Main()
    {
        // Every object below comes from this one server, so they share its documents, active
        // document, runtime values and event sinks.
        var server = new AutomationServer();
        Application application = server.Application;
        Documents documents = server.Documents;
        Gripper gripper = server.Gripper;
        ProxyApplication proxy = server.ProxyApplication;

        // Handlers are kept in locals so that the same delegates can be removed in finally, since
        // a new lambda would match nothing there. Codes arrive as int and are cast only to print
        // the enum name.
        _DProxyApplicationEvents_ExecutionCompleteEventHandler executionComplete = status => Console.WriteLine("  event ExecutionComplete: " + (InterfaceStatusCodes) status);
        _DProxyApplicationEvents_ProcedureCompleteEventHandler procedureComplete = status => Console.WriteLine("  event ProcedureComplete: " + (InterfaceStatusCodes) status);
        _DProxyApplicationEvents_NotifyStatusEventHandler notifyStatus = (code, text) => Console.WriteLine("  event NotifyStatus: " + (InterfaceStatusCodes) code + " " + text);
        _DProxyApplicationEvents_ExecuteMslRequestEventHandler executeMslRequest = () => Console.WriteLine("  event ExecuteMslRequest");
        _DProxyApplicationEvents_ReportTypedStatusEventHandler reportTypedStatus = (type, text) => Console.WriteLine("  event ReportTypedStatus: " + (InterfaceStatusCodes) type + " " + text);
        proxy.ExecutionComplete += executionComplete;
        proxy.ProcedureComplete += procedureComplete;
        proxy.NotifyStatus += notifyStatus;
        proxy.ExecuteMslRequest += executeMslRequest;
        proxy.ReportTypedStatus += reportTypedStatus;

        try
        {
            Console.WriteLine("Logon");
            // Logon's report names the user and the domain, not the password.
            application.Logon("operator", "secret", "LAB");

            Console.WriteLine("Open two documents, activate the second");
            documents.Open("Dilution.mth");
            documents.Open("Wash.mth", "secret");
            // Item returns object, hence the cast; a name that is not open throws a COMException,
            // caught by the outer catch.
            var method = (Document) documents.Item("Wash.mth");
            // Run needs an active document and throws a COMException without one.
            method.Activate();

            Console.WriteLine("Runtime values");
            application.UpdateRuntimeValue("Volume", 150);
            application.UpdateRuntimeValue("Ratio", 2.5);
            application.UpdateRuntimeValue("Sample", "S-17");
            // Reads convert the stored value with the invariant culture, so 150 gives 150 and 2.5
            // gives 2.5.
            Console.WriteLine("  Volume as integer: " + application.ReadIntegerRuntimeValue("Volume"));
            Console.WriteLine("  Ratio as real: " + application.ReadRealRuntimeValue("Ratio"));
            Console.WriteLine("  Sample as text: " + application.ReadTextRuntimeValue("Sample"));
            // A name never updated throws with ErrorCode AutoErrRuntimeVariableNotFound; catching
            // it here lets the later steps run.
            try
            {
                application.ReadTextRuntimeValue("NeverSet");
            }
            catch (COMException e)
            {
                Console.WriteLine("  NeverSet: COMException " + e.ErrorCode + " (" + (InterfaceErrorCodes) e.ErrorCode + ")");
            }

            Console.WriteLine("Run the method, a procedure, the initial user query");
            // Run reports on the active Wash.mth, then raises ExecutionComplete; each procedure
            // call raises NotifyStatus, then ProcedureComplete.
            application.Run();
            application.RunProcedure("Prime", 1);
            application.RunProcedureEx("Prime", 1);
            application.RunInitialUserQuery();

            Console.WriteLine("Move a plate without and with offsets");
            gripper.RunMoveProcedure("Gripper1", "MoveToReader", 1, "Plate7");
            gripper.RunMoveProcedureWithOffset("Gripper1", "MoveToReader", 1, "Plate7", 0.5, -0.5, 2.0);

            Console.WriteLine("Answer an error");
            proxy.ErrorAction((int) InterfaceErrorResponseCodes.AutoResponseRetry);

            Console.WriteLine("Save under a new name, close");
            // SaveAs renames the document, so the Close below reports Wash-2.mth.
            method.SaveAs("Wash-2.mth");
            // With no arguments, every open document is closed without saving.
            documents.Close();
        }
        catch (COMException e)
        {
            Console.WriteLine("Server error " + e.ErrorCode + ": " + e.Message);
        }
        finally
        {
            // Being in finally, removal also follows a server error, and it comes before Quit,
            // whose NotifyStatus therefore prints nothing.
            proxy.ExecutionComplete -= executionComplete;
            proxy.ProcedureComplete -= procedureComplete;
            proxy.NotifyStatus -= notifyStatus;
            proxy.ExecuteMslRequest -= executeMslRequest;
            proxy.ReportTypedStatus -= reportTypedStatus;
            application.Quit();
            Console.WriteLine("Handlers removed, quit");
        }
    }
}
