using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;

namespace T012SetupTool
{
	/// <summary>
	/// Maps to dbo.Colors, one colour a row. ClockColorPU offers the rows as a profile's background
	/// and foreground colours, so each must be a name that BrushConverter reads, such as "Black".
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Colors")]
	public class Color
	{
		
		private string _Colors;
		
		public Color()
		{
		}
		
		/// <summary>
		/// The same width as the profile's BackgroundColor and ForegroundColor, where it is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Colors", DbType="NVarChar(50)")]
		public string Colors
		{
			get
			{
				return this._Colors;
			}
			set
			{
				if ((this._Colors != value))
				{
					this._Colors = value;
				}
			}
		}
	}
}
