/*
 * Opens LINQ to SQL access to the T012 database and exposes five of its tables as queryable
 * properties. Three constructors share one static attribute-based mapping source, while the other
 * two take their own. Every constructor ends by calling the partial OnCreated hook, which does
 * nothing unless another part of this partial class implements it.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using ClockTester;

namespace T012SetupTool
{
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="T012")]
	public partial class T012DataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Static, so the attribute metadata is read once and shared by every context built through
		/// the first three constructors.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		#endregion
		
		/// <summary>
		/// The connection string comes from the application's settings.
		/// </summary>
		public T012DataContext() : 
				base(global::T012SetupTool.Properties.Settings.Default.T012ConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public T012DataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public T012DataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public T012DataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public T012DataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<Renesas> Renesas
		{
			get
			{
				return this.GetTable<Renesas>();
			}
		}
		
		public System.Data.Linq.Table<KeyProfile> KeyProfiles
		{
			get
			{
				return this.GetTable<KeyProfile>();
			}
		}
		
		public System.Data.Linq.Table<Color> Colors
		{
			get
			{
				return this.GetTable<Color>();
			}
		}
		
		public System.Data.Linq.Table<Profiles> Profiles
		{
			get
			{
				return this.GetTable<Profiles>();
			}
		}
		
		public System.Data.Linq.Table<Globals> Globals
		{
			get
			{
				return this.GetTable<Globals>();
			}
		}
	}
}
#pragma warning restore 1591
