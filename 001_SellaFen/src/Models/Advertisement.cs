/*
 * Holds one advertisement from the ad service: image, text, link, type, the groups it belongs to,
 * and a ShowPercentage weight used when choosing among ads of one group.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SellaFen.Models
{
    public class Advertisement
    {
        public Advertisement()
        {

        }
        public string Id { get; set; }

        public string ImageUrl { get; set; }

        public string Text { get; set; }

        public string LinkText { get; set; }

        public string LinkUrl { get; set; }

        public string AdType { get; set; }

        public AdvertisementGroup Group { get; set; }

        /// <summary>
        /// Returns Group.Values itself when present, so edits to the result change the group.
        /// Otherwise it returns a new empty list, never null.
        /// </summary>
        public List<string> Groups
        {
            get
            {
                var localgroup = new List<string>();

                if (Group != null && Group.Values != null)
                    localgroup = Group.Values; return localgroup;
            }
        }

        public double ShowPercentage { get; set; }
    }

    public class AdvertisementGroup
    {
        [JsonProperty("values")]
        public List<string> Values { get; set; }

    }
}
