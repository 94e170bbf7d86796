using sf;
using Xunit;

namespace LANDANEX.SF.Tests
{
    public class MatrixTests
    {
        [Fact]
        public void RegressionFiguresOfALine()
        {
            // y = 2x - 3 over x = 1..10
            var m = new matrix();
            for (int i = 0; i < 10; i++)
            {
                m.data1[i] = i + 1;
                m.data2[i] = 2 * (i + 1) - 3;
            }
            Assert.Equal(55, m.sum1(), 9);
            Assert.Equal(80, m.sum2(), 9);
            Assert.Equal(385, m.sumofsquares(), 9);
            Assert.Equal(3025, m.sumsquares(), 9);
            Assert.Equal(605, m.multiply(), 9);
            Assert.Equal(2, m.slope(), 9);
            // intercept() is (sum xy - slope * sum x^2) / sum x, as the code writes it
            Assert.Equal((605 - 2 * 385) / 55.0, m.intercept(), 9);
            Assert.Equal(-(m.intercept() / 2), m.zcp(), 9);
        }
    }
}
