/*
 * Declares a COM-imported document class with four extern members whose bodies the runtime
 * supplies, each forwarding its call and VARIANT arguments to the underlying COM object under the
 * listed dispatch id.
 */
namespace WinPREP
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8FA8F2F5-7652-11D1-83F4-00006E2438F1"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class DocumentClass : IProxyDocument, Document
    {
        /// <summary>
        /// Both arguments are optional; a caller may omit either and the call still reaches the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        public virtual extern void Close([Optional, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [Optional, MarshalAs(UnmanagedType.Struct)] object FileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        public virtual extern void Activate();
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save();
        /// <summary>
        /// The name travels as a VARIANT, so any object passes the managed type check, and the COM
        /// object decides which values it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        public virtual extern void SaveAs([MarshalAs(UnmanagedType.Struct)] object FileName);
    }
}
