namespace SellaFen
{
    /// <summary>
    /// The registration steps GetNextStep answers, each the step number of its screen (see Constants).
    /// </summary>
    public enum ENextStep
    {
        StudentType = 1100,
        Gender = 1150,
        DetailLevel = 1200,
        CurrentAddress = 1300,
        AttendHighSchool = 1400,
        GPA = 1500,
        GPAAdvance = 1550,
        GPAType = 1600,
        ACT = 1700,
        Done = 2099,
        FamilySize = 2100,
        EFC = 2110,
        ParentEducation = 2200,
        ParentMarital = 2300,
        ParentWorkingState = 2400,
        Citizenship = 2450,
        ParentCombinedIncome = 2500,
        StudentCombinedIncome = 2600,
        TuitionEFC = 2700
    }
}
