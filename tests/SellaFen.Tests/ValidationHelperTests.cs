using SellaFen.Helpers;
using Xunit;

namespace SellaFen.Tests
{
    public class ValidationHelperTests
    {
        [Fact]
        public void IsValidEmail_takes_a_name_at_a_dotted_domain_only()
        {
            Assert.True(ValidationHelper.IsValidEmail("student@example.com"));
            Assert.True(ValidationHelper.IsValidEmail("first.last+tag@mail.example.org"));

            Assert.False(ValidationHelper.IsValidEmail("student"));
            Assert.False(ValidationHelper.IsValidEmail("student@example"));
            Assert.False(ValidationHelper.IsValidEmail("stu dent@example.com"));
            Assert.False(ValidationHelper.IsValidEmail(""));
            Assert.False(ValidationHelper.IsValidEmail(null));
        }

        [Fact]
        public void IsUSorCanadianZipCode_takes_us_zip_codes_and_canadian_postal_codes_only()
        {
            Assert.True(ValidationHelper.IsUSorCanadianZipCode("90210"));
            Assert.True(ValidationHelper.IsUSorCanadianZipCode("90210-1234"));
            Assert.True(ValidationHelper.IsUSorCanadianZipCode("K1A 0B1"));
            Assert.True(ValidationHelper.IsUSorCanadianZipCode("m5v3l9"));

            Assert.False(ValidationHelper.IsUSorCanadianZipCode("9021"));
            Assert.False(ValidationHelper.IsUSorCanadianZipCode("902101"));
            Assert.False(ValidationHelper.IsUSorCanadianZipCode("90210-12"));
            Assert.False(ValidationHelper.IsUSorCanadianZipCode("D1A 0B1"));
            Assert.False(ValidationHelper.IsUSorCanadianZipCode("K1A 0B"));
            Assert.False(ValidationHelper.IsUSorCanadianZipCode(null));
        }
    }
}
