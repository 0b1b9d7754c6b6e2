/*
 * Loads the detail record for the college whose id is held in Tools.CollegeId and exposes it, with
 * its image URL, for a detail screen. Both request methods read shared static state from Tools
 * (endpoint, user guid, location, postal code), and the loading dialog shown by the caller or by
 * GetDetail is hidden when they finish. GetDetail is the main path: it builds query parameters,
 * fetches a CollegeDetail and reports whether a usable record with a name came back. GetResponse
 * is a separate raw OData fetch that returns the body text instead of a parsed model.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SellaFen.Data;
using SellaFen.Data.Exceptions;
using SellaFen.Helpers;
using SellaFen.Models;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

namespace SellaFen.ViewModels
{
    public class SuggestedCollegeDetailViewModel : BaseAccountViewModel
    {
        #region Variables
        private CollegeDetail _collegeDetail;
        private List<CollegeDetail> _collegeDetailList;
        private string _collegeImage;
        private AdvertisementViewModel _advertisementCost;
        #endregion
        #region Constructor
        public SuggestedCollegeDetailViewModel()
        {
        }
        #endregion
        #region Properties
        public CollegeDetail CollegeDetail
        {
            get { return _collegeDetail; }
            set { _collegeDetail = value; }
        }
        public List<CollegeDetail> CollegeDetailList
        {
            get { return _collegeDetailList; }
            set { _collegeDetailList = value; }
        }

        #endregion
        #region Method Implementation  
        /// <summary>
        /// Returns the raw body of an OData GET for the given entity name, filtered to the current
        /// college, or an empty string when the token refresh fails, the reply is missing or not a
        /// success, or an exception is logged and swallowed. For example, picklistName "Majors"
        /// with CollegeId 42 requests "Majors(Guid='...',Favorites=false)?$filter=CollegeId eq 42".
        /// </summary>
        public async Task<string> GetResponse(string picklistName)
        {
            string strResponse = string.Empty;

            try
            {
                Tools.callFromService = "BindStateList";
                if (await GlobalMethod.UpdateAuthorizationToken())
                {
                    var response_user = await Tools.rest_client(Tools.url_endpoint_oData + picklistName + "(Guid='" + Tools.default_UserGuid + "',Favorites=false)?$filter=CollegeId eq " + Tools.CollegeId.ToString(), "GET", null);

                    if (response_user != null && response_user.status_code == Tools.successfull_api)
                    {
                        strResponse = response_user.response_body;
                        // The loading dialog is hidden here only on the success path.
                        DialogService.HideLoading();
                        return strResponse;

                    }
                }
                else
                {
                    DialogService.Alert("No Message Found");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.Message);
            }

            return strResponse;

        }

        public string CollegeImage
        {
            get
            {
                return _collegeImage;
            }
            set
            {
                _collegeImage = value;
            }
        }

        /// <summary>
        /// Returns true only when a CollegeDetail arrives with a non-empty CollegeName. Any
        /// exception is logged and reported, and the method returns false instead of throwing.
        /// Being virtual, subclasses can change how the detail is fetched.
        /// </summary>
        public virtual async Task<bool> GetDetail(string detailLevel)
        {            
            var isValid = false;

            try
            {
                DialogService.ShowLoading(Tools.DefaultLoadingDialogText);
               
                var requestUri = $"reports/details/{Tools.CollegeId}";

                var requestParams = new Dictionary<string, object>();

                // Location is sent as coordinates when they are valid, otherwise as a postal code
                // when one exists, otherwise not at all. For example, no valid coordinates and
                // postal code "10001" give zipCode, guid (if set) and detailLevel.
                if (Tools.curr_coordinates.IsValid)
                {
                    requestParams.Add("latitude", Tools.curr_coordinates.latitude);
                    requestParams.Add("longitude", Tools.curr_coordinates.longitude);
                }
                else if (!string.IsNullOrEmpty(Tools.PostalCode))
                {
                    requestParams.Add("zipCode", Tools.PostalCode);
                }  

                if (!string.IsNullOrEmpty(Tools.default_UserGuid))
                {
                    requestParams.Add("guid", Tools.default_UserGuid);
                }                
                requestParams.Add("detailLevel", detailLevel);

                await GlobalMethod.ExecuteRequest<object>(requestUri, requestParams, false, false);
                // The previous CollegeDetail is replaced even when this returns null, so a failed
                // fetch leaves the property null.
                CollegeDetail = await GlobalMethod.ExecuteRequest<CollegeDetail>(requestUri, requestParams, false, false);

                if (CollegeDetail != null)
                {
                    Tools.callFromService = "CollegeAbout";
                    var name = CollegeDetail.CollegeName;
                    // The image URL comes from shared Tools state rather than from the fetched
                    // detail.
                    CollegeImage = Tools.CollegeImageUrl;
                    if (!string.IsNullOrEmpty(name))
                    {
                        isValid = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log(ex.Message);
                GlobalMethod.CrashReportingService.SendException(ex);
            }
            finally
            {
                Tools.callFromService = string.Empty;
                DialogService.HideLoading();
            }

            return isValid;
        }
        #endregion
        /// <summary>
        /// Created on the first read, so callers never get null, and assigning null makes the next
        /// read create a fresh instance.
        /// </summary>
        public AdvertisementViewModel AdvertisementCost
        {
            get
            {
                if (_advertisementCost == null)
                {
                    _advertisementCost = new AdvertisementViewModel();
                }

                return _advertisementCost;
            }
            set
            {

                _advertisementCost = value;
            }
        }
    }
}
