/*
 * A view model parameter that carries a college's id, name, image URL and in-state flag.
 */
namespace SellaFen
{
    public class CollegeDetailViewModelParam : ViewModelParam
    {
        public int     CollegeId { get; set; }
        public string  CollegeName { get; set; }
        public string  ImageUrl { get; set; }
        public bool    IsInState { get; set; }
    }
}
