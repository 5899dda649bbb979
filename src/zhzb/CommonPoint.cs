namespace zhzb
{
    /// <summary>
    /// 国土坐标控制点，XmlFileRepository 按 dh, kzfw, zbx, zwx, x, y, z 的顺序读写
    /// </summary>
    public class CommonPoint
    {
        public string dh;
        public string kzfw;
        public string zbx;
        public double zwx;
        public double x;
        public double y;
        public double z;
    }
}
