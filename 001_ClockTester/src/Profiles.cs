/*
 * Maps one row of the dbo.Profiles table to an object for LINQ to SQL: a profile number used as
 * the key, names, barcode, large text payloads, display colours and nullable high and low limits.
 * Every property setter runs the same sequence. It skips unchanged values, calls the partial
 * Changing hook, raises PropertyChanging, stores the field, raises PropertyChanged with the
 * property name, then calls the partial Changed hook. The two events let a DataContext record
 * original values before the first edit and later build updates. The ColumnAttribute settings
 * decide nullability, key handling and which columns take part in concurrency checks.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Profiles")]
	public partial class Profiles : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every change notification; the empty name means that the object as a whole is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Profile;
		
		private string _ProfileName;
		
		private string _Barcode;
		
		private string _SoftwareFile;
		
		private string _EEpromFile;
		
		private int _KeyLayout;
		
		private string _VisionProfile;
		
		private System.Nullable<bool> _BlackWhite;
		
		private System.Nullable<int> _SoftwareVersion;
		
		private string _EEPROM;
		
		private System.Nullable<int> _RTD1HighLimit;
		
		private System.Nullable<int> _RTD1LowLimit;
		
		private System.Nullable<int> _RTD2HighLimit;
		
		private System.Nullable<int> _RTD2LowLimit;
		
		private System.Nullable<int> _ProbeHighLimit;
		
		private System.Nullable<int> _ProbeLowLimit;
		
		private string _Model;
		
		private string _PartNumber;
		
		private string _BackgroundColor;
		
		private string _ForegroundColor;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// LINQ to SQL calls OnLoaded after it fills an object from a query and OnValidate before it
    /// submits, passing whether the row is inserted, updated or deleted. If no other part of the
    /// class implements these hooks, calls to them do nothing.
    /// </summary>
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnProfileChanging(int value);
    partial void OnProfileChanged();
    partial void OnProfileNameChanging(string value);
    partial void OnProfileNameChanged();
    partial void OnBarcodeChanging(string value);
    partial void OnBarcodeChanged();
    partial void OnSoftwareFileChanging(string value);
    partial void OnSoftwareFileChanged();
    partial void OnEEpromFileChanging(string value);
    partial void OnEEpromFileChanged();
    partial void OnKeyLayoutChanging(int value);
    partial void OnKeyLayoutChanged();
    partial void OnVisionProfileChanging(string value);
    partial void OnVisionProfileChanged();
    partial void OnBlackWhiteChanging(System.Nullable<bool> value);
    partial void OnBlackWhiteChanged();
    partial void OnSoftwareVersionChanging(System.Nullable<int> value);
    partial void OnSoftwareVersionChanged();
    partial void OnEEPROMChanging(string value);
    partial void OnEEPROMChanged();
    partial void OnRTD1HighLimitChanging(System.Nullable<int> value);
    partial void OnRTD1HighLimitChanged();
    partial void OnRTD1LowLimitChanging(System.Nullable<int> value);
    partial void OnRTD1LowLimitChanged();
    partial void OnRTD2HighLimitChanging(System.Nullable<int> value);
    partial void OnRTD2HighLimitChanged();
    partial void OnRTD2LowLimitChanging(System.Nullable<int> value);
    partial void OnRTD2LowLimitChanged();
    partial void OnProbeHighLimitChanging(System.Nullable<int> value);
    partial void OnProbeHighLimitChanged();
    partial void OnProbeLowLimitChanging(System.Nullable<int> value);
    partial void OnProbeLowLimitChanged();
    partial void OnModelChanging(string value);
    partial void OnModelChanged();
    partial void OnPartNumberChanging(string value);
    partial void OnPartNumberChanged();
    partial void OnBackgroundColorChanging(string value);
    partial void OnBackgroundColorChanged();
    partial void OnForegroundColorChanging(string value);
    partial void OnForegroundColorChanged();
    #endregion
		
		/// <summary>
		/// Query results are also built through this constructor. Their columns are then written
		/// straight into the Storage fields, so loading a row raises no change events.
		/// </summary>
		public Profiles()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The key is not generated by the database, so the caller must set a unique profile number
		/// before inserting. A new object starts at 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Profile", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Profile
		{
			get
			{
				return this._Profile;
			}
			set
			{
				// The Changing hook runs before PropertyChanging, so the old value is still in the
				// field when listeners snapshot it. The Changed hook runs only after
				// PropertyChanged.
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
		
		/// <summary>
		/// CanBeNull=false and NOT NULL describe the column only; the setter still accepts null,
		/// and such a row is refused by the database on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProfileName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ProfileName
		{
			get
			{
				return this._ProfileName;
			}
			set
			{
				if ((this._ProfileName != value))
				{
					this.OnProfileNameChanging(value);
					this.SendPropertyChanging();
					this._ProfileName = value;
					this.SendPropertyChanged("ProfileName");
					this.OnProfileNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Barcode", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Barcode
		{
			get
			{
				return this._Barcode;
			}
			set
			{
				if ((this._Barcode != value))
				{
					this.OnBarcodeChanging(value);
					this.SendPropertyChanging();
					this._Barcode = value;
					this.SendPropertyChanged("Barcode");
					this.OnBarcodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Text columns cannot be compared with = in SQL Server, so UpdateCheck.Never leaves this
		/// column out of the WHERE clause that LINQ to SQL builds for optimistic concurrency checks
		/// on update and delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SoftwareFile", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string SoftwareFile
		{
			get
			{
				return this._SoftwareFile;
			}
			set
			{
				if ((this._SoftwareFile != value))
				{
					this.OnSoftwareFileChanging(value);
					this.SendPropertyChanging();
					this._SoftwareFile = value;
					this.SendPropertyChanged("SoftwareFile");
					this.OnSoftwareFileChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EEpromFile", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string EEpromFile
		{
			get
			{
				return this._EEpromFile;
			}
			set
			{
				if ((this._EEpromFile != value))
				{
					this.OnEEpromFileChanging(value);
					this.SendPropertyChanging();
					this._EEpromFile = value;
					this.SendPropertyChanged("EEpromFile");
					this.OnEEpromFileChanged();
				}
			}
		}
		
		/// <summary>
		/// Not nullable, so a new object holds 0. Setting 0 on it raises no events and does not
		/// mark the property as changed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KeyLayout", DbType="Int NOT NULL")]
		public int KeyLayout
		{
			get
			{
				return this._KeyLayout;
			}
			set
			{
				if ((this._KeyLayout != value))
				{
					this.OnKeyLayoutChanging(value);
					this.SendPropertyChanging();
					this._KeyLayout = value;
					this.SendPropertyChanged("KeyLayout");
					this.OnKeyLayoutChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisionProfile", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string VisionProfile
		{
			get
			{
				return this._VisionProfile;
			}
			set
			{
				if ((this._VisionProfile != value))
				{
					this.OnVisionProfileChanging(value);
					this.SendPropertyChanging();
					this._VisionProfile = value;
					this.SendPropertyChanged("VisionProfile");
					this.OnVisionProfileChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit maps to a three-state value: null, true or false. Moving from null to false still
		/// counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BlackWhite", DbType="Bit")]
		public System.Nullable<bool> BlackWhite
		{
			get
			{
				return this._BlackWhite;
			}
			set
			{
				if ((this._BlackWhite != value))
				{
					this.OnBlackWhiteChanging(value);
					this.SendPropertyChanging();
					this._BlackWhite = value;
					this.SendPropertyChanged("BlackWhite");
					this.OnBlackWhiteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SoftwareVersion", DbType="Int")]
		public System.Nullable<int> SoftwareVersion
		{
			get
			{
				return this._SoftwareVersion;
			}
			set
			{
				if ((this._SoftwareVersion != value))
				{
					this.OnSoftwareVersionChanging(value);
					this.SendPropertyChanging();
					this._SoftwareVersion = value;
					this.SendPropertyChanged("SoftwareVersion");
					this.OnSoftwareVersionChanged();
				}
			}
		}
		
		/// <summary>
		/// NChar(10) is fixed width, so a short value comes back padded with spaces. For example,
		/// "AB" is read as "AB" plus eight spaces, and assigning "AB" again counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EEPROM", DbType="NChar(10)")]
		public string EEPROM
		{
			get
			{
				return this._EEPROM;
			}
			set
			{
				if ((this._EEPROM != value))
				{
					this.OnEEPROMChanging(value);
					this.SendPropertyChanging();
					this._EEPROM = value;
					this.SendPropertyChanged("EEPROM");
					this.OnEEPROMChanged();
				}
			}
		}
		
		/// <summary>
		/// Each high and low limit is a separate nullable column. The setters do not compare a high
		/// limit with its low limit, so any ordering rule is up to callers.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RTD1HighLimit", DbType="Int")]
		public System.Nullable<int> RTD1HighLimit
		{
			get
			{
				return this._RTD1HighLimit;
			}
			set
			{
				if ((this._RTD1HighLimit != value))
				{
					this.OnRTD1HighLimitChanging(value);
					this.SendPropertyChanging();
					this._RTD1HighLimit = value;
					this.SendPropertyChanged("RTD1HighLimit");
					this.OnRTD1HighLimitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RTD1LowLimit", DbType="Int")]
		public System.Nullable<int> RTD1LowLimit
		{
			get
			{
				return this._RTD1LowLimit;
			}
			set
			{
				if ((this._RTD1LowLimit != value))
				{
					this.OnRTD1LowLimitChanging(value);
					this.SendPropertyChanging();
					this._RTD1LowLimit = value;
					this.SendPropertyChanged("RTD1LowLimit");
					this.OnRTD1LowLimitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RTD2HighLimit", DbType="Int")]
		public System.Nullable<int> RTD2HighLimit
		{
			get
			{
				return this._RTD2HighLimit;
			}
			set
			{
				if ((this._RTD2HighLimit != value))
				{
					this.OnRTD2HighLimitChanging(value);
					this.SendPropertyChanging();
					this._RTD2HighLimit = value;
					this.SendPropertyChanged("RTD2HighLimit");
					this.OnRTD2HighLimitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RTD2LowLimit", DbType="Int")]
		public System.Nullable<int> RTD2LowLimit
		{
			get
			{
				return this._RTD2LowLimit;
			}
			set
			{
				if ((this._RTD2LowLimit != value))
				{
					this.OnRTD2LowLimitChanging(value);
					this.SendPropertyChanging();
					this._RTD2LowLimit = value;
					this.SendPropertyChanged("RTD2LowLimit");
					this.OnRTD2LowLimitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProbeHighLimit", DbType="Int")]
		public System.Nullable<int> ProbeHighLimit
		{
			get
			{
				return this._ProbeHighLimit;
			}
			set
			{
				if ((this._ProbeHighLimit != value))
				{
					this.OnProbeHighLimitChanging(value);
					this.SendPropertyChanging();
					this._ProbeHighLimit = value;
					this.SendPropertyChanged("ProbeHighLimit");
					this.OnProbeHighLimitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProbeLowLimit", DbType="Int")]
		public System.Nullable<int> ProbeLowLimit
		{
			get
			{
				return this._ProbeLowLimit;
			}
			set
			{
				if ((this._ProbeLowLimit != value))
				{
					this.OnProbeLowLimitChanging(value);
					this.SendPropertyChanging();
					this._ProbeLowLimit = value;
					this.SendPropertyChanged("ProbeLowLimit");
					this.OnProbeLowLimitChanged();
				}
			}
		}
		
		/// <summary>
		/// Model, PartNumber and the two colour columns are nullable NVarChar(50). Strings longer
		/// than 50 characters exceed the column size when submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Model", DbType="NVarChar(50)")]
		public string Model
		{
			get
			{
				return this._Model;
			}
			set
			{
				if ((this._Model != value))
				{
					this.OnModelChanging(value);
					this.SendPropertyChanging();
					this._Model = value;
					this.SendPropertyChanged("Model");
					this.OnModelChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartNumber", DbType="NVarChar(50)")]
		public string PartNumber
		{
			get
			{
				return this._PartNumber;
			}
			set
			{
				if ((this._PartNumber != value))
				{
					this.OnPartNumberChanging(value);
					this.SendPropertyChanging();
					this._PartNumber = value;
					this.SendPropertyChanged("PartNumber");
					this.OnPartNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BackgroundColor", DbType="NVarChar(50)")]
		public string BackgroundColor
		{
			get
			{
				return this._BackgroundColor;
			}
			set
			{
				if ((this._BackgroundColor != value))
				{
					this.OnBackgroundColorChanging(value);
					this.SendPropertyChanging();
					this._BackgroundColor = value;
					this.SendPropertyChanged("BackgroundColor");
					this.OnBackgroundColorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForegroundColor", DbType="NVarChar(50)")]
		public string ForegroundColor
		{
			get
			{
				return this._ForegroundColor;
			}
			set
			{
				if ((this._ForegroundColor != value))
				{
					this.OnForegroundColorChanging(value);
					this.SendPropertyChanging();
					this._ForegroundColor = value;
					this.SendPropertyChanged("ForegroundColor");
					this.OnForegroundColorChanged();
				}
			}
		}
		
		/// <summary>
		/// PropertyChanging fires before the field is written and PropertyChanged after, each once
		/// per actual change.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The null test skips raising the event when nobody has subscribed. Being virtual, a
		/// derived class can change how the event is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike PropertyChanging, this allocates new arguments on each call so listeners receive
		/// the name of the changed property.
		/// </summary>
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
