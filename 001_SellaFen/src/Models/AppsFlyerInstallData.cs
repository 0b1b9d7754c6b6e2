/*
 * Plain holder for install attribution fields: media source, click id, campaign, message and
 * status.
 */
namespace SellaFen.Models
{
    public class AppsFlyerInstallData
    {
        public string MediaSource { get; set; }

        public string ClickId { get; set; }

        public string Campaign { get; set; }

        public string Message { get; set; }

        public string Status { get; set; }
    }
}
