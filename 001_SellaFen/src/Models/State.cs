/*
 * A state choice: Text is what is shown and Value what is stored.
 */
namespace SellaFen.Models
{
    public class State
    {
        public string Text { get; set; }

        public string Value { get; set; }
    }
}
