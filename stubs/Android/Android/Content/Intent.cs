// Stand-in for Mono.Android's Android.Content.Intent: an action with its data address, flags,
// string extras, or the component (service class) it starts.
using System;
using System.Collections.Generic;

namespace Android.Content
{
	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";

		readonly Dictionary<string, string> extras = new Dictionary<string, string> ();

		public Intent (string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		public Intent (Context packageContext, Type type)
		{
			Component = type;
		}

		public string Action { get; }

		public Android.Net.Uri Data { get; }

		public ActivityFlags Flags { get; private set; }

		internal Type Component { get; }

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent PutExtra (string name, string value)
		{
			extras [name] = value;
			return this;
		}

		public string GetStringExtra (string name)
		{
			return extras.TryGetValue (name, out var value) ? value : null;
		}
	}
}
