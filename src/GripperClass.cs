/*
 * Declares a COM-imported class with two extern methods whose bodies the runtime supplies,
 * forwarding every argument as a VARIANT to the COM object under dispatch ids 7 and 8.
 */
namespace WinPREP
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("852B6CD2-819E-4976-BA6B-78DE704D9B0C"), ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class GripperClass : IProxyGripper, Gripper
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        public virtual extern void RunMoveProcedure([MarshalAs(UnmanagedType.Struct)] object GripperName, [MarshalAs(UnmanagedType.Struct)] object ProcedureName, [MarshalAs(UnmanagedType.Struct)] object WhichOperations, [MarshalAs(UnmanagedType.Struct)] object PlateId);
        /// <summary>
        /// Takes the same first four arguments as RunMoveProcedure plus three more, in X, Y, Z
        /// order; none is optional, so all seven must be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        public virtual extern void RunMoveProcedureWithOffset([MarshalAs(UnmanagedType.Struct)] object GripperName, [MarshalAs(UnmanagedType.Struct)] object ProcedureName, [MarshalAs(UnmanagedType.Struct)] object WhichOperations, [MarshalAs(UnmanagedType.Struct)] object PlateId, [MarshalAs(UnmanagedType.Struct)] object OffsetX, [MarshalAs(UnmanagedType.Struct)] object OffsetY, [MarshalAs(UnmanagedType.Struct)] object OffsetZ);
    }
}
