// Stand-in for Mono.Android's Android.App.ActivityAttribute, ServiceAttribute and
// IntentFilterAttribute: the manifest entries of an activity or service and the intents it takes;
// the host finds the MainLauncher activity by them, the push service the app's messaging service.
using System;
using Android.Content.PM;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }

		public string Icon { get; set; }

		public string Theme { get; set; }

		public bool MainLauncher { get; set; }

		public ConfigChanges ConfigurationChanges { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ServiceAttribute : Attribute
	{
		public string Label { get; set; }

		public bool Exported { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; }
	}
}
