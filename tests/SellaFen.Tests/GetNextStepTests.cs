/*
 * Checks how GlobalMethod.GetNextStep maps Tools.LastRegistrationStep, together with
 * Tools.financialDetailLevel, to the next step. Both are static, so each test sets them before
 * calling.
 */
using SellaFen.Data;
using Xunit;

namespace SellaFen.Tests
{
    public class GetNextStepTests
    {
        [Fact]
        public void GetNextStep_walks_the_student_then_the_family_questions_in_order()
        {
            // The level is cleared so that no value left by another test decides the step.
            Tools.financialDetailLevel = null;
            var order = new[,]
            {
                { 1000, 1100 }, { 1100, 1150 }, { 1150, 1300 }, { 1300, 1400 }, { 1400, 1500 },
                { 1500, 1550 }, { 1550, 1600 }, { 1700, 2099 }, { 2400, 2450 }, { 2450, 2500 }, { 2700, 50000 },
                // Old short step numbers and completed-section numbers (+10000) map onto the same order.
                { 1003, 1400 }, { 2004, 2450 }, { 12600, 2700 }
            };
            // Each row is a stored step and the step expected after it. For example, 12600 leads
            // to 2700.
            for (int i = 0; i < order.GetLength(0); i++)
            {
                Tools.LastRegistrationStep = order[i, 0];
                Assert.Equal(order[i, 1], GlobalMethod.GetNextStep());
            }
        }

        [Theory]
        [InlineData(null, 2099)]
        [InlineData((int)FinancialDetailLevel.KnownEFC, 2110)]
        [InlineData((int)FinancialDetailLevel.Limited, 2100)]
        public void GetNextStep_after_the_detail_level_question_follows_the_chosen_level(int? level, int expected)
        {
            Tools.LastRegistrationStep = 2099;
            Tools.financialDetailLevel = level;

            Assert.Equal(expected, GlobalMethod.GetNextStep());
            // Cleared again so that later tests start with no level.
            Tools.financialDetailLevel = null;
        }
    }
}
