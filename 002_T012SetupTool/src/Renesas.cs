/*
 * Maps rows of the dbo.Renesas table to plain objects for LINQ to SQL, and T012DataContext serves
 * them through its Renesas property. Each of the nine columns is typed Text and is bound, through
 * its Storage setting, to a private field. Rows loaded from the database are written straight into
 * those fields rather than through the setters.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;

namespace T012SetupTool
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Renesas")]
	public class Renesas
	{
		
		private string _Workspace;
		
		private string _Disconnect;
		
		private string _ID;
		
		private string _Connect;
		
		private string _Download;
		
		private string _Pause;
		
		private string _Alert;
		
		private string _DeleteScript;
		
		private string _DownloadOpt1;
		
		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to create an object for each row it
		/// reads; an instance built here has every column null until one is assigned.
		/// </summary>
		public Renesas()
		{
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic concurrency check, so an
		/// update writes without first comparing the stored value; every column in this class is
		/// mapped the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Workspace", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string Workspace
		{
			get
			{
				return this._Workspace;
			}
			set
			{
				// The string inequality compares by value and treats two nulls as equal, so
				// assigning the current text again leaves the field untouched. Since the class
				// raises no change events, the context finds edits by comparing against the values
				// it captured when the row was loaded.
				if ((this._Workspace != value))
				{
					this._Workspace = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Disconnect", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string Disconnect
		{
			get
			{
				return this._Disconnect;
			}
			set
			{
				if ((this._Disconnect != value))
				{
					this._Disconnect = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this._ID = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Connect", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string Connect
		{
			get
			{
				return this._Connect;
			}
			set
			{
				if ((this._Connect != value))
				{
					this._Connect = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Download", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string Download
		{
			get
			{
				return this._Download;
			}
			set
			{
				if ((this._Download != value))
				{
					this._Download = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pause", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string Pause
		{
			get
			{
				return this._Pause;
			}
			set
			{
				if ((this._Pause != value))
				{
					this._Pause = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Alert", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string Alert
		{
			get
			{
				return this._Alert;
			}
			set
			{
				if ((this._Alert != value))
				{
					this._Alert = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DeleteScript", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string DeleteScript
		{
			get
			{
				return this._DeleteScript;
			}
			set
			{
				if ((this._DeleteScript != value))
				{
					this._DeleteScript = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DownloadOpt1", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string DownloadOpt1
		{
			get
			{
				return this._DownloadOpt1;
			}
			set
			{
				if ((this._DownloadOpt1 != value))
				{
					this._DownloadOpt1 = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
