#pragma warning disable 1591

namespace ClockTester
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="T012")]
	public partial class T012DataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// Static, so every context built by the first three constructors shares one
		/// AttributeMappingSource, which reads the Database, Table and Column attributes in this
		/// file.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hook called at the end of every constructor; with no implementing part elsewhere,
    /// calling it does nothing.
    /// </summary>
    partial void OnCreated();
    #endregion

		/// <summary>
		/// Takes its connection string from the T012ConnectionString application setting.
		/// </summary>
		public T012DataContext() :
				base(global::ClockTester.Properties.Settings.Default.T012ConnectionString, mappingSource)
		{
			OnCreated();
		}

		/// <summary>
		/// The string is handed to DataContext, which accepts either a connection string or a
		/// database file path.
		/// </summary>
		public T012DataContext(string connection) :
				base(connection, mappingSource)
		{
			OnCreated();
		}

		/// <summary>
		/// Runs its commands on a connection the caller supplies instead of building one from a
		/// string.
		/// </summary>
		public T012DataContext(System.Data.IDbConnection connection) :
				base(connection, mappingSource)
		{
			OnCreated();
		}

		/// <summary>
		/// Here the mappingSource parameter hides the static field, so the caller's mapping, not
		/// the attribute one, describes the tables.
		/// </summary>
		public T012DataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
				base(connection, mappingSource)
		{
			OnCreated();
		}

		/// <summary>
		/// As above, the parameter hides the static field, so the caller's mapping is used with the
		/// caller's connection.
		/// </summary>
		public T012DataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) :
				base(connection, mappingSource)
		{
			OnCreated();
		}

		/// <summary>
		/// Returns the context's table for Test rows; a query on it runs only when enumerated, and
		/// rows added through it are inserted on SubmitChanges.
		/// </summary>
		public System.Data.Linq.Table<Test> Tests
		{
			get
			{
				return this.GetTable<Test>();
			}
		}

		/// <summary>
		/// Same pattern as Tests; here the property and its row type share the name Profiles.
		/// </summary>
		public System.Data.Linq.Table<Profiles> Profiles
		{
			get
			{
				return this.GetTable<Profiles>();
			}
		}

		/// <summary>
		/// Same pattern as Tests, for KeyProfile rows.
		/// </summary>
		public System.Data.Linq.Table<KeyProfile> KeyProfiles
		{
			get
			{
				return this.GetTable<KeyProfile>();
			}
		}

		/// <summary>
		/// Same pattern as Tests, for Globals rows.
		/// </summary>
		public System.Data.Linq.Table<Globals> Globals
		{
			get
			{
				return this.GetTable<Globals>();
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Test")]
	public partial class Test : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance is enough because it carries an empty property name and is never
		/// changed; every PropertyChanging raised by Test reuses it.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Each backing field is named in its column's Storage setting, so values read from the
		/// database go straight into the fields, skipping the setters and raising no events.
		/// </summary>
		private int _ID;

		private System.DateTime _DateTime;

		private string _ProfileName;

		private int _Profile;

		private bool _Pass;

		private int _InitialSoftware;

		private bool _SoftwareReprogrammed;

		private int _Software;

		private string _initialOvenCRC;

		private bool _EEreprogrammed;

		private string _OvenCRC;

		private bool _SoftwareFail;

		private bool _EEpromFail;

		private bool _OvenCRCFail;

		private bool _TempFail;

		private int _RTD1;

		private bool _RTD1Fail;

		private int _RTD2;

		private bool _RTD2Fail;

		private int _Probe;

		private bool _ProbeFail;

		private bool _DoorLock1Fail;

		private bool _DoorLock2Fail;

		private bool _GCTFail;

		private bool _LEDFail;

		private bool _KeyFail;

		private int _KeyFailID;

		private double _CycleTime;

		private double _KeyCycleTime;

		private double _TestCycleTime;

		private int _OperatorID;

    #region Extensibility Method Definitions
    /// <summary>
    /// LINQ to SQL calls OnLoaded after a row is read and OnValidate before a change is submitted,
    /// passing insert, update or delete; like every partial method here, they do nothing unless
    /// another part of Test implements them.
    /// </summary>
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    /// <summary>
    /// Each column has a Changing hook that receives the new value before anything is stored and a
    /// Changed hook called after. Throwing from a Changing hook leaves the field and the change
    /// tracking untouched.
    /// </summary>
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnDateTimeChanging(System.DateTime value);
    partial void OnDateTimeChanged();
    partial void OnProfileNameChanging(string value);
    partial void OnProfileNameChanged();
    partial void OnProfileChanging(int value);
    partial void OnProfileChanged();
    partial void OnPassChanging(bool value);
    partial void OnPassChanged();
    partial void OnInitialSoftwareChanging(int value);
    partial void OnInitialSoftwareChanged();
    partial void OnSoftwareReprogrammedChanging(bool value);
    partial void OnSoftwareReprogrammedChanged();
    partial void OnSoftwareChanging(int value);
    partial void OnSoftwareChanged();
    partial void OninitialOvenCRCChanging(string value);
    partial void OninitialOvenCRCChanged();
    partial void OnEEreprogrammedChanging(bool value);
    partial void OnEEreprogrammedChanged();
    partial void OnOvenCRCChanging(string value);
    partial void OnOvenCRCChanged();
    partial void OnSoftwareFailChanging(bool value);
    partial void OnSoftwareFailChanged();
    partial void OnEEpromFailChanging(bool value);
    partial void OnEEpromFailChanged();
    partial void OnOvenCRCFailChanging(bool value);
    partial void OnOvenCRCFailChanged();
    partial void OnTempFailChanging(bool value);
    partial void OnTempFailChanged();
    partial void OnRTD1Changing(int value);
    partial void OnRTD1Changed();
    partial void OnRTD1FailChanging(bool value);
    partial void OnRTD1FailChanged();
    partial void OnRTD2Changing(int value);
    partial void OnRTD2Changed();
    partial void OnRTD2FailChanging(bool value);
    partial void OnRTD2FailChanged();
    partial void OnProbeChanging(int value);
    partial void OnProbeChanged();
    partial void OnProbeFailChanging(bool value);
    partial void OnProbeFailChanged();
    partial void OnDoorLock1FailChanging(bool value);
    partial void OnDoorLock1FailChanged();
    partial void OnDoorLock2FailChanging(bool value);
    partial void OnDoorLock2FailChanged();
    partial void OnGCTFailChanging(bool value);
    partial void OnGCTFailChanged();
    partial void OnLEDFailChanging(bool value);
    partial void OnLEDFailChanged();
    partial void OnKeyFailChanging(bool value);
    partial void OnKeyFailChanged();
    partial void OnKeyFailIDChanging(int value);
    partial void OnKeyFailIDChanged();
    partial void OnCycleTimeChanging(double value);
    partial void OnCycleTimeChanged();
    partial void OnKeyCycleTimeChanging(double value);
    partial void OnKeyCycleTimeChanged();
    partial void OnTestCycleTimeChanging(double value);
    partial void OnTestCycleTimeChanged();
    partial void OnOperatorIDChanging(int value);
    partial void OnOperatorIDChanged();
    #endregion

		/// <summary>
		/// Only calls OnCreated; every field starts at its type default (0, false, null strings,
		/// DateTime.MinValue), so the NOT NULL string columns stay null until set.
		/// </summary>
		public Test()
		{
			OnCreated();
		}

		/// <summary>
		/// Filled by an IDENTITY column: leave it at 0 for a new row, and after the insert
		/// AutoSync.OnInsert copies the new value back into _ID. It is also the key used to find
		/// the row for updates and deletes.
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
				// Equal values stop here, so assigning the current ID again raises no events and
				// does not mark the row as changed; every setter below works the same way.
				if ((this._ID != value))
				{
					// Order matters: the hook can reject the value before anything happens, and
					// PropertyChanging must fire while the field still holds the old value,
					// because the context uses that moment to keep the original for the update.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					// The name is a literal and must match the property for listeners and bound
					// UI; renaming the property means changing this string too.
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}

		/// <summary>
		/// Must be set before insert: SQL datetime starts in year 1753, so the default
		/// DateTime.MinValue, year 1, cannot be stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateTime", DbType="DateTime NOT NULL")]
		public System.DateTime DateTime
		{
			get
			{
				return this._DateTime;
			}
			set
			{
				// DateTime equality compares ticks only, so a value with the same ticks but a
				// different Kind counts as unchanged and is not stored.
				if ((this._DateTime != value))
				{
					this.OnDateTimeChanging(value);
					this.SendPropertyChanging();
					this._DateTime = value;
					this.SendPropertyChanged("DateTime");
					this.OnDateTimeChanged();
				}
			}
		}

		/// <summary>
		/// At most 50 characters by the column type; the string != compares contents, so a
		/// different string object with the same text raises no change.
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

		/// <summary>
		/// Stored separately from ProfileName; this class sets each on its own and does not link
		/// the two.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Profile", DbType="Int NOT NULL")]
		public int Profile
		{
			get
			{
				return this._Profile;
			}
			set
			{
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
		/// Bit maps to bool; like every flag here, a new row writes false unless it was set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pass", DbType="Bit NOT NULL")]
		public bool Pass
		{
			get
			{
				return this._Pass;
			}
			set
			{
				if ((this._Pass != value))
				{
					this.OnPassChanging(value);
					this.SendPropertyChanging();
					this._Pass = value;
					this.SendPropertyChanged("Pass");
					this.OnPassChanged();
				}
			}
		}

		/// <summary>
		/// Stored independently of Software and SoftwareReprogrammed; this class keeps no rule
		/// between the three.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InitialSoftware", DbType="Int NOT NULL")]
		public int InitialSoftware
		{
			get
			{
				return this._InitialSoftware;
			}
			set
			{
				if ((this._InitialSoftware != value))
				{
					this.OnInitialSoftwareChanging(value);
					this.SendPropertyChanging();
					this._InitialSoftware = value;
					this.SendPropertyChanged("InitialSoftware");
					this.OnInitialSoftwareChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SoftwareReprogrammed", DbType="Bit NOT NULL")]
		public bool SoftwareReprogrammed
		{
			get
			{
				return this._SoftwareReprogrammed;
			}
			set
			{
				if ((this._SoftwareReprogrammed != value))
				{
					this.OnSoftwareReprogrammedChanging(value);
					this.SendPropertyChanging();
					this._SoftwareReprogrammed = value;
					this.SendPropertyChanged("SoftwareReprogrammed");
					this.OnSoftwareReprogrammedChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Software", DbType="Int NOT NULL")]
		public int Software
		{
			get
			{
				return this._Software;
			}
			set
			{
				if ((this._Software != value))
				{
					this.OnSoftwareChanging(value);
					this.SendPropertyChanging();
					this._Software = value;
					this.SendPropertyChanged("Software");
					this.OnSoftwareChanged();
				}
			}
		}

		/// <summary>
		/// NChar(10) is fixed length, so SQL Server pads shorter values with spaces to 10
		/// characters. A value read back, such as "AB12" returned as "AB12" plus six spaces,
		/// differs from the unpadded string under !=, and setting the unpadded text again counts as
		/// a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_initialOvenCRC", DbType="NChar(10) NOT NULL", CanBeNull=false)]
		public string initialOvenCRC
		{
			get
			{
				return this._initialOvenCRC;
			}
			set
			{
				if ((this._initialOvenCRC != value))
				{
					this.OninitialOvenCRCChanging(value);
					this.SendPropertyChanging();
					this._initialOvenCRC = value;
					this.SendPropertyChanged("initialOvenCRC");
					this.OninitialOvenCRCChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EEreprogrammed", DbType="Bit NOT NULL")]
		public bool EEreprogrammed
		{
			get
			{
				return this._EEreprogrammed;
			}
			set
			{
				if ((this._EEreprogrammed != value))
				{
					this.OnEEreprogrammedChanging(value);
					this.SendPropertyChanging();
					this._EEreprogrammed = value;
					this.SendPropertyChanged("EEreprogrammed");
					this.OnEEreprogrammedChanged();
				}
			}
		}

		/// <summary>
		/// Same NChar(10) padding as initialOvenCRC, so trim both before comparing a value from the
		/// database with one built in code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OvenCRC", DbType="NChar(10) NOT NULL", CanBeNull=false)]
		public string OvenCRC
		{
			get
			{
				return this._OvenCRC;
			}
			set
			{
				if ((this._OvenCRC != value))
				{
					this.OnOvenCRCChanging(value);
					this.SendPropertyChanging();
					this._OvenCRC = value;
					this.SendPropertyChanged("OvenCRC");
					this.OnOvenCRCChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SoftwareFail", DbType="Bit NOT NULL")]
		public bool SoftwareFail
		{
			get
			{
				return this._SoftwareFail;
			}
			set
			{
				if ((this._SoftwareFail != value))
				{
					this.OnSoftwareFailChanging(value);
					this.SendPropertyChanging();
					this._SoftwareFail = value;
					this.SendPropertyChanged("SoftwareFail");
					this.OnSoftwareFailChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EEpromFail", DbType="Bit NOT NULL")]
		public bool EEpromFail
		{
			get
			{
				return this._EEpromFail;
			}
			set
			{
				if ((this._EEpromFail != value))
				{
					this.OnEEpromFailChanging(value);
					this.SendPropertyChanging();
					this._EEpromFail = value;
					this.SendPropertyChanged("EEpromFail");
					this.OnEEpromFailChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OvenCRCFail", DbType="Bit NOT NULL")]
		public bool OvenCRCFail
		{
			get
			{
				return this._OvenCRCFail;
			}
			set
			{
				if ((this._OvenCRCFail != value))
				{
					this.OnOvenCRCFailChanging(value);
					this.SendPropertyChanging();
					this._OvenCRCFail = value;
					this.SendPropertyChanged("OvenCRCFail");
					this.OnOvenCRCFailChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TempFail", DbType="Bit NOT NULL")]
		public bool TempFail
		{
			get
			{
				return this._TempFail;
			}
			set
			{
				if ((this._TempFail != value))
				{
					this.OnTempFailChanging(value);
					this.SendPropertyChanging();
					this._TempFail = value;
					this.SendPropertyChanged("TempFail");
					this.OnTempFailChanged();
				}
			}
		}

		/// <summary>
		/// An Int column, so a reading must already be a whole number; this class does no rounding
		/// or range check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RTD1", DbType="Int NOT NULL")]
		public int RTD1
		{
			get
			{
				return this._RTD1;
			}
			set
			{
				if ((this._RTD1 != value))
				{
					this.OnRTD1Changing(value);
					this.SendPropertyChanging();
					this._RTD1 = value;
					this.SendPropertyChanged("RTD1");
					this.OnRTD1Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RTD1Fail", DbType="Bit NOT NULL")]
		public bool RTD1Fail
		{
			get
			{
				return this._RTD1Fail;
			}
			set
			{
				if ((this._RTD1Fail != value))
				{
					this.OnRTD1FailChanging(value);
					this.SendPropertyChanging();
					this._RTD1Fail = value;
					this.SendPropertyChanged("RTD1Fail");
					this.OnRTD1FailChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RTD2", DbType="Int NOT NULL")]
		public int RTD2
		{
			get
			{
				return this._RTD2;
			}
			set
			{
				if ((this._RTD2 != value))
				{
					this.OnRTD2Changing(value);
					this.SendPropertyChanging();
					this._RTD2 = value;
					this.SendPropertyChanged("RTD2");
					this.OnRTD2Changed();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RTD2Fail", DbType="Bit NOT NULL")]
		public bool RTD2Fail
		{
			get
			{
				return this._RTD2Fail;
			}
			set
			{
				if ((this._RTD2Fail != value))
				{
					this.OnRTD2FailChanging(value);
					this.SendPropertyChanging();
					this._RTD2Fail = value;
					this.SendPropertyChanged("RTD2Fail");
					this.OnRTD2FailChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Probe", DbType="Int NOT NULL")]
		public int Probe
		{
			get
			{
				return this._Probe;
			}
			set
			{
				if ((this._Probe != value))
				{
					this.OnProbeChanging(value);
					this.SendPropertyChanging();
					this._Probe = value;
					this.SendPropertyChanged("Probe");
					this.OnProbeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProbeFail", DbType="Bit NOT NULL")]
		public bool ProbeFail
		{
			get
			{
				return this._ProbeFail;
			}
			set
			{
				if ((this._ProbeFail != value))
				{
					this.OnProbeFailChanging(value);
					this.SendPropertyChanging();
					this._ProbeFail = value;
					this.SendPropertyChanged("ProbeFail");
					this.OnProbeFailChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoorLock1Fail", DbType="Bit NOT NULL")]
		public bool DoorLock1Fail
		{
			get
			{
				return this._DoorLock1Fail;
			}
			set
			{
				if ((this._DoorLock1Fail != value))
				{
					this.OnDoorLock1FailChanging(value);
					this.SendPropertyChanging();
					this._DoorLock1Fail = value;
					this.SendPropertyChanged("DoorLock1Fail");
					this.OnDoorLock1FailChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DoorLock2Fail", DbType="Bit NOT NULL")]
		public bool DoorLock2Fail
		{
			get
			{
				return this._DoorLock2Fail;
			}
			set
			{
				if ((this._DoorLock2Fail != value))
				{
					this.OnDoorLock2FailChanging(value);
					this.SendPropertyChanging();
					this._DoorLock2Fail = value;
					this.SendPropertyChanged("DoorLock2Fail");
					this.OnDoorLock2FailChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GCTFail", DbType="Bit NOT NULL")]
		public bool GCTFail
		{
			get
			{
				return this._GCTFail;
			}
			set
			{
				if ((this._GCTFail != value))
				{
					this.OnGCTFailChanging(value);
					this.SendPropertyChanging();
					this._GCTFail = value;
					this.SendPropertyChanged("GCTFail");
					this.OnGCTFailChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LEDFail", DbType="Bit NOT NULL")]
		public bool LEDFail
		{
			get
			{
				return this._LEDFail;
			}
			set
			{
				if ((this._LEDFail != value))
				{
					this.OnLEDFailChanging(value);
					this.SendPropertyChanging();
					this._LEDFail = value;
					this.SendPropertyChanged("LEDFail");
					this.OnLEDFailChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KeyFail", DbType="Bit NOT NULL")]
		public bool KeyFail
		{
			get
			{
				return this._KeyFail;
			}
			set
			{
				if ((this._KeyFail != value))
				{
					this.OnKeyFailChanging(value);
					this.SendPropertyChanging();
					this._KeyFail = value;
					this.SendPropertyChanged("KeyFail");
					this.OnKeyFailChanged();
				}
			}
		}

		/// <summary>
		/// Stored as a plain Int NOT NULL, so a row with KeyFail false still writes a number here,
		/// 0 unless set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KeyFailID", DbType="Int NOT NULL")]
		public int KeyFailID
		{
			get
			{
				return this._KeyFailID;
			}
			set
			{
				if ((this._KeyFailID != value))
				{
					this.OnKeyFailIDChanging(value);
					this.SendPropertyChanging();
					this._KeyFailID = value;
					this.SendPropertyChanged("KeyFailID");
					this.OnKeyFailIDChanged();
				}
			}
		}

		/// <summary>
		/// SQL float is eight bytes and matches double. Because NaN never equals itself under !=,
		/// setting NaN always raises the events, and SQL Server float cannot store NaN.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CycleTime", DbType="Float NOT NULL")]
		public double CycleTime
		{
			get
			{
				return this._CycleTime;
			}
			set
			{
				if ((this._CycleTime != value))
				{
					this.OnCycleTimeChanging(value);
					this.SendPropertyChanging();
					this._CycleTime = value;
					this.SendPropertyChanged("CycleTime");
					this.OnCycleTimeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KeyCycleTime", DbType="Float NOT NULL")]
		public double KeyCycleTime
		{
			get
			{
				return this._KeyCycleTime;
			}
			set
			{
				if ((this._KeyCycleTime != value))
				{
					this.OnKeyCycleTimeChanging(value);
					this.SendPropertyChanging();
					this._KeyCycleTime = value;
					this.SendPropertyChanged("KeyCycleTime");
					this.OnKeyCycleTimeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TestCycleTime", DbType="Float NOT NULL")]
		public double TestCycleTime
		{
			get
			{
				return this._TestCycleTime;
			}
			set
			{
				if ((this._TestCycleTime != value))
				{
					this.OnTestCycleTimeChanging(value);
					this.SendPropertyChanging();
					this._TestCycleTime = value;
					this.SendPropertyChanged("TestCycleTime");
					this.OnTestCycleTimeChanged();
				}
			}
		}

		/// <summary>
		/// Int NOT NULL, stored as given; this class does not check it against any other table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperatorID", DbType="Int NOT NULL")]
		public int OperatorID
		{
			get
			{
				return this._OperatorID;
			}
			set
			{
				if ((this._OperatorID != value))
				{
					this.OnOperatorIDChanging(value);
					this.SendPropertyChanging();
					this._OperatorID = value;
					this.SendPropertyChanged("OperatorID");
					this.OnOperatorIDChanged();
				}
			}
		}

		/// <summary>
		/// Raised with the shared empty-name argument before any column changes; the context
		/// subscribes when it tracks the object.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Protected virtual, so a subclass can override it; an override that skips the event hides
		/// edits from the context's change tracking.
		/// </summary>
		protected virtual void SendPropertyChanging() 
		{
			// No handlers exist until something subscribes, as for an object created with new and
			// not yet attached, so the null check avoids invoking an empty event.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Builds a new argument each time, unlike SendPropertyChanging, because this one carries
		/// the property's name.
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
