/*
 * Two nullable yes/no answers plus a registration step number.
 */
namespace SellaFen.Models
{
    public class StudentInfomationQuestionModel
    {
        public bool? OptInLeadGen { get; set; }

        public bool? StudentIsDependent { get; set; }

        public int LastRegistrationStep { get; set; }
    }
}
