namespace WinPREP
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM-imported coclass; every member is implemented by the registered server, and the dispatch
    /// IDs must match its type library.
    /// </summary>
    [Guid("8FA8F2F1-7652-11D1-83F4-00006E2438F1"), ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ApplicationClass : IProxyApplication, Application
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        public virtual extern void Quit();
        /// <summary>
        /// Omitted optional arguments are passed as missing variants, not as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        public virtual extern void Help([Optional, MarshalAs(UnmanagedType.Struct)] object HelpFile, [Optional, MarshalAs(UnmanagedType.Struct)] object HelpContextID, [Optional, MarshalAs(UnmanagedType.Struct)] object HelpString);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        public virtual extern void Run();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x15)]
        public virtual extern void Evaluate();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        public virtual extern void Abort();
        /// <summary>
        /// Arguments are marshalled as VARIANT, so the server, not the compiler, decides which
        /// types it accepts for ProcName and EvalMode.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        public virtual extern void RunProcedure([MarshalAs(UnmanagedType.Struct)] object ProcName, [MarshalAs(UnmanagedType.Struct)] object EvalMode);
        /// <summary>
        /// The password is passed as a VARIANT in the same call as the user name and domain.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        public virtual extern void Logon([MarshalAs(UnmanagedType.Struct)] object UserName, [MarshalAs(UnmanagedType.Struct)] object Password, [MarshalAs(UnmanagedType.Struct)] object Domain);
        /// <summary>
        /// The value is passed as a VARIANT; whether its type must match the runtime value's type
        /// is decided by the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern void UpdateRuntimeValue([MarshalAs(UnmanagedType.Struct)] object ValName, [MarshalAs(UnmanagedType.Struct)] object NewValue);
        /// <summary>
        /// Typed read; each of the three readers returns a different type for the same kind of name
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
        public virtual extern int ReadIntegerRuntimeValue([MarshalAs(UnmanagedType.Struct)] object ValName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        public virtual extern double ReadRealRuntimeValue([MarshalAs(UnmanagedType.Struct)] object ValName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ReadTextRuntimeValue([MarshalAs(UnmanagedType.Struct)] object ValName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
        public virtual extern void Pause();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        public virtual extern void Resume();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)]
        public virtual extern void RunInitialUserQuery();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x26)]
        public virtual extern void EnterSingleStepMode();
        /// <summary>
        /// Has a separate dispatch ID from RunProcedure, so the two are distinct server operations
        /// even though their signatures are the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x27)]
        public virtual extern void RunProcedureEx([MarshalAs(UnmanagedType.Struct)] object ProcName, [MarshalAs(UnmanagedType.Struct)] object EvalMode);
    }
}
