/*
 * Envelope: an id plus an observable list of student income entries.
 */
using System.Collections.ObjectModel;

namespace SellaFen.Models
{
    public class RootObjectStudentIncome
    {
        public int id { get; set; }

        public ObservableCollection<StudentIncome> values { get; set; }
    }
}
