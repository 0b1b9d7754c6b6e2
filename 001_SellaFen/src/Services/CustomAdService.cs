/*
 * Supplies ads by loading the full ad list once from the "service/ads" endpoint into a cached
 * list. It then answers lookups by id or by group from that cache. A group lookup filters the
 * cache to ads whose Groups contain the name and picks one by weighted random draw on
 * ShowPercentage. The list is loaded when InitializeAsync runs, or lazily on the first lookup that
 * finds it null. Request failures are written to the console, and the cache is left as it was.
 */
using System;
using System.Threading.Tasks;
using SellaFen.Data;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Design;
using SellaFen.Models;

namespace SellaFen.Services
{
	public class CustomAdService : IAdService
	{
        public CustomAdService()
        {
        }

        /// <summary>
        /// Null until a load succeeds. Lookups treat null as "not loaded yet" and trigger a
        /// request.
        /// </summary>
        List<Advertisement> _listOfAds;

        public async Task InitializeAsync()
        {
            await RequestAvailableAds();
        }

        private void GetSampleAds()
        {
            _listOfAds = new List<Advertisement>();

            _listOfAds.Add(new Advertisement
            {
                Id = "CostLoanAd",
                ImageUrl = "https://ads.example/images/partner-logo.png",
                LinkText = "Learn more...",
                LinkUrl = "https://ads.example/refinance-student-loans/",
                Text = "Interest rates: 2.78% + variable, 3.74% + fixed. Get rate offers with no credit check. ",
                AdType = "image_text",
                Group = new AdvertisementGroup { Values = new List<string>() { "CostLoan" } },
                ShowPercentage = 1
            });
        }

        private async System.Threading.Tasks.Task RequestAvailableAds()
        {
            try
            {
                // The cache is replaced only when the response and its values are non-null, so a
                // failed or empty reply keeps any earlier list.
                SelectListCollection<Advertisement> response = await GlobalMethod.ExecuteRequest<SelectListCollection<Advertisement>>("service/ads", true);

                if (response?.values != null)
                {
                    _listOfAds = response.values.ToList();
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// When the cache is loaded, returns the first ad whose Id equals adId, or null if none
        /// match.
        /// </summary>
        public Advertisement GetAd(string adId)
        {
            Advertisement currentAd = null;

            if (_listOfAds == null)
            {
                async void call()
                {
                    await RequestAvailableAds();

                    if (_listOfAds != null)
                    {
                        currentAd = _listOfAds.FirstOrDefault(i => i.Id == adId);
                    }
                }
                call();
            }
            else
            {
                currentAd = _listOfAds.FirstOrDefault(i => i.Id == adId);
            }

            return currentAd;
        }

        /// <summary>
        /// Loads the cache first if it is null, logging any failure, then delegates to
        /// GetAdFromGroup. It returns null when nothing is loaded or no ad matches.
        /// </summary>
        public async Task<Advertisement> GetAdGroupAsync(string group)
        {
            try
            {
                if(_listOfAds == null)
                {
                    await RequestAvailableAds();
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.StackTrace);
            }
            
            return GetAdFromGroup(group);
        }

        private Advertisement GetAdFromGroup(string group)
        {
            Advertisement generatedAd = null;

            if (_listOfAds != null)
            {
                // Ads without a Group are skipped, and Contains compares group names exactly.
                var relatedAdGroups = _listOfAds.Where(item => item.Group != null && item.Groups.Contains(group));

                if (relatedAdGroups.Count() > 0)
                {
                    generatedAd = GetRandom(relatedAdGroups);
				}
            }

            return generatedAd;
        }

        /// <summary>
        /// Picks one ad by cumulative ShowPercentage weights against a draw in [0, 1). With weights
        /// 0.3 and 0.7 and a draw of 0.5, the running sum 0.3 does not exceed 0.5, but 1.0 does, so
        /// the second ad is chosen.
        /// </summary>
        private Advertisement GetRandom(IEnumerable<Advertisement> adGroups)
        {
            if (adGroups == null) throw new ArgumentNullException("adGroups");

			// A single candidate is returned whatever its weight.
			if (adGroups.Count() == 1) return adGroups.First();

			Advertisement generatedAd = null;
            try
            {   
                // Use ShowPercentage on each ad to generate random ad

                // Step 1. generate random number within 0- 1
                var random = new Random();
                var generated = random.NextDouble();

				// Step 2. Sum all the percentages of ad groups
				var sum = 0d;

				// If the weights never sum above the draw, the loop ends without a match and null
				// is returned.
				foreach (var adGroup in adGroups)
				{
					// Step 3. compare the generated randome value to the sum and generate the ad.
					sum += adGroup.ShowPercentage;

					if (generated < sum)
					{
						generatedAd = adGroup;
						break;
					}
				}
			}
			catch (System.Exception ex)
            {
                GlobalMethod.LoggerService.LogError(ex.StackTrace);
            }
            return generatedAd;
        }
	}
}
