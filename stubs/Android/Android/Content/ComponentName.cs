// Stand-in for Mono.Android's Android.Content.ComponentName: names the service StartService ran.
using System;

namespace Android.Content
{
	public sealed class ComponentName : Java.Lang.Object
	{
		public ComponentName (Context context, Type type)
		{
			ClassName = type.FullName;
		}

		public string ClassName { get; }
	}
}
