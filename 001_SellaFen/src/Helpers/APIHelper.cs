using System.Collections.Generic;
using System.Threading.Tasks;

namespace SellaFen.Helpers
{
    /// <summary>
    /// REST calls relative to the backend's api address, with the url parameters in the query.
    /// </summary>
    public static class APIHelper
    {
        public static async Task<T> SendGetAsync<T>(string route, Dictionary<string, object> urlParams, bool ignoreNull, bool requireAuthentication)
        {
            return await GlobalMethod.ExecuteRequest<T>(route, urlParams, "GET", null, ignoreNull, requireAuthentication);
        }

        public static async Task<T> SendPostAsync<T>(string route, Dictionary<string, object> urlParams, object inputModel, bool ignoreNull, bool requireAuthentication)
        {
            return await GlobalMethod.ExecuteRequest<T>(route, urlParams, "POST", inputModel, ignoreNull, requireAuthentication);
        }
    }
}
