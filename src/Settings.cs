/*
 * Holds the user's six export-dialog defaults, three integers for the TeX dialog and three flags
 * for the ODT dialog, stored per user through ApplicationSettingsBase. Each property reads and
 * writes the indexer under its own name, and the default strings are converted to int or bool when
 * no saved value exists. Changes stay in memory until Save.
 */
using System.Configuration;

namespace DataExchange
{
	/// <summary>
	/// The user's defaults of the export dialogs; Save() keeps them for the next start.
	/// </summary>
	public sealed class Settings : ApplicationSettingsBase
	{
		/// <summary>
		/// Default is one synchronized instance, so all callers share the same in-memory values.
		/// </summary>
		private static Settings defaultInstance = (Settings)Synchronized(new Settings());
		
		public static Settings Default
		{
			get { return defaultInstance; }
		}
		
		[UserScopedSetting]
		[DefaultSettingValue("1")]
		public int TeX_TextLanguage
		{
			get { return (int)this["TeX_TextLanguage"]; }
			set { this["TeX_TextLanguage"] = value; }
		}
		
		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public int TeX_FormulaEnumeration
		{
			get { return (int)this["TeX_FormulaEnumeration"]; }
			set { this["TeX_FormulaEnumeration"] = value; }
		}
		
		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public int TeX_DefinitionSymbol
		{
			get { return (int)this["TeX_DefinitionSymbol"]; }
			set { this["TeX_DefinitionSymbol"] = value; }
		}
		
		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ODT_EvaluateEquations
		{
			get { return (bool)this["ODT_EvaluateEquations"]; }
			set { this["ODT_EvaluateEquations"] = value; }
		}
		
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ODT_ImageForMath
		{
			get { return (bool)this["ODT_ImageForMath"]; }
			set { this["ODT_ImageForMath"] = value; }
		}
		
		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ODT_ImageForText
		{
			get { return (bool)this["ODT_ImageForText"]; }
			set { this["ODT_ImageForText"] = value; }
		}
	}
}
