/*
 * Declares a COM-imported class whose methods have no managed bodies: the runtime supplies each
 * one and forwards the call, with its arguments, to the COM object that the class creates, so all
 * behavior lives on the COM side. Arguments typed object travel as VARIANTs, and results come back
 * as an int, a double or a BSTR string. No state is kept here, and the code imposes no call order.
 */
namespace WinPREP
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the class id the runtime uses to create the COM object when code runs new
    /// ApplicationClass(). ClassInterfaceType.None means no class interface is generated, so
    /// callers reach the members through the interfaces listed after the colon.
    /// </summary>
    [Guid("8FA8F2F1-7652-11D1-83F4-00006E2438F1"), ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ApplicationClass : IProxyApplication, Application
    {
        /// <summary>
        /// DispId gives the dispatch number under which this member is exposed for late-bound
        /// calls; each extern member here pairs one number with one forwarded call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(18)]
        public virtual extern void Quit();
        /// <summary>
        /// All three parameters are optional, so a caller may pass any subset; whatever is passed
        /// goes over as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(19)]
        public virtual extern void Help([Optional, MarshalAs(UnmanagedType.Struct)] object HelpFile, [Optional, MarshalAs(UnmanagedType.Struct)] object HelpContextID, [Optional, MarshalAs(UnmanagedType.Struct)] object HelpString);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        public virtual extern void Run();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(21)]
        public virtual extern void Evaluate();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(22)]
        public virtual extern void Abort();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(23)]
        public virtual extern void RunProcedure([MarshalAs(UnmanagedType.Struct)] object ProcName, [MarshalAs(UnmanagedType.Struct)] object EvalMode);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(24)]
        public virtual extern void Logon([MarshalAs(UnmanagedType.Struct)] object UserName, [MarshalAs(UnmanagedType.Struct)] object Password, [MarshalAs(UnmanagedType.Struct)] object Domain);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(25)]
        public virtual extern void UpdateRuntimeValue([MarshalAs(UnmanagedType.Struct)] object ValName, [MarshalAs(UnmanagedType.Struct)] object NewValue);
        /// <summary>
        /// The three Read methods take the same kind of name argument and differ only in how the
        /// result is converted: a 32-bit int, a double, or a BSTR turned into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(26)]
        public virtual extern int ReadIntegerRuntimeValue([MarshalAs(UnmanagedType.Struct)] object ValName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(27)]
        public virtual extern double ReadRealRuntimeValue([MarshalAs(UnmanagedType.Struct)] object ValName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(28)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadTextRuntimeValue([MarshalAs(UnmanagedType.Struct)] object ValName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(33)]
        public virtual extern void Pause();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(34)]
        public virtual extern void Resume();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(35)]
        public virtual extern void RunInitialUserQuery();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(38)]
        public virtual extern void EnterSingleStepMode();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(39)]
        public virtual extern void RunProcedureEx([MarshalAs(UnmanagedType.Struct)] object ProcName, [MarshalAs(UnmanagedType.Struct)] object EvalMode);
    }
}
