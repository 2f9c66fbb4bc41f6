using galtaVia.Contracts;
using pelnodexModCommon;
using Xunit;

namespace galtaVia.Tests
{
    public class GateTests
    {
        [Fact]
        public void Use_IsOnOnlyForTheThreeScreens_WithoutHanbang_AndWhenNotSwitchedOff()
        {
            foreach (var screen in new[] { "수납등록", "진료실", "처방등록" })
            {
                Assert.True(new DiseaseRecommander(() => screen, () => false).Use);
            }
            Assert.False(new DiseaseRecommander(() => "접수", () => false).Use);
            Assert.False(new DiseaseRecommander(() => "처방등록", () => true).Use);

            modCommon.BaseListR.Ai.사용안함 = true;
            try
            {
                Assert.False(new DiseaseRecommander(() => "처방등록", () => false).Use);
            }
            finally
            {
                modCommon.BaseListR.Ai.사용안함 = false;
            }
        }
    }
}
