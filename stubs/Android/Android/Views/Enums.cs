// Stand-in for Mono.Android's Android.Views.StatusBarVisibility and SystemUiFlags
// (View.SYSTEM_UI_FLAG_* values).
using System;

namespace Android.Views
{
	[Flags]
	public enum StatusBarVisibility
	{
		Visible = 0,
		Hidden = 1,
	}

	[Flags]
	public enum SystemUiFlags
	{
		Visible = 0,
		LightStatusBar = 8192,
	}
}
