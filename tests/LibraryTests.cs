/*
 * Tests CoordConverter.tfh's map sheet numbers, XmlFileRepository's grid-coordinate and user
 * files, and Form1's export of parcels to a coordinate file. Each file test works on its own fresh
 * path from TempFile. The export test deletes the plug-in's settings file first, so the header it
 * writes comes from Form1's defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Xunit;
using zhzb;

namespace zhCoord.Tests
{
    /// <summary>
    /// The map sheet numbers, the repository's files and the export of the coordinate file.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// Returns an unused temp path that does not exist yet, so a test can also cover reading a
        /// missing file.
        /// </summary>
        static string TempFile()
        {
            string file = Path.GetTempFileName();
            // GetTempFileName creates an empty file to reserve the name; deleting it leaves only
            // the path.
            File.Delete(file);
            return file;
        }

        [Fact]
        public void Tfh_GivesTheMapSheetOfAPoint()
        {
            CoordConverter converter = new CoordConverter();
            Assert.Equal("I49G036057", converter.tfh("3821472.864", "548663.836", "国家80坐标系", 111));
            // The zone number in front of the easting is dropped.
            Assert.Equal("I49G002036", converter.tfh("3978065.860", "37428707.048", "国家80坐标系", 111));
            // 33 m north of a sheet edge on the 80 ellipsoid, just south of it on Krassovsky's.
            Assert.Equal("I49G035057", converter.tfh("3823900.261", "546815.151", "国家80坐标系", 111));
            Assert.Equal("I49G036057", converter.tfh("3823900.261", "546815.151", "北京54坐标系", 111));
        }

        [Fact]
        public void GridCoordinates_ReadBackAsWritten()
        {
            string file = TempFile();
            XmlFileRepository repository = new XmlFileRepository();
            // A missing file reads as an empty list, not an error.
            Assert.Empty(repository.ReadGridCoordinates(file));

            List<CommonPoint> points = new List<CommonPoint>
            {
                new CommonPoint { dh = "37", kzfw = "城区", zbx = "国家80坐标系", zwx = 111, x = 3821472.864, y = 548663.836, z = 12.5 },
                new CommonPoint { dh = "38", kzfw = "郊区", zbx = "北京54坐标系", zwx = 114, x = 3978065.86, y = 428707.048, z = 0 },
            };
            repository.WriteGridCoordinates(file, points);
            List<CommonPoint> read = repository.ReadGridCoordinates(file);
            // Points are compared as joined field text, so the check needs no Equals on
            // CommonPoint and also covers the order of the list.
            Func<CommonPoint, string> text = p => string.Join(",", p.dh, p.kzfw, p.zbx, p.zwx, p.x, p.y, p.z);
            Assert.Equal(points.Select(text), read.Select(text));
        }

        [Fact]
        public void Users_AreAddedAndEveryOneWithTheCodeDeleted()
        {
            string file = TempFile();
            // The writes start from a file holding only an empty Users root.
            File.WriteAllText(file, "<Users />");
            XmlFileRepository repository = new XmlFileRepository();
            // The code contains an ampersand, so it must survive XML escaping on write and still
            // match on delete.
            repository.WriteXML(file, "A&B", "张三", "1");
            repository.WriteXML(file, "C", "李四", "2");
            repository.WriteXML(file, "A&B", "王五", "3");

            // Both users with code "A&B" (the first and the third written) must go, not just the
            // first match, which leaves only 李四.
            repository.DeleteNode(file, "A&B");
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            Assert.Equal(new[] { "李四" }, doc.SelectNodes("//UserName").Cast<XmlNode>().Select(n => n.InnerText));
        }

        [Fact]
        public void Export_WritesTheLandPlatformFile()
        {
            // Without the settings file, the header must carry the defaults: 国土资源局, 米, zone 37,
            // precision 0.01.
            File.Delete(CommandTests.Settings);
            dkinfo one = new dkinfo { SerialNumber = "1", ParcelName = "地块1", BoundaryPointCount = "3", Area = "1.0000", Transform = "I49G036057", LandUse = "耕地" };
            one.Vertices.Add(new ParcelVertex { Code = "K1", Zone = "1", XCoord = "3821400.000", YCoord = "548600.000" });
            one.Vertices.Add(new ParcelVertex { Code = "J2", Zone = "1", XCoord = "3821400.000", YCoord = "548700.000" });
            one.Vertices.Add(new ParcelVertex { Code = "J3", Zone = "2", XCoord = "3821430.000", YCoord = "548630.000" });
            dkinfo two = new dkinfo { SerialNumber = "2", ParcelName = "地块2", BoundaryPointCount = "1", Area = "0.4000", Transform = "I49G036057" };
            two.Vertices.Add(new ParcelVertex { Code = "K4", Zone = "1", XCoord = "3821400.000", YCoord = "549000.000" });
            string file = TempFile();

            Form1 form = new Form1();
            form.Parcels = new List<dkinfo> { one, two };
            form.Show();
            form.ExportCoordinates(file);
            form.Close();

            // Each parcel gives one line "count,area,serial,name,面,sheet,land use,,@" and then one
            // "code,zone,x,y" line per vertex. The count is copied as stored, so parcel two shows
            // 1. The file is read with Encoding.Default.
            Assert.Equal(new[]
            {
                "[属性描述]", "格式版本号=1.01版本", "数据产生单位=国土资源局", "数据产生日期=" + DateTime.Now.ToString("yyyy-MM-dd"),
                "坐标系=80国家大地坐标系", "几度分带=3", "投影类型=高斯克吕格", "计量单位=米", "带号=37", "精度=0.01", "转换参数=,,,,,,",
                "[地块坐标]",
                "3,1.0000,1,地块1,面,I49G036057,耕地,,@",
                "K1,1,3821400.000,548600.000", "J2,1,3821400.000,548700.000", "J3,2,3821430.000,548630.000",
                "1,0.4000,2,地块2,面,I49G036057,,,@",
                "K4,1,3821400.000,549000.000",
            }, File.ReadAllLines(file, Encoding.Default));
        }
    }
}
