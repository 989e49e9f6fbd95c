/*
 * Holds the program's per-user settings as typed properties over the string-keyed store of
 * ApplicationSettingsBase, with AutoStandByUi.AppSettingsProvider named as the provider that loads
 * and saves them. Each property reads and writes the indexer under a key equal to its own name.
 * When nothing has been stored for a key, the DefaultSettingValue text is converted to the
 * property's type. MigrateOldDefaultColors is the only method with logic. It rewrites color
 * settings that still hold older default values, then saves, and a stored flag makes it act only
 * once.
 */
using AutoStandByPro;
using System.Configuration;
using System.Drawing;

namespace AutoStandByPro
{
	/// <summary>
	/// This attribute sends every load and save of these properties through AppSettingsProvider
	/// rather than the framework's default provider. Every property here is marked
	/// UserScopedSetting, so each one can be written at run time and saved.
	/// </summary>
	[SettingsProvider(typeof(AutoStandByUi.AppSettingsProvider))]
	public class ApplicationSettings : ApplicationSettingsBase
	{
		/// <summary>
		/// This value is kept as text rather than as a date, so any reader must parse it. The
		/// default text is the earliest date a DateTime can hold.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("01/01/0001 00:00:00")]
		public string UpTimeSincePaused
		{
			get
			{
				// The indexer key must match the property name exactly, because
				// ApplicationSettingsBase finds the setting by that name. Renaming the property
				// without changing the key string makes the lookup fail.
				return (string)this["UpTimeSincePaused"];
			}
			set
			{
				// Setting a value only changes it in memory. It reaches storage when Save is
				// called, as MigrateOldDefaultColors does.
				this["UpTimeSincePaused"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("20")]
		public int GraceDuration
		{
			get
			{
				// The cast unboxes the stored value, so that value must already be an int. The
				// default text "20" is converted to int before it gets here.
				return (int)this["GraceDuration"];
			}
			set
			{
				this["GraceDuration"] = value;
			}
		}

		/// <summary>
		/// The order of the two attributes varies between properties in this class and has no
		/// effect on how the setting behaves.
		/// </summary>
		[DefaultSettingValue("5")]
		[UserScopedSetting]
		public int HttpIntervalCheck
		{
			get
			{
				return (int)this["HttpIntervalCheck"];
			}
			set
			{
				this["HttpIntervalCheck"] = value;
			}
		}

		[DefaultSettingValue("3")]
		[UserScopedSetting]
		public int PingIntervalCheck
		{
			get
			{
				return (int)this["PingIntervalCheck"];
			}
			set
			{
				this["PingIntervalCheck"] = value;
			}
		}

		[DefaultSettingValue("2")]
		[UserScopedSetting]
		public int PowerRequestIntervalCheck
		{
			get
			{
				return (int)this["PowerRequestIntervalCheck"];
			}
			set
			{
				this["PowerRequestIntervalCheck"] = value;
			}
		}

		[DefaultSettingValue("4")]
		[UserScopedSetting]
		public int NumOfPingRequests
		{
			get
			{
				return (int)this["NumOfPingRequests"];
			}
			set
			{
				this["NumOfPingRequests"] = value;
			}
		}

		[DefaultSettingValue("512")]
		[UserScopedSetting]
		public int Timeout
		{
			get
			{
				return (int)this["Timeout"];
			}
			set
			{
				this["Timeout"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("10")]
		public int ConfimDuration
		{
			get
			{
				return (int)this["ConfimDuration"];
			}
			set
			{
				this["ConfimDuration"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("3")]
		public int MaximumNumbersShowonSystemTray
		{
			get
			{
				return (int)this["MaximumNumbersShowonSystemTray"];
			}
			set
			{
				this["MaximumNumbersShowonSystemTray"] = value;
			}
		}

		/// <summary>
		/// Boolean defaults in this class are written as "False", "false", "True" or "true". The
		/// conversion ignores case, so each spelling gives the same value.
		/// </summary>
		[DefaultSettingValue("False")]
		[UserScopedSetting]
		public bool Ballon
		{
			get
			{
				return (bool)this["Ballon"];
			}
			set
			{
				this["Ballon"] = value;
			}
		}

		[DefaultSettingValue("true")]
		[UserScopedSetting]
		public bool DisableRuleOnUserRequest
		{
			get
			{
				return (bool)this["DisableRuleOnUserRequest"];
			}
			set
			{
				this["DisableRuleOnUserRequest"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("false")]
		public bool PowerCombatibilityMode
		{
			get
			{
				return (bool)this["PowerCombatibilityMode"];
			}
			set
			{
				this["PowerCombatibilityMode"] = value;
			}
		}

		[DefaultSettingValue("True")]
		[UserScopedSetting]
		public bool DefaultExecutionAction
		{
			get
			{
				return (bool)this["DefaultExecutionAction"];
			}
			set
			{
				this["DefaultExecutionAction"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool DisableRuleAfterPaused
		{
			get
			{
				return (bool)this["DisableRuleAfterPaused"];
			}
			set
			{
				this["DisableRuleAfterPaused"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool PowerButtonEnable
		{
			get
			{
				return (bool)this["PowerButtonEnable"];
			}
			set
			{
				this["PowerButtonEnable"] = value;
			}
		}

		[DefaultSettingValue("False")]
		[UserScopedSetting]
		public bool SleepButtonEnable
		{
			get
			{
				return (bool)this["SleepButtonEnable"];
			}
			set
			{
				this["SleepButtonEnable"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool WakeTimesEnable
		{
			get
			{
				return (bool)this["WakeTimesEnable"];
			}
			set
			{
				this["WakeTimesEnable"] = value;
			}
		}

		[DefaultSettingValue("False")]
		[UserScopedSetting]
		public bool EnableHibernation
		{
			get
			{
				return (bool)this["EnableHibernation"];
			}
			set
			{
				this["EnableHibernation"] = value;
			}
		}

		[DefaultSettingValue("True")]
		[UserScopedSetting]
		public bool SentApplicationToSystemTray
		{
			get
			{
				return (bool)this["SentApplicationToSystemTray"];
			}
			set
			{
				this["SentApplicationToSystemTray"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShownInSystemTray
		{
			get
			{
				return (bool)this["ShownInSystemTray"];
			}
			set
			{
				this["ShownInSystemTray"] = value;
			}
		}

		[DefaultSettingValue("False")]
		[UserScopedSetting]
		public bool StartMinimized
		{
			get
			{
				return (bool)this["StartMinimized"];
			}
			set
			{
				this["StartMinimized"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool UpdateCheckOnStartUp
		{
			get
			{
				return (bool)this["UpdateCheckOnStartUp"];
			}
			set
			{
				this["UpdateCheckOnStartUp"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool Debug
		{
			get
			{
				return (bool)this["Debug"];
			}
			set
			{
				this["Debug"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool SuppressErrorMessages
		{
			get
			{
				return (bool)this["SuppressErrorMessages"];
			}
			set
			{
				this["SuppressErrorMessages"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public int NumOfSystemTray
		{
			get
			{
				return (int)this["NumOfSystemTray"];
			}
			set
			{
				this["NumOfSystemTray"] = value;
			}
		}

		/// <summary>
		/// The four sleep and hibernate time settings are uint, so none of them can hold a negative
		/// value. Each one defaults to 0.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public uint SleepCurrentTimeInSecondsAC
		{
			get
			{
				return (uint)this["SleepCurrentTimeInSecondsAC"];
			}
			set
			{
				this["SleepCurrentTimeInSecondsAC"] = value;
			}
		}

		[DefaultSettingValue("0")]
		[UserScopedSetting]
		public uint SleepCurrentTimeInSecondsDC
		{
			get
			{
				return (uint)this["SleepCurrentTimeInSecondsDC"];
			}
			set
			{
				this["SleepCurrentTimeInSecondsDC"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public uint HibernateCurrentTimeInSecondsAC
		{
			get
			{
				return (uint)this["HibernateCurrentTimeInSecondsAC"];
			}
			set
			{
				this["HibernateCurrentTimeInSecondsAC"] = value;
			}
		}

		[DefaultSettingValue("0")]
		[UserScopedSetting]
		public uint HibernateCurrentTimeInSecondsDC
		{
			get
			{
				return (uint)this["HibernateCurrentTimeInSecondsDC"];
			}
			set
			{
				this["HibernateCurrentTimeInSecondsDC"] = value;
			}
		}

		/// <summary>
		/// The Color type converter parses these defaults. A comma-separated triple such as "152,
		/// 224, 152" becomes red, green and blue with full alpha, and a name such as "Gray" becomes
		/// that known color. These defaults equal the values MigrateOldDefaultColors writes in
		/// place of the old ones.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("152, 224, 152")]
		public Color HighLightColor
		{
			get
			{
				return (Color)this["HighLightColor"];
			}
			set
			{
				this["HighLightColor"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("252, 252, 253")]
		public Color TableCellColor
		{
			get
			{
				return (Color)this["TableCellColor"];
			}
			set
			{
				this["TableCellColor"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("Gray")]
		public Color DisableFontColor
		{
			get
			{
				return (Color)this["DisableFontColor"];
			}
			set
			{
				this["DisableFontColor"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("Silver")]
		public Color DisableHightLightColor
		{
			get
			{
				return (Color)this["DisableHightLightColor"];
			}
			set
			{
				this["DisableHightLightColor"] = value;
			}
		}

		[DefaultSettingValue("1")]
		[UserScopedSetting]
		public int ActivatedFontStyle
		{
			get
			{
				return (int)this["ActivatedFontStyle"];
			}
			set
			{
				this["ActivatedFontStyle"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("Black")]
		public Color TableFontCellColor
		{
			get
			{
				return (Color)this["TableFontCellColor"];
			}
			set
			{
				this["TableFontCellColor"] = value;
			}
		}

		/// <summary>
		/// This flag and RulesFile are stored independently. Nothing in this class requires a file
		/// name when the flag is true.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool UserRulesSelect
		{
			get
			{
				return (bool)this["UserRulesSelect"];
			}
			set
			{
				this["UserRulesSelect"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string RulesFile
		{
			get
			{
				return (string)this["RulesFile"];
			}
			set
			{
				this["RulesFile"] = value;
			}
		}

		/// <summary>
		/// This flag and LogFile are stored independently, in the same way as UserRulesSelect and
		/// RulesFile.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool UserLogSelect
		{
			get
			{
				return (bool)this["UserLogSelect"];
			}
			set
			{
				this["UserLogSelect"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string LogFile
		{
			get
			{
				return (string)this["LogFile"];
			}
			set
			{
				this["LogFile"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public uint PowerButtonSelect
		{
			get
			{
				return (uint)this["PowerButtonSelect"];
			}
			set
			{
				this["PowerButtonSelect"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public uint SleepButtonSelect
		{
			get
			{
				return (uint)this["SleepButtonSelect"];
			}
			set
			{
				this["SleepButtonSelect"] = value;
			}
		}

		/// <summary>
		/// This flag and NetworkAdapterSelected are stored independently. The class does not check
		/// that an adapter name exists when the flag is set.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool SelectNetworkAdapter
		{
			get
			{
				return (bool)this["SelectNetworkAdapter"];
			}
			set
			{
				this["SelectNetworkAdapter"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string NetworkAdapterSelected
		{
			get
			{
				return (string)this["NetworkAdapterSelected"];
			}
			set
			{
				this["NetworkAdapterSelected"] = value;
			}
		}

		[DefaultSettingValue("True")]
		[UserScopedSetting]
		public bool StartWithWindows
		{
			get
			{
				return (bool)this["StartWithWindows"];
			}
			set
			{
				this["StartWithWindows"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("Black")]
		public Color RulesTableFontColor
		{
			get
			{
				return (Color)this["RulesTableFontColor"];
			}
			set
			{
				this["RulesTableFontColor"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("252, 252, 253")]
		public Color RulesTableCellColor
		{
			get
			{
				return (Color)this["RulesTableCellColor"];
			}
			set
			{
				this["RulesTableCellColor"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("DimGray")]
		public Color DisabledRulesTableFontColor
		{
			get
			{
				return (Color)this["DisabledRulesTableFontColor"];
			}
			set
			{
				this["DisabledRulesTableFontColor"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("252, 252, 253")]
		public Color DisabledRulesTableCellColor
		{
			get
			{
				return (Color)this["DisabledRulesTableCellColor"];
			}
			set
			{
				this["DisabledRulesTableCellColor"] = value;
			}
		}

		[DefaultSettingValue("176, 208, 232")]
		[UserScopedSetting]
		public Color RulesTableSelectedColor
		{
			get
			{
				return (Color)this["RulesTableSelectedColor"];
			}
			set
			{
				this["RulesTableSelectedColor"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("1")]
		public int RuleFontStyle
		{
			get
			{
				return (int)this["RuleFontStyle"];
			}
			set
			{
				this["RuleFontStyle"] = value;
			}
		}

		[DefaultSettingValue("2")]
		[UserScopedSetting]
		public int DisabledRuleFontStyle
		{
			get
			{
				return (int)this["DisabledRuleFontStyle"];
			}
			set
			{
				this["DisabledRuleFontStyle"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultExecutionPath
		{
			get
			{
				return (string)this["DefaultExecutionPath"];
			}
			set
			{
				this["DefaultExecutionPath"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public int OnResumeSelect
		{
			get
			{
				return (int)this["OnResumeSelect"];
			}
			set
			{
				this["OnResumeSelect"] = value;
			}
		}

		/// <summary>
		/// This setting is a signed int, unlike the uint settings above, so its default of -1 can
		/// be stored.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("-1")]
		public int HibernateIfSleepFails
		{
			get
			{
				return (int)this["HibernateIfSleepFails"];
			}
			set
			{
				this["HibernateIfSleepFails"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("false")]
		public bool SleepFailedWarningShown
		{
			get
			{
				return (bool)this["SleepFailedWarningShown"];
			}
			set
			{
				this["SleepFailedWarningShown"] = value;
			}
		}

		[DefaultSettingValue("false")]
		[UserScopedSetting]
		public bool ModernStandbyNoticeShown
		{
			get
			{
				return (bool)this["ModernStandbyNoticeShown"];
			}
			set
			{
				this["ModernStandbyNoticeShown"] = value;
			}
		}

		/// <summary>
		/// DefaultTab1 to DefaultTab5 are five separate flags. Nothing here stops more than one of
		/// them from being true at once.
		/// </summary>
		[DefaultSettingValue("false")]
		[UserScopedSetting]
		public bool DefaultTab1
		{
			get
			{
				return (bool)this["DefaultTab1"];
			}
			set
			{
				this["DefaultTab1"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("false")]
		public bool DefaultTab2
		{
			get
			{
				return (bool)this["DefaultTab2"];
			}
			set
			{
				this["DefaultTab2"] = value;
			}
		}

		[DefaultSettingValue("false")]
		[UserScopedSetting]
		public bool DefaultTab3
		{
			get
			{
				return (bool)this["DefaultTab3"];
			}
			set
			{
				this["DefaultTab3"] = value;
			}
		}

		[DefaultSettingValue("false")]
		[UserScopedSetting]
		public bool DefaultTab4
		{
			get
			{
				return (bool)this["DefaultTab4"];
			}
			set
			{
				this["DefaultTab4"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("false")]
		public bool DefaultTab5
		{
			get
			{
				return (bool)this["DefaultTab5"];
			}
			set
			{
				this["DefaultTab5"] = value;
			}
		}

		/// <summary>
		/// MigrateOldDefaultColors sets this flag after it runs. While the flag is false, that
		/// method checks the colors again on every call.
		/// </summary>
		[DefaultSettingValue("false")]
		[UserScopedSetting]
		public bool ColorDefaultsMigrated
		{
			get
			{
				return (bool)this["ColorDefaultsMigrated"];
			}
			set
			{
				this["ColorDefaultsMigrated"] = value;
			}
		}

		/// <summary>
		/// Upgrades old lime/snow/teal default colors to the newer defaults.
		/// Only replaces a color if it still matches the OLD default - preserving user customizations.
		/// </summary>
		public void MigrateOldDefaultColors()
		{
			// After the first completed run the method returns at once. A user who later picks one
			// of the old colors on purpose keeps that choice.
			if (ColorDefaultsMigrated) return;

			// Old defaults that need migration
			int oldLime = Color.Lime.ToArgb();
			// Colors are compared as ARGB integers because Color equality also considers the name.
			// A stored named Lime and a color built from the same numbers would otherwise compare
			// as different. ToArgb includes alpha, and all three old values are fully opaque.
			int oldSnow = Color.Snow.ToArgb();
			// This old value is the triple 0, 128, 64 with full alpha. It is not the named Teal
			// color.
			int oldTeal = Color.FromArgb(0, 128, 64).ToArgb();

			// Only upgrade if the stored value still equals the OLD default (user didn't customize it)
			if (HighLightColor.ToArgb() == oldLime)
				HighLightColor = Color.FromArgb(152, 224, 152);

			// For example, a stored Snow gives the same ARGB as Color.Snow, so the cell color
			// becomes 252, 252, 253. Any other stored value is left exactly as the user set it.
			if (TableCellColor.ToArgb() == oldSnow)
				TableCellColor = Color.FromArgb(252, 252, 253);

			// Each table-cell setting gets its own Snow check, so whether one is migrated does not
			// depend on the others.
			if (RulesTableCellColor.ToArgb() == oldSnow)
				RulesTableCellColor = Color.FromArgb(252, 252, 253);

			if (DisabledRulesTableCellColor.ToArgb() == oldSnow)
				DisabledRulesTableCellColor = Color.FromArgb(252, 252, 253);

			// Only the exact old triple is replaced with the newer selection color. A custom
			// selection color keeps its value.
			if (RulesTableSelectedColor.ToArgb() == oldTeal)
				RulesTableSelectedColor = Color.FromArgb(176, 208, 232);

			// The flag is set before Save so that one save stores both the new colors and the
			// marker. Without Save, both changes would be lost when the program exits, and the
			// check would run again at the next start.
			ColorDefaultsMigrated = true;
			this.Save();
		}

		/// <summary>
		/// This defaults to true, so it reads true until something writes false and saves.
		/// </summary>
		[DefaultSettingValue("true")]
		[UserScopedSetting]
		public bool NeedsUpdating
		{
			get
			{
				return (bool)this["NeedsUpdating"];
			}
			set
			{
				this["NeedsUpdating"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("false")]
		public bool DisableAfterExecution
		{
			get
			{
				return (bool)this["DisableAfterExecution"];
			}
			set
			{
				this["DisableAfterExecution"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("true")]
		public bool IPv4AddressPreffered
		{
			get
			{
				return (bool)this["IPv4AddressPreffered"];
			}
			set
			{
				this["IPv4AddressPreffered"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("false")]
		public bool ResetAfterBlock
		{
			get
			{
				return (bool)this["ResetAfterBlock"];
			}
			set
			{
				this["ResetAfterBlock"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("true")]
		public bool ResetAfterResume
		{
			get
			{
				return (bool)this["ResetAfterResume"];
			}
			set
			{
				this["ResetAfterResume"] = value;
			}
		}

		[DefaultSettingValue("false")]
		[UserScopedSetting]
		public bool ExecuteActionBelow
		{
			get
			{
				return (bool)this["ExecuteActionBelow"];
			}
			set
			{
				this["ExecuteActionBelow"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("false")]
		public bool SafeMode
		{
			get
			{
				return (bool)this["SafeMode"];
			}
			set
			{
				this["SafeMode"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("Default")]
		public string DefaultProfileName
		{
			get
			{
				return (string)this["DefaultProfileName"];
			}
			set
			{
				this["DefaultProfileName"] = value;
			}
		}

		[DefaultSettingValue("true")]
		[UserScopedSetting]
		public bool SimpleProfileFirst
		{
			get
			{
				return (bool)this["SimpleProfileFirst"];
			}
			set
			{
				this["SimpleProfileFirst"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("60")]
		public int RefreshDisplay
		{
			get
			{
				return (int)this["RefreshDisplay"];
			}
			set
			{
				this["RefreshDisplay"] = value;
			}
		}

		[DefaultSettingValue("true")]
		[UserScopedSetting]
		public bool ForceExecutionQuickRule
		{
			get
			{
				return (bool)this["ForceExecutionQuickRule"];
			}
			set
			{
				this["ForceExecutionQuickRule"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("false")]
		public bool FixDisplay
		{
			get
			{
				return (bool)this["FixDisplay"];
			}
			set
			{
				this["FixDisplay"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("true")]
		public bool DisplayMessageWizard
		{
			get
			{
				return (bool)this["DisplayMessageWizard"];
			}
			set
			{
				this["DisplayMessageWizard"] = value;
			}
		}

		[DefaultSettingValue("true")]
		[UserScopedSetting]
		public bool FixLowLevelHook
		{
			get
			{
				return (bool)this["FixLowLevelHook"];
			}
			set
			{
				this["FixLowLevelHook"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("10000")]
		public int LowLevelHookValue
		{
			get
			{
				return (int)this["LowLevelHookValue"];
			}
			set
			{
				this["LowLevelHookValue"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("1500")]
		public int TimerInterval
		{
			get
			{
				return (int)this["TimerInterval"];
			}
			set
			{
				this["TimerInterval"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool UserActivityGlobal
		{
			get
			{
				return (bool)this["UserActivityGlobal"];
			}
			set
			{
				this["UserActivityGlobal"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("false")]
		public bool PauseIndefinitely
		{
			get
			{
				return (bool)this["PauseIndefinitely"];
			}
			set
			{
				this["PauseIndefinitely"] = value;
			}
		}

		/// <summary>
		/// The constructor does no work of its own. ApplicationSettingsBase loads values from the
		/// provider when a property is first read.
		/// </summary>
		public ApplicationSettings()
		{
		}
	}
}
