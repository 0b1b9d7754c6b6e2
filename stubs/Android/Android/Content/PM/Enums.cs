// Stand-in for Mono.Android's Android.Content.PM enums: ConfigChanges (ActivityInfo.CONFIG_*),
// Permission (PackageManager.PERMISSION_*) and PackageInfoFlags (PackageManager.GET_*).
using System;

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		Orientation = 128,
		ScreenLayout = 256,
		UiMode = 512,
		ScreenSize = 1024,
		SmallestScreenSize = 2048,
	}

	public enum Permission
	{
		Denied = -1,
		Granted = 0,
	}

	[Flags]
	public enum PackageInfoFlags
	{
		MetaData = 128,
	}
}
