using System;

namespace TIAR1
{
    /// <summary>
    /// The rules behind the main window's results. Pathogen p: 0 Listeria, 1 E. coli, 2 S. aureus.
    /// A level is the index of a confidence ComboBox; -1 (nothing selected) counts as the strictest.
    /// </summary>
    public static class Assessment
    {
        // Square-root growth slope, (log10/h)^0.5 per °C.
        private static readonly double[] b = { 0.018, 0.020, 0.021 };
        private static readonly double[] tMin = { -1.5, 4.5, 7 };
        private static readonly double[] tMax = { 45, 47, 48 };
        // Death at or above Tmax: D-value at 60 °C in minutes, and z in °C.
        private static readonly double[] d60 = { 2.0, 0.5, 1.0 };
        private static readonly double[] z = { 6.5, 5.5, 6.0 };
        // Lowest pH and water activity that allow growth.
        private static readonly double[] minPh = { 4.4, 4.4, 4.0 };
        private static readonly double[] minAw = { 0.92, 0.95, 0.83 };
        // Undissociated lactic acid, mM, that stops growth.
        private static readonly double[] maxLactic = { 3.79, 10.8, 8.0 };
        // Die-off in maturation at 10 °C, log10/day.
        private static readonly double[] dieOff10 = { 0.01, 0.02, 0.03 };

        public static double Level(int index)
        {
            switch (index)
            {
                case 0:
                    return 0;
                case 1:
                    return 0.674;
                case 2:
                    return 1.282;
                case 3:
                    return 2.326;
                default:
                    // Like the summary, an unset level (-1) is the strictest.
                    return 3.090;
            }
        }

        /// <summary>Change in log10 per hour at temperature t; negative at or above Tmax.</summary>
        public static double Rate(int p, double t)
        {
            if (t >= tMax[p])
                return -60 / (d60[p] * Math.Pow(10, (60 - t) / z[p]));
            if (t <= tMin[p])
                return 0;
            return Math.Pow(b[p] * (t - tMin[p]), 2);
        }

        /// <summary>True when the cheese stops the growth of all three pathogens.</summary>
        public static bool GrowthPrevented(double pH, double aw, double lacticMM, int level)
        {
            pH += 0.1 * Level(level);
            aw += 0.005 * Level(level);
            double undissociated = lacticMM / (1 + Math.Pow(10, pH - 3.86));

            for (int p = 0; p < 3; p++)
            {
                if (pH > minPh[p] && aw > minAw[p] && undissociated < maxLactic[p])
                    return false;
            }
            return true;
        }

        /// <summary>Log10 reduction of pathogen p over the maturation.</summary>
        public static double Inactivation(int p, double t, double days, int level)
        {
            return dieOff10[p] * Math.Pow(10, (t - 10) / 15 - 0.2 * Level(level)) * days;
        }

        /// <summary>
        /// milkType is the milk type index: 0 Cow, 1 Buffalo, 2 Sheep, 3 Goat, 4 Other, -1 none.
        /// </summary>
        public static bool MilkQuality(int milkType, double bmcc, double tpc, double eColi, double sAureus)
        {
            double bmccLimit;
            switch (milkType)
            {
                case 0:
                case 1:
                    bmccLimit = 400000;
                    break;
                case 2:
                    bmccLimit = 750000;
                    break;
                default:
                    bmccLimit = 1500000;
                    break;
            }
            double tpcLimit = milkType == 0 || milkType == 1 ? 100000 : 500000;

            return bmcc <= bmccLimit && tpc <= tpcLimit && eColi <= 100 && sAureus <= 2000;
        }
    }
}
