/*
 * Three calls: one initialization, one query and one BSTR password check, with each answer
 * returned through an Int32 passed by reference.
 */
using System;
using System.Runtime.InteropServices;
namespace EltaLin
{
    [ComImport, TypeIdentifier, Guid("250CE275-7207-46A7-9E8B-50086EC29C5F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPassword
    {
        void InitializePasswordComponents();
        void IsNeedSupervisorPassword([In, Out]ref Int32 pbNeedPassword);
        void VerifySupervisorPassword(
            [In, MarshalAs(UnmanagedType.BStr)] ref string pstrPassword,
            [In, Out] ref Int32 pbIsPasswordRight);
    }
} // EltaLin
