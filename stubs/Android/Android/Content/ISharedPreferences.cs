// Stand-in for Mono.Android's Android.Content.ISharedPreferences and ISharedPreferencesEditor
// (android.content.SharedPreferences): the stored values of one preferences name, and an editor
// whose changes are kept by Commit.
namespace Android.Content
{
	public interface ISharedPreferences
	{
		string GetString (string key, string defValue);

		bool GetBoolean (string key, bool defValue);

		long GetLong (string key, long defValue);

		ISharedPreferencesEditor Edit ();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString (string key, string value);

		ISharedPreferencesEditor PutBoolean (string key, bool value);

		ISharedPreferencesEditor PutLong (string key, long value);

		bool Commit ();
	}
}
