/*
 * Stores named strings in Android shared preferences to implement IResourceService.
 */
using Android.Content;
namespace SellaFen.Droid
{
    public class SimpleResourceService : IResourceService
    {
        ISharedPreferences prefs;

        public SimpleResourceService()
        {
            // All keys share one private preferences file named "SellaFen".
            prefs = Android.App.Application.Context.GetSharedPreferences("SellaFen", FileCreationMode.Private);
        }

        #region IResourceService implementation
        public string getResourceString(string keyName)
        {
            // A key that was never set returns null.
            return prefs.GetString(keyName, null);
        }

        public void setResourceString(string keyName, string value)
        {
            var editor = prefs.Edit();
            editor.PutString(keyName, value);
            // Commit writes synchronously before returning; its success flag is not checked.
            editor.Commit();
        }
        #endregion

    }
}
