/*
 * Turns a Gauss-Krüger plane coordinate back into latitude and longitude, then finds the 1:10000
 * map sheet containing that point. tfh picks the ellipsoid from the coordinate system name and
 * recovers the footpoint latitude by iterating against MeridianArc. It then applies the inverse
 * series for latitude and longitude difference and counts the sheet from minutes of arc.
 */
using System;

namespace zhzb
{
    /// <summary>
    /// 高斯-克吕格平面坐标换算
    /// </summary>
    public class CoordConverter
    {
        /// <summary>
        /// 计算1:1万图幅号 (GB/T 13989)，例如 "I49G036057"
        /// </summary>
        /// <param name="x">北坐标 (米)</param>
        /// <param name="y">东坐标，含500公里东移；写在前面的带号被去掉</param>
        /// <param name="zbx">坐标系名称，决定椭球：含54为克拉索夫斯基，含2000为CGCS2000，其余为西安80</param>
        /// <param name="dh">中央子午线经度 (度)</param>
        public string tfh(string x, string y, string zbx, int dh)
        {
            // Names with neither 54 nor 2000 keep these values; because 54 is tested first, a name
            // containing both gets the 54 ellipsoid.
            double a = 6378140, f = 1 / 298.257;
            if (zbx.Contains("54"))
            {
                a = 6378245; f = 1 / 298.3;
            }
            else if (zbx.Contains("2000"))
            {
                a = 6378137; f = 1 / 298.257222101;
            }
            double e2 = f * (2 - f);
            double north = Convert.ToDouble(x);
            // For example, y = 38500123.4 gives 500123.4 after the modulo and east = 123.4, so the
            // zone prefix and the 500 km shift are removed.
            double east = Convert.ToDouble(y) % 1000000 - 500000;

            // 底点纬度：由子午线弧长反求 (比例因子为1)
            double bf = north / a;
            for (int i = 0; i < 10; i++)
            {
                double w = 1 - e2 * Math.Sin(bf) * Math.Sin(bf);
                // Each of the ten steps divides the arc error by the meridian radius
                // a(1-e2)/w^1.5, starting from north/a.
                bf += (north - MeridianArc(bf, a, e2)) * Math.Pow(w, 1.5) / (a * (1 - e2));
            }
            double t = Math.Tan(bf), t2 = t * t;
            double eta2 = e2 / (1 - e2) * Math.Cos(bf) * Math.Cos(bf);
            double sin2 = Math.Sin(bf) * Math.Sin(bf);
            double n = a / Math.Sqrt(1 - e2 * sin2);
            double m = a * (1 - e2) / Math.Pow(1 - e2 * sin2, 1.5);
            double u = east / n;
            double b = bf - t * n / m * (u * u / 2
                - (5 + 3 * t2 + eta2 - 9 * eta2 * t2) * Math.Pow(u, 4) / 24
                + (61 + 90 * t2 + 45 * t2 * t2) * Math.Pow(u, 6) / 720);
            double l = (u - (1 + 2 * t2 + eta2) * Math.Pow(u, 3) / 6
                + (5 + 28 * t2 + 24 * t2 * t2 + 6 * eta2 + 8 * eta2 * t2) * Math.Pow(u, 5) / 120) / Math.Cos(bf);

            // 以分为单位划分图幅：百万分之一图幅 4°×6°，万分之一图幅 2'30"×3'45"
            double bMinutes = b * 180 / Math.PI * 60;
            // dh degrees times 60 is the central meridian in minutes; l is added after converting
            // it from radians.
            double lMinutes = dh * 60 + l * 180 / Math.PI * 60;
            int row = (int)Math.Floor(bMinutes / 240);
            int col = (int)Math.Floor(lMinutes / 360);
            int sheetRow = 96 - (int)Math.Floor((bMinutes - row * 240) / 2.5);
            int sheetCol = (int)Math.Floor((lMinutes - col * 360) / 3.75) + 1;
            // For example, latitude 30.5° (1830') and longitude 114.2° (6852') give row 7 (H),
            // column 19+31=50, sheet row 96-60=36 and sheet column 3+1=4, so the result is
            // "H50G036004".
            return (char)('A' + row) + (col + 31).ToString("00") + "G" + sheetRow.ToString("000") + sheetCol.ToString("000");
        }

        /// <summary>
        /// 赤道至纬度 b 的子午线弧长
        /// </summary>
        static double MeridianArc(double b, double a, double e2)
        {
            // A series in powers of e2 up to e^8, with c0 to c8 as the coefficients of the sine
            // multiple terms; the result is in the same unit as a.
            double e4 = e2 * e2, e6 = e4 * e2, e8 = e6 * e2;
            double c0 = 1 + 3 * e2 / 4 + 45 * e4 / 64 + 175 * e6 / 256 + 11025 * e8 / 16384;
            double c2 = 3 * e2 / 4 + 15 * e4 / 16 + 525 * e6 / 512 + 2205 * e8 / 2048;
            double c4 = 15 * e4 / 64 + 105 * e6 / 256 + 2205 * e8 / 4096;
            double c6 = 35 * e6 / 512 + 315 * e8 / 2048;
            double c8 = 315 * e8 / 16384;
            return a * (1 - e2) * (c0 * b - c2 / 2 * Math.Sin(2 * b) + c4 / 4 * Math.Sin(4 * b)
                - c6 / 6 * Math.Sin(6 * b) + c8 / 8 * Math.Sin(8 * b));
        }
    }
}
