/*
 * A student income choice: Text is what is shown and Value what is stored.
 */
namespace SellaFen.Models
{
    public class StudentIncome
    {
        public string Text { get; set; }

        public string Value { get; set; }
    }
}
