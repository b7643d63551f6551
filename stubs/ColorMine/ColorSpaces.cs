/*
 * Stand-in for the ColorMine colour-space library (not served by any registry), with only what the
 * editor calls: an RGB colour that can be compared with another through a comparison, and the
 * CIE 1976 comparison, the Euclidean distance (Delta E) between two colours in L*a*b*.
 */
using System;
using ColorMine.ColorSpaces.Comparisons;

namespace ColorMine.ColorSpaces
{
    public interface IColorSpace
    {
        Lab ToLab();
    }

    public class Rgb : IColorSpace
    {
        public double R { get; set; }
        public double G { get; set; }
        public double B { get; set; }

        public double Compare(IColorSpace compareToValue, IColorSpaceComparison comparer)
        {
            return comparer.Compare(this, compareToValue);
        }

        /// <summary>
        /// sRGB (0-255) to linear RGB, to XYZ (D65), to L*a*b*.
        /// </summary>
        public Lab ToLab()
        {
            var r = Linear(R);
            var g = Linear(G);
            var b = Linear(B);

            var x = (r * 0.4124 + g * 0.3576 + b * 0.1805) / 0.95047;
            var y = (r * 0.2126 + g * 0.7152 + b * 0.0722) / 1.00000;
            var z = (r * 0.0193 + g * 0.1192 + b * 0.9505) / 1.08883;

            var fx = Pivot(x);
            var fy = Pivot(y);
            var fz = Pivot(z);

            return new Lab { L = 116 * fy - 16, A = 500 * (fx - fy), B = 200 * (fy - fz) };
        }

        private static double Linear(double channel)
        {
            var c = channel / 255.0;
            return c <= 0.04045 ? c / 12.92 : Math.Pow((c + 0.055) / 1.055, 2.4);
        }

        private static double Pivot(double n)
        {
            return n > 0.008856 ? Math.Pow(n, 1.0 / 3.0) : (7.787 * n) + (16.0 / 116.0);
        }
    }

    public class Lab : IColorSpace
    {
        public double L { get; set; }
        public double A { get; set; }
        public double B { get; set; }

        public Lab ToLab()
        {
            return this;
        }
    }
}

namespace ColorMine.ColorSpaces.Comparisons
{
    public interface IColorSpaceComparison
    {
        double Compare(IColorSpace a, IColorSpace b);
    }

    public class Cie1976Comparison : IColorSpaceComparison
    {
        public double Compare(IColorSpace a, IColorSpace b)
        {
            var labA = a.ToLab();
            var labB = b.ToLab();
            var dl = labA.L - labB.L;
            var da = labA.A - labB.A;
            var db = labA.B - labB.B;
            return Math.Sqrt(dl * dl + da * da + db * db);
        }
    }
}
