namespace SellaFen
{
    /// <summary>
    /// The "account required" prompt of a screen: the message to show and the screen it belongs to.
    /// </summary>
    public class RequireAccountViewModel
    {
        public string Message { get; set; }

        public string ParentViewModel { get; set; }
    }
}
