using System;

namespace sf
{
    /// <summary>
    /// Holds two paired series of ten values; every method reads both arrays fresh, so results
    /// follow any change made to the elements.
    /// </summary>
    public class matrix
    {
        public double[] data1 = new double[10];
        public double[] data2 = new double[10];

        public double sumofsquares()
        {
            double sumsq = 0;
            // Loops run to data1.Length, so data2 must be at least as long or multiply() throws.
            for (int i = 0; i < data1.Length; i++)
            {
                sumsq = sumsq + (Math.Pow(data1[i], 2));
            }

            return sumsq;

        }
        /// <summary>
        /// Calculate the sum of energies.
        /// </summary>
        /// <returns></returns>
        public double sum1()
        {
            double sum1 = 0;       
            for(int i=0;i<data1.Length;i++)
            {
                sum1=data1[i]+sum1;
            }


            return sum1;
        }
        /// <summary>
        /// Calculate the sum of energies.
        /// </summary>
        /// <returns></returns>
        public double sum2()
        {
            double sum2 = 0;
            for (int i = 0; i < data2.Length; i++)
            {
                sum2 = data2[i] + sum2;
            }
         
            return sum2;
        }
        /// <summary>
        /// Square of the sum of energies 
        /// </summary>
        /// <returns></returns>
        public double sumsquares()
        {
            // This is the square of the sum, which is not the same as sumofsquares().
            double product = Math.Pow(sum1(), 2);
            return product;
        }
        /// <summary>
        /// Calculates the multiplcation  of energies
        /// </summary>
        /// <returns></returns>
        public double multiply()
        {
            double product = 0;
            for(int i=0;i<data1.Length;i++)
            {
                product = data1[i] * data2[i] + product;
            }
            return product;
        }
        ///<visoptype type = "f">
        /// <name>"Slope"</name>
        ///<description>"Slope the matrix."</description>
        /// <parent>matrix</parent>
        /// <returns>Real</returns>  
        /// </visoptype>
        /// <summary>
        /// Calculate the slope of the curve given the given the matrix.
        /// </summary>  
        /// <returns>Slope</returns>
        public double slope()
        {
        // The 10 is the point count, so it only matches while the arrays hold ten values. For
        // data1 = 1..10 and data2 = 2*data1, this is (770 - 605) / (385 - 302.5) = 2. If all data1
        // values are equal, the divisor is zero and the double result is infinite or NaN, with no
        // exception.
        return ((multiply() - ((sum1() * sum2()) / 10)) / (sumofsquares() - (sumsquares() / 10)));
        }
        ///<visoptype type = "f">
        /// <name>"Intercept"</name>
        ///<description>"Intercept of the matrix."</description>
        /// <parent>matrix</parent>
        /// <returns>Real</returns>  
        /// </visoptype>
        /// <summary>
        /// Calculate the intercept of the curve given the given the matrix.
        /// </summary>  
        /// <returns>Intercept</returns>
        public double intercept()
        {
            // This divides by sum1(), so a data1 that sums to zero gives an infinite or NaN
            // result.
            return ((multiply() - slope() * sumofsquares()) / sum1());
        }

        public double zcp()
        {
            // A zero slope gives an infinite or NaN crossing point.
            return -(intercept() / slope());
        }
    }
}
