using System.CodeDom.Compiler;

namespace PhoenixNews.Properties
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
	internal sealed class Settings : System.Configuration.ApplicationSettingsBase
	{

		private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		[System.Configuration.ApplicationScopedSetting]
		[System.Configuration.DefaultSettingValue("http://www.suite-project.example/blog/?feed=rss2")]
		public string RSSURL
		{
			get
			{
				return ((string)(this["RSSURL"]));
			}
		}
	}
}
