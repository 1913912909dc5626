/*
 * Declares a dispatch-only COM collection interface that managed code uses to look up an item or
 * add one by ID, each call returning an item interface. Calls are late-bound through IDispatch by
 * the listed dispatch IDs.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime;
using System.Reflection;

using VarEnum = System.Runtime.InteropServices.VarEnum;
using COMException = System.Runtime.InteropServices.COMException;
using DispatchWrapperType = System.Runtime.InteropServices.DispatchWrapper;
using UnknownWrapperType = System.Runtime.InteropServices.UnknownWrapper;
using CurrencyWrapperType = System.Runtime.InteropServices.CurrencyWrapper;
using ErrorWrapperType = System.Runtime.InteropServices.ErrorWrapper;
using BStrWrapperType = System.Runtime.InteropServices.BStrWrapper;


namespace OPCAutomation
{
    /// <summary>
    /// TypeIdentifier with this Guid makes the runtime treat this declaration as equivalent to any
    /// other interface carrying the same Guid.
    /// </summary>
    [ComImport]
    [Guid("28E68F98-8D75-11D1-8DC3-3C302A000000")]
    [DefaultMember("Item")]
    [TypeIdentifier]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface OPCItems : System.Collections.IEnumerable
    {
        /// <summary>
        /// Dispatch ID 0 is the COM default member, matching DefaultMember, and the specifier is
        /// marshaled as a VARIANT.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        OPCItem Item([MarshalAs(UnmanagedType.Struct)] [In] object ItemSpecifier);

        /// <summary>
        /// ItemID is marshaled as a BSTR and ClientHandle as a 32-bit integer.
        /// </summary>
        [DispId(1610743819)]
        [return: MarshalAs(UnmanagedType.Interface)]
        OPCItem AddItem([MarshalAs(UnmanagedType.BStr)] [In] string ItemID, [In] int ClientHandle);
    }
}
