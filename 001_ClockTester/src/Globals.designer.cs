#pragma warning disable 1591

namespace ClockTester
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Globals")]
	public partial class Globals : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		private string _SoftwareRootLocation;
		
		private string _EEPromRootLocation;
		
		private string _ScriptRootLocation;
		
		private string _CommandsLocation;
		
		private System.Nullable<int> _CurrentOperator;
		
		private System.Nullable<bool> _OperatorLoggedIn;
		
		private System.Nullable<int> _UnitsPerDay;
		
		private System.Nullable<int> _UnitsFailed;
		
		private System.Nullable<int> _UnitsReprogrammed;
		
		private System.Nullable<int> _UnitsFailedLED;
		
		private System.Nullable<int> _CurrentCycleTime;
		
		private System.Nullable<int> _LastCycleTime;
		
		private System.Nullable<bool> _UseE8A;
		
		private string _E8AConfigFile;
		
		private string _SerialConfigFIle;
		
		private System.Nullable<bool> _PrinterEnabled;
		
		private System.Nullable<bool> _BeepEnable;
		
		private System.DateTime _LastUseDate;
		
		private string _ExcelPassword;
		
		private System.Nullable<bool> _operatorReprogramControl;
		
		private System.Nullable<bool> _RedPrinterEnabled;
		
		private System.Nullable<int> _PassLabelCapacity;
		
		private System.Nullable<int> _PassLabelCount;
		
		private System.Nullable<int> _FailLabelCapacity;
		
		private System.Nullable<int> _FailLabelCount;
		
		private System.Nullable<int> _PassLabelLowLimit;
		
		private System.Nullable<int> _FailLabelLowLimit;
		
		private System.Nullable<int> _T012TestModeTimeMS;
		
		private System.Nullable<bool> _DualCavityOven;
		
		private System.Nullable<int> _VisionDelay;
		
		private System.Nullable<int> _VisionChecks;
		
		private System.Nullable<bool> _ForceLoad;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(global::System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnSoftwareRootLocationChanging(string value);
    partial void OnSoftwareRootLocationChanged();
    partial void OnEEPromRootLocationChanging(string value);
    partial void OnEEPromRootLocationChanged();
    partial void OnScriptRootLocationChanging(string value);
    partial void OnScriptRootLocationChanged();
    partial void OnCommandsLocationChanging(string value);
    partial void OnCommandsLocationChanged();
    partial void OnCurrentOperatorChanging(System.Nullable<int> value);
    partial void OnCurrentOperatorChanged();
    partial void OnOperatorLoggedInChanging(System.Nullable<bool> value);
    partial void OnOperatorLoggedInChanged();
    partial void OnUnitsPerDayChanging(System.Nullable<int> value);
    partial void OnUnitsPerDayChanged();
    partial void OnUnitsFailedChanging(System.Nullable<int> value);
    partial void OnUnitsFailedChanged();
    partial void OnUnitsReprogrammedChanging(System.Nullable<int> value);
    partial void OnUnitsReprogrammedChanged();
    partial void OnUnitsFailedLEDChanging(System.Nullable<int> value);
    partial void OnUnitsFailedLEDChanged();
    partial void OnCurrentCycleTimeChanging(System.Nullable<int> value);
    partial void OnCurrentCycleTimeChanged();
    partial void OnLastCycleTimeChanging(System.Nullable<int> value);
    partial void OnLastCycleTimeChanged();
    partial void OnUseE8AChanging(System.Nullable<bool> value);
    partial void OnUseE8AChanged();
    partial void OnE8AConfigFileChanging(string value);
    partial void OnE8AConfigFileChanged();
    partial void OnSerialConfigFIleChanging(string value);
    partial void OnSerialConfigFIleChanged();
    partial void OnPrinterEnabledChanging(System.Nullable<bool> value);
    partial void OnPrinterEnabledChanged();
    partial void OnBeepEnableChanging(System.Nullable<bool> value);
    partial void OnBeepEnableChanged();
    partial void OnLastUseDateChanging(System.DateTime value);
    partial void OnLastUseDateChanged();
    partial void OnExcelPasswordChanging(string value);
    partial void OnExcelPasswordChanged();
    partial void OnoperatorReprogramControlChanging(System.Nullable<bool> value);
    partial void OnoperatorReprogramControlChanged();
    partial void OnRedPrinterEnabledChanging(System.Nullable<bool> value);
    partial void OnRedPrinterEnabledChanged();
    partial void OnPassLabelCapacityChanging(System.Nullable<int> value);
    partial void OnPassLabelCapacityChanged();
    partial void OnPassLabelCountChanging(System.Nullable<int> value);
    partial void OnPassLabelCountChanged();
    partial void OnFailLabelCapacityChanging(System.Nullable<int> value);
    partial void OnFailLabelCapacityChanged();
    partial void OnFailLabelCountChanging(System.Nullable<int> value);
    partial void OnFailLabelCountChanged();
    partial void OnPassLabelLowLimitChanging(System.Nullable<int> value);
    partial void OnPassLabelLowLimitChanged();
    partial void OnFailLabelLowLimitChanging(System.Nullable<int> value);
    partial void OnFailLabelLowLimitChanged();
    partial void OnT012TestModeTimeMSChanging(System.Nullable<int> value);
    partial void OnT012TestModeTimeMSChanged();
    partial void OnDualCavityOvenChanging(System.Nullable<bool> value);
    partial void OnDualCavityOvenChanged();
    partial void OnVisionDelayChanging(System.Nullable<int> value);
    partial void OnVisionDelayChanged();
    partial void OnVisionChecksChanging(System.Nullable<int> value);
    partial void OnVisionChecksChanged();
    partial void OnForceLoadChanging(System.Nullable<bool> value);
    partial void OnForceLoadChanged();
    #endregion
		
		public Globals()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SoftwareRootLocation", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string SoftwareRootLocation
		{
			get
			{
				return this._SoftwareRootLocation;
			}
			set
			{
				if ((this._SoftwareRootLocation != value))
				{
					this.OnSoftwareRootLocationChanging(value);
					this.SendPropertyChanging();
					this._SoftwareRootLocation = value;
					this.SendPropertyChanged("SoftwareRootLocation");
					this.OnSoftwareRootLocationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EEPromRootLocation", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string EEPromRootLocation
		{
			get
			{
				return this._EEPromRootLocation;
			}
			set
			{
				if ((this._EEPromRootLocation != value))
				{
					this.OnEEPromRootLocationChanging(value);
					this.SendPropertyChanging();
					this._EEPromRootLocation = value;
					this.SendPropertyChanged("EEPromRootLocation");
					this.OnEEPromRootLocationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScriptRootLocation", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string ScriptRootLocation
		{
			get
			{
				return this._ScriptRootLocation;
			}
			set
			{
				if ((this._ScriptRootLocation != value))
				{
					this.OnScriptRootLocationChanging(value);
					this.SendPropertyChanging();
					this._ScriptRootLocation = value;
					this.SendPropertyChanged("ScriptRootLocation");
					this.OnScriptRootLocationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommandsLocation", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string CommandsLocation
		{
			get
			{
				return this._CommandsLocation;
			}
			set
			{
				if ((this._CommandsLocation != value))
				{
					this.OnCommandsLocationChanging(value);
					this.SendPropertyChanging();
					this._CommandsLocation = value;
					this.SendPropertyChanged("CommandsLocation");
					this.OnCommandsLocationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentOperator", DbType="Int")]
		public System.Nullable<int> CurrentOperator
		{
			get
			{
				return this._CurrentOperator;
			}
			set
			{
				if ((this._CurrentOperator != value))
				{
					this.OnCurrentOperatorChanging(value);
					this.SendPropertyChanging();
					this._CurrentOperator = value;
					this.SendPropertyChanged("CurrentOperator");
					this.OnCurrentOperatorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OperatorLoggedIn", DbType="Bit")]
		public System.Nullable<bool> OperatorLoggedIn
		{
			get
			{
				return this._OperatorLoggedIn;
			}
			set
			{
				if ((this._OperatorLoggedIn != value))
				{
					this.OnOperatorLoggedInChanging(value);
					this.SendPropertyChanging();
					this._OperatorLoggedIn = value;
					this.SendPropertyChanged("OperatorLoggedIn");
					this.OnOperatorLoggedInChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitsPerDay", DbType="Int")]
		public System.Nullable<int> UnitsPerDay
		{
			get
			{
				return this._UnitsPerDay;
			}
			set
			{
				if ((this._UnitsPerDay != value))
				{
					this.OnUnitsPerDayChanging(value);
					this.SendPropertyChanging();
					this._UnitsPerDay = value;
					this.SendPropertyChanged("UnitsPerDay");
					this.OnUnitsPerDayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitsFailed", DbType="Int")]
		public System.Nullable<int> UnitsFailed
		{
			get
			{
				return this._UnitsFailed;
			}
			set
			{
				if ((this._UnitsFailed != value))
				{
					this.OnUnitsFailedChanging(value);
					this.SendPropertyChanging();
					this._UnitsFailed = value;
					this.SendPropertyChanged("UnitsFailed");
					this.OnUnitsFailedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitsReprogrammed", DbType="Int")]
		public System.Nullable<int> UnitsReprogrammed
		{
			get
			{
				return this._UnitsReprogrammed;
			}
			set
			{
				if ((this._UnitsReprogrammed != value))
				{
					this.OnUnitsReprogrammedChanging(value);
					this.SendPropertyChanging();
					this._UnitsReprogrammed = value;
					this.SendPropertyChanged("UnitsReprogrammed");
					this.OnUnitsReprogrammedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitsFailedLED", DbType="Int")]
		public System.Nullable<int> UnitsFailedLED
		{
			get
			{
				return this._UnitsFailedLED;
			}
			set
			{
				if ((this._UnitsFailedLED != value))
				{
					this.OnUnitsFailedLEDChanging(value);
					this.SendPropertyChanging();
					this._UnitsFailedLED = value;
					this.SendPropertyChanged("UnitsFailedLED");
					this.OnUnitsFailedLEDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentCycleTime", DbType="Int")]
		public System.Nullable<int> CurrentCycleTime
		{
			get
			{
				return this._CurrentCycleTime;
			}
			set
			{
				if ((this._CurrentCycleTime != value))
				{
					this.OnCurrentCycleTimeChanging(value);
					this.SendPropertyChanging();
					this._CurrentCycleTime = value;
					this.SendPropertyChanged("CurrentCycleTime");
					this.OnCurrentCycleTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastCycleTime", DbType="Int")]
		public System.Nullable<int> LastCycleTime
		{
			get
			{
				return this._LastCycleTime;
			}
			set
			{
				if ((this._LastCycleTime != value))
				{
					this.OnLastCycleTimeChanging(value);
					this.SendPropertyChanging();
					this._LastCycleTime = value;
					this.SendPropertyChanged("LastCycleTime");
					this.OnLastCycleTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UseE8A", DbType="Bit")]
		public System.Nullable<bool> UseE8A
		{
			get
			{
				return this._UseE8A;
			}
			set
			{
				if ((this._UseE8A != value))
				{
					this.OnUseE8AChanging(value);
					this.SendPropertyChanging();
					this._UseE8A = value;
					this.SendPropertyChanged("UseE8A");
					this.OnUseE8AChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_E8AConfigFile", DbType="NVarChar(50)")]
		public string E8AConfigFile
		{
			get
			{
				return this._E8AConfigFile;
			}
			set
			{
				if ((this._E8AConfigFile != value))
				{
					this.OnE8AConfigFileChanging(value);
					this.SendPropertyChanging();
					this._E8AConfigFile = value;
					this.SendPropertyChanged("E8AConfigFile");
					this.OnE8AConfigFileChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialConfigFIle", DbType="NVarChar(50)")]
		public string SerialConfigFIle
		{
			get
			{
				return this._SerialConfigFIle;
			}
			set
			{
				if ((this._SerialConfigFIle != value))
				{
					this.OnSerialConfigFIleChanging(value);
					this.SendPropertyChanging();
					this._SerialConfigFIle = value;
					this.SendPropertyChanged("SerialConfigFIle");
					this.OnSerialConfigFIleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrinterEnabled", DbType="Bit")]
		public System.Nullable<bool> PrinterEnabled
		{
			get
			{
				return this._PrinterEnabled;
			}
			set
			{
				if ((this._PrinterEnabled != value))
				{
					this.OnPrinterEnabledChanging(value);
					this.SendPropertyChanging();
					this._PrinterEnabled = value;
					this.SendPropertyChanged("PrinterEnabled");
					this.OnPrinterEnabledChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BeepEnable", DbType="Bit")]
		public System.Nullable<bool> BeepEnable
		{
			get
			{
				return this._BeepEnable;
			}
			set
			{
				if ((this._BeepEnable != value))
				{
					this.OnBeepEnableChanging(value);
					this.SendPropertyChanging();
					this._BeepEnable = value;
					this.SendPropertyChanged("BeepEnable");
					this.OnBeepEnableChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastUseDate", DbType="DateTime NOT NULL")]
		public System.DateTime LastUseDate
		{
			get
			{
				return this._LastUseDate;
			}
			set
			{
				if ((this._LastUseDate != value))
				{
					this.OnLastUseDateChanging(value);
					this.SendPropertyChanging();
					this._LastUseDate = value;
					this.SendPropertyChanged("LastUseDate");
					this.OnLastUseDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExcelPassword", DbType="NVarChar(50)")]
		public string ExcelPassword
		{
			get
			{
				return this._ExcelPassword;
			}
			set
			{
				if ((this._ExcelPassword != value))
				{
					this.OnExcelPasswordChanging(value);
					this.SendPropertyChanging();
					this._ExcelPassword = value;
					this.SendPropertyChanged("ExcelPassword");
					this.OnExcelPasswordChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_operatorReprogramControl", DbType="Bit")]
		public System.Nullable<bool> operatorReprogramControl
		{
			get
			{
				return this._operatorReprogramControl;
			}
			set
			{
				if ((this._operatorReprogramControl != value))
				{
					this.OnoperatorReprogramControlChanging(value);
					this.SendPropertyChanging();
					this._operatorReprogramControl = value;
					this.SendPropertyChanged("operatorReprogramControl");
					this.OnoperatorReprogramControlChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RedPrinterEnabled", DbType="Bit")]
		public System.Nullable<bool> RedPrinterEnabled
		{
			get
			{
				return this._RedPrinterEnabled;
			}
			set
			{
				if ((this._RedPrinterEnabled != value))
				{
					this.OnRedPrinterEnabledChanging(value);
					this.SendPropertyChanging();
					this._RedPrinterEnabled = value;
					this.SendPropertyChanged("RedPrinterEnabled");
					this.OnRedPrinterEnabledChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PassLabelCapacity", DbType="Int")]
		public System.Nullable<int> PassLabelCapacity
		{
			get
			{
				return this._PassLabelCapacity;
			}
			set
			{
				if ((this._PassLabelCapacity != value))
				{
					this.OnPassLabelCapacityChanging(value);
					this.SendPropertyChanging();
					this._PassLabelCapacity = value;
					this.SendPropertyChanged("PassLabelCapacity");
					this.OnPassLabelCapacityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PassLabelCount", DbType="Int")]
		public System.Nullable<int> PassLabelCount
		{
			get
			{
				return this._PassLabelCount;
			}
			set
			{
				if ((this._PassLabelCount != value))
				{
					this.OnPassLabelCountChanging(value);
					this.SendPropertyChanging();
					this._PassLabelCount = value;
					this.SendPropertyChanged("PassLabelCount");
					this.OnPassLabelCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FailLabelCapacity", DbType="Int")]
		public System.Nullable<int> FailLabelCapacity
		{
			get
			{
				return this._FailLabelCapacity;
			}
			set
			{
				if ((this._FailLabelCapacity != value))
				{
					this.OnFailLabelCapacityChanging(value);
					this.SendPropertyChanging();
					this._FailLabelCapacity = value;
					this.SendPropertyChanged("FailLabelCapacity");
					this.OnFailLabelCapacityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FailLabelCount", DbType="Int")]
		public System.Nullable<int> FailLabelCount
		{
			get
			{
				return this._FailLabelCount;
			}
			set
			{
				if ((this._FailLabelCount != value))
				{
					this.OnFailLabelCountChanging(value);
					this.SendPropertyChanging();
					this._FailLabelCount = value;
					this.SendPropertyChanged("FailLabelCount");
					this.OnFailLabelCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PassLabelLowLimit", DbType="Int")]
		public System.Nullable<int> PassLabelLowLimit
		{
			get
			{
				return this._PassLabelLowLimit;
			}
			set
			{
				if ((this._PassLabelLowLimit != value))
				{
					this.OnPassLabelLowLimitChanging(value);
					this.SendPropertyChanging();
					this._PassLabelLowLimit = value;
					this.SendPropertyChanged("PassLabelLowLimit");
					this.OnPassLabelLowLimitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FailLabelLowLimit", DbType="Int")]
		public System.Nullable<int> FailLabelLowLimit
		{
			get
			{
				return this._FailLabelLowLimit;
			}
			set
			{
				if ((this._FailLabelLowLimit != value))
				{
					this.OnFailLabelLowLimitChanging(value);
					this.SendPropertyChanging();
					this._FailLabelLowLimit = value;
					this.SendPropertyChanged("FailLabelLowLimit");
					this.OnFailLabelLowLimitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_T012TestModeTimeMS", DbType="Int")]
		public System.Nullable<int> T012TestModeTimeMS
		{
			get
			{
				return this._T012TestModeTimeMS;
			}
			set
			{
				if ((this._T012TestModeTimeMS != value))
				{
					this.OnT012TestModeTimeMSChanging(value);
					this.SendPropertyChanging();
					this._T012TestModeTimeMS = value;
					this.SendPropertyChanged("T012TestModeTimeMS");
					this.OnT012TestModeTimeMSChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DualCavityOven", DbType="Bit")]
		public System.Nullable<bool> DualCavityOven
		{
			get
			{
				return this._DualCavityOven;
			}
			set
			{
				if ((this._DualCavityOven != value))
				{
					this.OnDualCavityOvenChanging(value);
					this.SendPropertyChanging();
					this._DualCavityOven = value;
					this.SendPropertyChanged("DualCavityOven");
					this.OnDualCavityOvenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisionDelay", DbType="Int")]
		public System.Nullable<int> VisionDelay
		{
			get
			{
				return this._VisionDelay;
			}
			set
			{
				if ((this._VisionDelay != value))
				{
					this.OnVisionDelayChanging(value);
					this.SendPropertyChanging();
					this._VisionDelay = value;
					this.SendPropertyChanged("VisionDelay");
					this.OnVisionDelayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisionChecks", DbType="Int")]
		public System.Nullable<int> VisionChecks
		{
			get
			{
				return this._VisionChecks;
			}
			set
			{
				if ((this._VisionChecks != value))
				{
					this.OnVisionChecksChanging(value);
					this.SendPropertyChanging();
					this._VisionChecks = value;
					this.SendPropertyChanged("VisionChecks");
					this.OnVisionChecksChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForceLoad", DbType="Bit")]
		public System.Nullable<bool> ForceLoad
		{
			get
			{
				return this._ForceLoad;
			}
			set
			{
				if ((this._ForceLoad != value))
				{
					this.OnForceLoadChanging(value);
					this.SendPropertyChanging();
					this._ForceLoad = value;
					this.SendPropertyChanged("ForceLoad");
					this.OnForceLoadChanged();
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
