using Xunit;

namespace TIAR1.Tests
{
    public class AssessmentTests
    {
        // A wrong value or index here shifts every verdict that takes a confidence level.
        [Theory]
        [InlineData(0, 0)]
        [InlineData(1, 0.674)]
        [InlineData(2, 1.282)]
        [InlineData(3, 2.326)]
        [InlineData(4, 3.090)]
        public void LevelFollowsTheConfidenceItemOrder(int index, double expected)
        {
            Assert.Equal(expected, Assessment.Level(index));
        }

        [Fact]
        public void RateGrowsBetweenTminAndTmaxFasterWhenHotter()
        {
            Assert.Equal(0.3636, Assessment.Rate(0, 32), 4);
            Assert.True(Assessment.Rate(0, 20) < Assessment.Rate(0, 32));
        }

        [Fact]
        public void RateIsZeroAtOrBelowTmin()
        {
            Assert.Equal(0, Assessment.Rate(1, 0));
        }

        [Fact]
        public void RateIsDeathAtOrAboveTmax()
        {
            Assert.Equal(-9.73, Assessment.Rate(1, 54), 2);
            Assert.True(Assessment.Rate(0, 45) < 0);
        }

        [Theory]
        [InlineData(3.9, 0.99, 0, true)]      // by pH
        [InlineData(6.0, 0.82, 0, true)]      // by water activity
        [InlineData(5.2, 0.99, 400, true)]    // by undissociated lactic acid
        [InlineData(6.4, 0.92, 0, false)]     // Listeria and E. coli stopped, S. aureus not
        public void GrowthPreventedOnlyWhenAllThreeAreStopped(double pH, double aw, double lacticMM, bool expected)
        {
            Assert.Equal(expected, Assessment.GrowthPrevented(pH, aw, lacticMM, 0));
        }

        // Both cases are prevented at level 0 (above): a strict level tips them through aw and pH.
        [Fact]
        public void GrowthPreventedLevelTipsACaseAndUnsetIsStrictest()
        {
            Assert.False(Assessment.GrowthPrevented(6.0, 0.82, 0, 4));
            Assert.False(Assessment.GrowthPrevented(3.9, 0.99, 0, -1));
        }

        [Fact]
        public void InactivationIsLessWhenSlowerOrCooler()
        {
            Assert.Equal(9.0, Assessment.Inactivation(2, 25, 30, 0), 6);
            Assert.True(Assessment.Inactivation(2, 25, 30, 2) < Assessment.Inactivation(2, 25, 30, 1));
            Assert.True(Assessment.Inactivation(2, 10, 30, 0) < Assessment.Inactivation(2, 25, 30, 0));
        }

        [Theory]
        [InlineData(0, 500000, 50000, false)]    // Cow: BMCC over 400,000
        [InlineData(1, 400000, 100000, true)]    // Buffalo: at both limits
        [InlineData(2, 750000, 500000, true)]    // Sheep: BMCC 750,000, TPC 500,000
        [InlineData(2, 1000000, 50000, false)]
        [InlineData(3, 1000000, 400000, true)]   // Goat
        [InlineData(1, 100000, 100001, false)]   // Buffalo: TPC over 100,000
        [InlineData(-1, 1500001, 50000, false)]  // none selected: as Goat and Other
        public void MilkQualityLimitsDependOnMilkType(int milkType, double bmcc, double tpc, bool expected)
        {
            Assert.Equal(expected, Assessment.MilkQuality(milkType, bmcc, tpc, 10, 100));
        }

        [Fact]
        public void MilkQualityFailsOnEColiOrSAureus()
        {
            Assert.True(Assessment.MilkQuality(0, 100000, 50000, 100, 2000));
            Assert.False(Assessment.MilkQuality(0, 100000, 50000, 101, 2000));
            Assert.False(Assessment.MilkQuality(0, 100000, 50000, 100, 2001));
        }
    }
}
