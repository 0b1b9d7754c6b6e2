// Stand-in for Mono.Android's Android.Net.Uri: an address parsed from text, given back as text.
using System;

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly string text;

		Uri (string text)
		{
			this.text = text;
		}

		public static Uri Parse (string uriString)
		{
			if (uriString == null)
				throw new ArgumentNullException (nameof (uriString));
			return new Uri (uriString);
		}

		public override string ToString ()
		{
			return text;
		}
	}
}
