/*
 * Maps one row of the dbo.KeyProfile table to an object for LINQ to SQL, with an identity key and
 * nullable Profile, ButtonNumber and Text columns. Each property setter first checks that the
 * value really differs. It then calls a partial Changing hook, raises PropertyChanging, stores the
 * new value, raises PropertyChanged with the property name and calls a partial Changed hook, in
 * that order. A DataContext can use these events to track edits.
 */
#pragma warning disable 1591

namespace ClockTester
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.KeyProfile")]
	public partial class KeyProfile : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is passed with every PropertyChanging event, because these arguments
		/// carry only an empty property name and no per-change data.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private System.Nullable<int> _Profile;
		
		private System.Nullable<int> _ButtonNumber;
		
		private string _Text;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnProfileChanging(System.Nullable<int> value);
    partial void OnProfileChanged();
    partial void OnButtonNumberChanging(System.Nullable<int> value);
    partial void OnButtonNumberChanged();
    partial void OnTextChanging(string value);
    partial void OnTextChanged();
    #endregion
		
		/// <summary>
		/// LINQ to SQL also uses this parameterless constructor when it builds objects from query
		/// rows, so OnCreated runs for loaded rows as well as for new ones.
		/// </summary>
		public KeyProfile()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity value on insert, and AutoSync.OnInsert copies the
		/// generated number back into _ID after SubmitChanges. Any value set here before the insert
		/// is not sent as the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Profile", DbType="Int")]
		public System.Nullable<int> Profile
		{
			get
			{
				return this._Profile;
			}
			set
			{
				// Nullable comparison is lifted: null against null counts as equal, so nothing
				// fires, while null against 3 counts as a change and runs the whole notify
				// sequence.
				if ((this._Profile != value))
				{
					this.OnProfileChanging(value);
					this.SendPropertyChanging();
					this._Profile = value;
					this.SendPropertyChanged("Profile");
					this.OnProfileChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ButtonNumber", DbType="Int")]
		public System.Nullable<int> ButtonNumber
		{
			get
			{
				return this._ButtonNumber;
			}
			set
			{
				if ((this._ButtonNumber != value))
				{
					this.OnButtonNumberChanging(value);
					this.SendPropertyChanging();
					this._ButtonNumber = value;
					this.SendPropertyChanged("ButtonNumber");
					this.OnButtonNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Text", DbType="NVarChar(50)")]
		public string Text
		{
			get
			{
				return this._Text;
			}
			set
			{
				// String inequality compares characters, so assigning equal text from another
				// string instance raises no events. The column holds at most 50 characters.
				if ((this._Text != value))
				{
					this.OnTextChanging(value);
					this.SendPropertyChanging();
					this._Text = value;
					this.SendPropertyChanged("Text");
					this.OnTextChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
