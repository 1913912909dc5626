/*
 * Declares a small part of Excel's COM automation surface as IDispatch interfaces. TypeIdentifier
 * marks them type-equivalent, so these local definitions can stand in for the matching types of
 * the Excel type library. Each call is dispatched by its listed DispId. A caller creates
 * Application, which the CoClass attribute maps onto ApplicationClass. From there it reads
 * Workbooks, opens a file to get a Workbook, closes it, and ends the session with Quit.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Interop.Excel
{
	[TypeIdentifier]
	[ComImport]
	[DefaultMember("_Default")]
	[Guid("000208DB-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface Workbooks : IEnumerable
	{
		/// <summary>
		/// LCIDConversion(15) inserts the locale ID as the unmanaged argument after the 15 declared
		/// parameters, Filename through CorruptLoad. Every argument except Filename is optional and
		/// is passed as a VARIANT.
		/// </summary>
		[LCIDConversion(15)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(1923)]
		Workbook Open([In][MarshalAs(UnmanagedType.BStr)] string Filename, [MarshalAs(UnmanagedType.Struct), Optional, In] object UpdateLinks, [MarshalAs(UnmanagedType.Struct), Optional, In] object ReadOnly, [MarshalAs(UnmanagedType.Struct), In, Optional] object Format, [MarshalAs(UnmanagedType.Struct), In, Optional] object Password, [In, MarshalAs(UnmanagedType.Struct), Optional] object WriteResPassword, [MarshalAs(UnmanagedType.Struct), In, Optional] object IgnoreReadOnlyRecommended, [MarshalAs(UnmanagedType.Struct), In, Optional] object Origin, [MarshalAs(UnmanagedType.Struct), Optional, In] object Delimiter, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Editable, [MarshalAs(UnmanagedType.Struct), In, Optional] object Notify, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Converter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToMru, [MarshalAs(UnmanagedType.Struct), In, Optional] object Local, [Optional, In, MarshalAs(UnmanagedType.Struct)] object CorruptLoad);
	}

    [DefaultMember("_Default")]
	[ComImport, Guid("000208D5-0000-0000-C000-000000000046"), TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _Application
	{
        Workbooks Workbooks
        {
            [DispId(572)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

		[DispId(302)]
		void Quit();

        bool Visible
        {
            // LCIDConversion(0) puts the locale ID before every other argument, so in the setter
            // it comes ahead of the new value.
            [DispId(558), LCIDConversion(0)]
            get;
            [param: In]
            [DispId(558), LCIDConversion(0)]
            set;
        }
	}

    [Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier, ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _Workbook
	{
		/// <summary>
		/// Per LCIDConversion(3), the locale ID follows the three optional arguments here.
		/// </summary>
		[DispId(277), LCIDConversion(3)]
		void Close([MarshalAs(UnmanagedType.Struct), Optional, In] object SaveChanges, [Optional, MarshalAs(UnmanagedType.Struct), In] object Filename, [MarshalAs(UnmanagedType.Struct), Optional, In] object RouteWorkbook);
	}

	/// <summary>
	/// Excel.Application: new Application() creates the coclass through ApplicationClass.
	/// </summary>
	[ComImport, Guid("000208D5-0000-0000-C000-000000000046"), TypeIdentifier]
	[CoClass(typeof(ApplicationClass))]
	public interface Application : _Application
	{
	}

	[ComImport, Guid("00024500-0000-0000-C000-000000000046")]
	public class ApplicationClass
	{
	}

	[ComImport, Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier]
	public interface Workbook : _Workbook
	{
	}

}
