// Stand-in for Android's shared preferences storage: one XML file per preferences name
// (SELLAFEN_PHONE_DIR/shared_prefs/<name>.xml, in Android's own file layout), read when first opened
// and written on every Commit. SELLAFEN_PHONE_DIR is read each time preferences are opened.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
	internal class SharedPreferences : ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferences> opened = new Dictionary<string, SharedPreferences> ();

		readonly string path;
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		SharedPreferences (string path)
		{
			this.path = path;
			if (!File.Exists (path))
				return;
			foreach (var element in XDocument.Load (path).Root.Elements ()) {
				var key = (string) element.Attribute ("name");
				// Only string, boolean and long entries are read; int, float and string-set
				// entries, which Android's file can hold, are skipped here.
				switch (element.Name.LocalName) {
				case "string":
					values [key] = element.Value;
					break;
				case "boolean":
					values [key] = (bool) element.Attribute ("value");
					break;
				case "long":
					values [key] = (long) element.Attribute ("value");
					break;
				}
			}
		}

		public static SharedPreferences Open (string name)
		{
			var phone_dir = Environment.GetEnvironmentVariable ("SELLAFEN_PHONE_DIR");
			if (string.IsNullOrEmpty (phone_dir))
				phone_dir = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "SellaFenPhone");
			var path = Path.GetFullPath (Path.Combine (phone_dir, "shared_prefs", name + ".xml"));
			lock (opened) {
				if (!opened.TryGetValue (path, out var prefs))
					opened [path] = prefs = new SharedPreferences (path);
				return prefs;
			}
		}

		public string GetString (string key, string defValue)
		{
			lock (values)
				return values.TryGetValue (key, out var value) ? (string) value : defValue;
		}

		public bool GetBoolean (string key, bool defValue)
		{
			lock (values)
				return values.TryGetValue (key, out var value) ? (bool) value : defValue;
		}

		public long GetLong (string key, long defValue)
		{
			lock (values)
				return values.TryGetValue (key, out var value) ? (long) value : defValue;
		}

		public ISharedPreferencesEditor Edit ()
		{
			return new Editor (this);
		}

		bool Commit (Dictionary<string, object> changes)
		{
			XDocument document;
			lock (values) {
				foreach (var change in changes) {
					if (change.Value == null)
						values.Remove (change.Key);
					else
						values [change.Key] = change.Value;
				}
				document = new XDocument (new XElement ("map", values.Select (pair => Element (pair.Key, pair.Value))));
			}
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			lock (opened)
				document.Save (path);
			// Always true in this stub, because a failed save throws instead, whereas Android's
			// commit returns false.
			return true;
		}

		static XElement Element (string key, object value)
		{
			switch (value) {
			case string text:
				return new XElement ("string", new XAttribute ("name", key), text);
			case bool flag:
				return new XElement ("boolean", new XAttribute ("name", key), new XAttribute ("value", flag ? "true" : "false"));
			default:
				return new XElement ("long", new XAttribute ("name", key), new XAttribute ("value", ((long) value).ToString (CultureInfo.InvariantCulture)));
			}
		}

		class Editor : ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs;
			readonly Dictionary<string, object> changes = new Dictionary<string, object> ();

			public Editor (SharedPreferences prefs)
			{
				this.prefs = prefs;
			}

			// As on Android, a null value removes the key.
			public ISharedPreferencesEditor PutString (string key, string value)
			{
				changes [key] = value;
				return this;
			}

			public ISharedPreferencesEditor PutBoolean (string key, bool value)
			{
				changes [key] = value;
				return this;
			}

			public ISharedPreferencesEditor PutLong (string key, long value)
			{
				changes [key] = value;
				return this;
			}

			public bool Commit ()
			{
				return prefs.Commit (changes);
			}
		}
	}
}
