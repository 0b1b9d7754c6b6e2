/*
 * Contract to get and set resource strings by key name.
 */
namespace SellaFen
{
    public interface IResourceService
    {
        string getResourceString(string keyName);

        void setResourceString(string keyName, string value);
    }
}
