/*
 * Declares a COM-imported collection class whose four extern members are implemented by the
 * runtime as forwarded calls to the COM object; three of them hand back an IDispatch pointer,
 * which arrives as a plain object.
 */
namespace WinPREP
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("8FA8F2F4-7652-11D1-83F4-00006E2438F1"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class DocumentsClass : IProxyDocuments, Documents
    {
        /// <summary>
        /// The IDispatch result comes back as an object; callers cast it to the interface they need
        /// or use it late-bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Add();
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Open([MarshalAs(UnmanagedType.Struct)] object FileName, [Optional, MarshalAs(UnmanagedType.Struct)] object Password);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern void Close();
        /// <summary>
        /// Index is optional, so Item() with no argument is a legal call; the COM object decides
        /// which element comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Item([Optional, MarshalAs(UnmanagedType.Struct)] object Index);
    }
}
