/*
 * Holds one test name; the student info steps match it against test type texts.
 */
namespace SellaFen.Models
{
    public class TakenTest
    {
        public string TestName { get; set; }
    }
}
