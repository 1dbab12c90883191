using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
namespace bc
{
	internal partial class DisplayGroupManagerOptions_t : ApplicationSettingsBase
	{
		[global::System.Configuration.DefaultSettingValueAttribute("655,584")]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		public global::System.Drawing.Size AdventurePropertiesDialogSize {
			get {
				return ((global::System.Drawing.Size)(this["AdventurePropertiesDialogSize"]));
			}
			set {
				this["AdventurePropertiesDialogSize"] = value;
			}
		}
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		[global::System.Configuration.DefaultSettingValueAttribute("420,270")]
		public global::System.Drawing.Size ChartPropertiesDialogSize {
			get {
				return ((global::System.Drawing.Size)(this["ChartPropertiesDialogSize"]));
			}
			set {
				this["ChartPropertiesDialogSize"] = value;
			}
		}
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		[global::System.Configuration.DefaultSettingValueAttribute("0,0")]
		public global::System.Drawing.Point PropertiesDialogPosition {
			get {
				return ((global::System.Drawing.Point)(this["PropertiesDialogPosition"]));
			}
			set {
				this["PropertiesDialogPosition"] = value;
			}
		}
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.String)]
		[global::System.Configuration.DefaultSettingValueAttribute("Normal")]
		public global::System.Windows.Forms.FormWindowState PropertiesDialogWindowState {
			get {
				return ((global::System.Windows.Forms.FormWindowState)(this["PropertiesDialogWindowState"]));
			}
			set {
				this["PropertiesDialogWindowState"] = value;
			}
		}
	}
}
