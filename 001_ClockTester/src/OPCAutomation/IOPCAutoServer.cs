/*
 * Declares the OPC automation COM interfaces as IDispatch types, marked with TypeIdentifier so
 * they are type-equivalent to the library's own definitions. A client connects IOPCAutoServer to a
 * server by ProgID and adds a group through its OPCGroups collection. It then reaches the group's
 * items through OPCItems and reads or writes single OPCItem values; Disconnect ends the session. A
 * ServerShutDown handler is attached through the DIOPCServerEvent_Event interface with the
 * matching delegate.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace OPCAutomation
{
	/// <summary>
	/// Reason arrives as a BSTR and is marshalled to a .NET string; this signature must match
	/// ServerShutDown on the source interface for the event to bind.
	/// </summary>
	[TypeIdentifier("28e68f91-8d75-11d1-8dc3-3c302a000000", 
        "OPCAutomation.DIOPCServerEvent_ServerShutDownEventHandler")]
	public delegate void DIOPCServerEvent_ServerShutDownEventHandler(
		[In, MarshalAs(UnmanagedType.BStr)] string Reason);

	[DefaultMember("OPCGroups")]
	[ComImport]
	[Guid("28E68F92-8D75-11D1-8DC3-3C302A000000")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IOPCAutoServer
	{

        string ClientName
        {
            [DispId(0x6002000a)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x6002000a)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        OPCGroups OPCGroups
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

		/// <summary>
		/// Returns a boxed VARIANT whose contents are not typed here, so callers must cast it
		/// themselves; Node may be omitted.
		/// </summary>
		[DispId(0x60020011)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetOPCServers([In, MarshalAs(UnmanagedType.Struct), Optional] object Node);

		/// <summary>
		/// ProgID selects the server to attach to; Node is optional and is passed as a VARIANT.
		/// </summary>
		[DispId(0x60020012)]
		void Connect([In, MarshalAs(UnmanagedType.BStr)] string ProgID, [In, MarshalAs(UnmanagedType.Struct), Optional] object Node);

		[DispId(0x60020013)]
		void Disconnect();
		
	}

	[DefaultMember("Item")]
	[ComImport]
	[Guid("28E68F95-8D75-11D1-8DC3-3C302A000000")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IOPCGroups : IEnumerable
	{
		bool DefaultGroupIsActive { [DispId(0x60020001)] get; [DispId(0x60020001)] [param: In] set; }

        int DefaultGroupUpdateRate { [DispId(0x60020003)] get; [DispId(0x60020003)] [param: In] set; }

        float DefaultGroupDeadband { [DispId(0x60020005)] get; [DispId(0x60020005)] [param: In] set; }

		/// <summary>
		/// Name is optional and passed as a VARIANT; the returned group is the route to its items.
		/// </summary>
		[DispId(0x6002000e)]
		[return: MarshalAs(UnmanagedType.Interface)]
		OPCGroup Add([In, MarshalAs(UnmanagedType.Struct), Optional] object Name);

		[DispId(0x60020010)]
		void RemoveAll();
	}

	/// <summary>
	/// The OPCServer coclass (CLSID 28E68F9A-8D75-11D1-8DC3-3C302A000000, which Cognex creates):
	/// IOPCAutoServer with the ServerShutDown event of DIOPCServerEvent.
	/// </summary>
	[ComImport]
	[Guid("28E68F92-8D75-11D1-8DC3-3C302A000000")]
	[TypeIdentifier]
	public interface OPCServer : IOPCAutoServer, DIOPCServerEvent_Event
	{
	}

	/// <summary>
	/// The server's source interface; the server calls ServerShutDown on it before it stops.
	/// </summary>
	[ComImport]
	[Guid("28E68F93-8D75-11D1-8DC3-3C302A000000")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeIdentifier]
	public interface DIOPCServerEvent
	{
		[DispId(1)]
		void ServerShutDown([In, MarshalAs(UnmanagedType.BStr)] string Reason);
	}

	/// <summary>
	/// The events of DIOPCServerEvent. A handler is attached through ComAwareEventInfo, which finds
	/// the source interface and the DispId through ComEventInterface.
	/// </summary>
	[ComEventInterface(typeof(DIOPCServerEvent), typeof(DIOPCServerEvent))]
	[TypeIdentifier("28e68f91-8d75-11d1-8dc3-3c302a000000", "OPCAutomation.DIOPCServerEvent_Event")]
	public interface DIOPCServerEvent_Event
	{
		event DIOPCServerEvent_ServerShutDownEventHandler ServerShutDown;
	}

	/// <summary>
	/// The OPCGroups coclass (CLSID 28E68F9E-8D75-11D1-8DC3-3C302A000000) over IOPCGroups.
	/// </summary>
	[ComImport]
	[Guid("28E68F95-8D75-11D1-8DC3-3C302A000000")]
	[TypeIdentifier]
	public interface OPCGroups : IOPCGroups
	{
	}

	[DefaultMember("OPCItems")]
	[ComImport]
	[Guid("28E68F96-8D75-11D1-8DC3-3C302A000000")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IOPCGroup
	{
		OPCItems OPCItems
		{
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}

	/// <summary>
	/// The OPCGroup coclass (CLSID 28E68F9B-8D75-11D1-8DC3-3C302A000000) over IOPCGroup.
	/// </summary>
	[ComImport]
	[Guid("28E68F96-8D75-11D1-8DC3-3C302A000000")]
	[TypeIdentifier]
	public interface OPCGroup : IOPCGroup
	{
	}

	[DefaultMember("Value")]
	[TypeIdentifier]
	[Guid("28E68F99-8D75-11D1-8DC3-3C302A000000")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface OPCItem
	{
        /// <summary>
        /// A plain int that is compared against OPCAccessRights. For example, 3 has both the 1 and
        /// 2 bits set, so ANDing it with OPCWritable gives 2.
        /// </summary>
        int AccessRights { [DispId(0x60020005)] get; }

		/// <summary>
		/// Source is declared as short, so an OPCDataSource value must be cast:
		/// (short)OPCDataSource.OPCDevice gives 2. Value, Quality and TimeStamp come back as boxed
		/// VARIANTs for the caller to unbox.
		/// </summary>
		[DispId(0x60020011)]
        void Read([In] short Source, [MarshalAs(UnmanagedType.Struct), Out, Optional] out object Value, [Out, MarshalAs(UnmanagedType.Struct), Optional] out object Quality, [Optional, MarshalAs(UnmanagedType.Struct), Out] out object TimeStamp);

		[DispId(0x60020012)]
		void Write([In, MarshalAs(UnmanagedType.Struct)] object Value);
	}

	[TypeIdentifier("28e68f91-8d75-11d1-8dc3-3c302a000000", "OPCAutomation.OPCDataSource")]
	public enum OPCDataSource
	{
		OPCCache = 1,
		OPCDevice = 2,
	}

	[TypeIdentifier("28e68f91-8d75-11d1-8dc3-3c302a000000", "OPCAutomation.OPCAccessRights")]
	public enum OPCAccessRights
	{
		OPCReadable = 1,
		OPCWritable = 2,
	}
}
