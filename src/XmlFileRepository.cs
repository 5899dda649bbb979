/*
 * Reads and writes three kinds of local file: an XML user list, a comma-separated list of
 * CommonPoint records, and an XML settings file. User records are appended to or removed from the
 * root element of an existing file. The point file is rewritten in full and parsed back field by
 * field in the same order. The settings file holds a cs element with id 0738 whose eight children
 * are read and written in one fixed order (sjscdw, jldw, zbx, tylx, jdfd, dh, jd, zhcs), and both
 * the reader and the updater create the file when it is missing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using zhzb;
using System.IO;


namespace zhCoord
{
    class XmlFileRepository
    {
        /// <summary>
        /// 添加用户
        /// </summary>
        public void WriteXML(string FileName, string UserCode, string UserName, string UserPassword)
        {
            XmlDocument doc = new XmlDocument();
            // With XmlResolver set to null, Load resolves no external DTDs or entities.
            doc.XmlResolver = null;
            // The file must already exist and have a root element, because the new User node is
            // appended to DocumentElement.
            doc.Load(FileName);
            XmlElement xelCode = doc.CreateElement("UserCode");
            XmlText xeltextCode = doc.CreateTextNode(UserCode);
            XmlElement xelName = doc.CreateElement("UserName");
            XmlText xeltextName = doc.CreateTextNode(UserName);
            XmlElement xelPwd = doc.CreateElement("UserPwd");
            XmlText xeltextPwd = doc.CreateTextNode(UserPassword);
            // Builds a User element holding UserCode, UserName and UserPwd. Each text node goes
            // into LastChild, which at that moment is the element just appended.
            XmlNode xelFather = doc.CreateNode(XmlNodeType.Element, "User", "");
            xelFather.AppendChild(xelCode);
            xelFather.LastChild.AppendChild(xeltextCode);
            xelFather.AppendChild(xelName);
            xelFather.LastChild.AppendChild(xeltextName);
            xelFather.AppendChild(xelPwd);
            xelFather.LastChild.AppendChild(xeltextPwd);
            XmlElement root = doc.DocumentElement;
            root.AppendChild(xelFather);
            doc.Save(FileName);
        }
        /// <summary>
        /// 删除用户
        /// </summary>
        public void DeleteNode(string FileName,string UserCode)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(FileName);
            // //UserCode finds elements at any depth. The node removed is the parent of each
            // matching UserCode, taken out of that parent's own parent.
            XmlNodeList nodelist = doc.SelectNodes("//UserCode");
            if (nodelist != null)
            {
                foreach (XmlNode node in nodelist)
                {
                    // The text is compared, so a code containing characters such as & matches as
                    // it was written.
                    if (node.InnerText == UserCode)
                        node.ParentNode.ParentNode.RemoveChild(node.ParentNode);
                }
            }
            // The file is saved even when nothing matched.
            doc.Save(FileName);
        }
        /// <summary>
        /// 保存国土坐标
        /// </summary>
        public void WriteGridCoordinates(string FileName, List<zhzb.CommonPoint> ggd)
        {
            // FileMode.Create truncates an existing file, so the given list replaces the earlier
            // contents.
            FileStream ofs = new FileStream(FileName, FileMode.Create, FileAccess.Write);
            // Encoding.Default is the system's ANSI code page, which is the same encoding
            // ReadGridCoordinates reads with.
            StreamWriter csw = new StreamWriter(ofs, System.Text.Encoding.Default);
            for (int i = 0; i < ggd.Count; i++)
            {
                // Writes one line per point in the order dh, kzfw, zbx, zwx, x, y, z, which is the
                // column order ReadGridCoordinates expects. Values must not contain commas, or the
                // columns shift when read back.
                csw.WriteLine(ggd[i].dh + "," + ggd[i].kzfw + "," + ggd[i].zbx + "," + ggd[i].zwx + "," + ggd[i].x.ToString() + "," + ggd[i].y.ToString() + "," + ggd[i].z.ToString());
            }
            csw.Close();
            ofs.Close();
        }
        /// <summary>
        /// 读取国土坐标
        /// </summary>
        public List<zhzb.CommonPoint> ReadGridCoordinates(string FileName)
        {
            List<zhzb.CommonPoint> ggdzb = new List<zhzb.CommonPoint>();
            // A missing file gives an empty list rather than an error.
            if (File.Exists(FileName))
            {
                FileStream ofs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
                StreamReader csr = new StreamReader(ofs, System.Text.Encoding.Default);
                // Peek returns -1 only at the end of the stream, so every line is read, including
                // a last one without a newline.
                while (csr.Peek() > -1)
                {
                    string line = csr.ReadLine();
                    string[] ggddb = line.Split(',');
                    CommonPoint ggd = new CommonPoint();
                    ggd.dh = ggddb[0];
                    ggd.kzfw = ggddb[1];
                    ggd.zbx = ggddb[2];
                    ggd.zwx = Convert.ToDouble(ggddb[3]);
                    ggd.x = Convert.ToDouble(ggddb[4]);
                    ggd.y = Convert.ToDouble(ggddb[5]);
                    ggd.z = Convert.ToDouble(ggddb[6]);
                    ggdzb.Add(ggd);
                }
                csr.Close();
                ofs.Close();
            }
            return ggdzb;
        }
        /// <summary>
        /// 读取坐标转换参数
        /// </summary>
        public  List<string> ReadCoordinateSettings(string FileName)
        {
            List<string> paralist = new List<string>();    
            if (File.Exists(FileName))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(FileName);
                XmlNodeList nodelist = doc.SelectNodes("//cs");
                if (nodelist != null)
                {
                    foreach (XmlNode node in nodelist)
                    {
                        // Every cs element with id 0738 appends its eight values, so two such
                        // elements give sixteen entries and none gives an empty list. Each of the
                        // eight children must exist, or SelectSingleNode returns null and
                        // InnerText throws.
                        if (node.SelectSingleNode("id").InnerText == "0738")
                        {
                            paralist.Add(node.SelectSingleNode("sjscdw").InnerText);
                            paralist.Add(node.SelectSingleNode("jldw").InnerText);
                            paralist.Add(node.SelectSingleNode("zbx").InnerText);
                            paralist.Add(node.SelectSingleNode("tylx").InnerText);
                            paralist.Add(node.SelectSingleNode("jdfd").InnerText);
                            paralist.Add(node.SelectSingleNode("dh").InnerText);
                            paralist.Add(node.SelectSingleNode("jd").InnerText);
                            paralist.Add(node.SelectSingleNode("zhcs").InnerText);
                        }            
                    }
                }             
                return paralist;
            }
            else
            {       
                // When the file is missing, a default file with one cs element is written, and the
                // same eight defaults are returned in reading order.
                FileStream ofs = new FileStream(FileName, FileMode.CreateNew, FileAccess.Write);
                StreamWriter csw = new StreamWriter(ofs, System.Text.Encoding.Default);
                csw.WriteLine("<?xml version=\"1.0\" encoding=\"gb2312\"?>");
                csw.WriteLine("<zbcs>");
                csw.WriteLine("  <cs>");
                csw.WriteLine("    <id>0738</id>");
                csw.WriteLine("    <sjscdw>国土资源局</sjscdw>");
                csw.WriteLine("    <jldw>米</jldw>");
                csw.WriteLine("    <zbx>80国家大地坐标系</zbx>");
                csw.WriteLine("    <tylx>高斯克吕格</tylx>");
                csw.WriteLine("    <jdfd>3</jdfd>");
                csw.WriteLine("    <dh>37</dh>");
                csw.WriteLine("    <jd>0.01</jd>");
                csw.WriteLine("    <zhcs>,,,,,,</zhcs>");
                csw.WriteLine("  </cs>");
                csw.WriteLine("</zbcs>");
                csw.Close();
                paralist.Add("国土资源局");
                paralist.Add("米");
                paralist.Add("80国家大地坐标系");
                paralist.Add("高斯克吕格");
                paralist.Add("3");
                paralist.Add("37");
                paralist.Add("0.01");
                paralist.Add(",,,,,,");
                    return paralist;
            }  
        }
        /// <summary>
        /// 更新坐标转换参数
        /// </summary>
        public void UpdateXML(string FileName, string sjscdw, string jldw, string zbx, string tylx, string jdfd, string dh, string jd, string zhcs)
        {
            // Changes every cs element with id 0738 in place and saves even when none matched.
            // When the file is missing, it writes a new one holding the given values.
            if (File.Exists(FileName))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(FileName);
                XmlNodeList nodelist = doc.SelectNodes("//cs");
                if (nodelist != null)
                {
                    foreach (XmlNode node in nodelist)
                    {
                        if (node.SelectSingleNode("id").InnerText == "0738")
                        {
                            node.SelectSingleNode("sjscdw").InnerText = sjscdw;
                            node.SelectSingleNode("jldw").InnerText = jldw;
                            node.SelectSingleNode("zbx").InnerText = zbx;
                            node.SelectSingleNode("tylx").InnerText = tylx;
                            node.SelectSingleNode("jdfd").InnerText = jdfd;
                            node.SelectSingleNode("dh").InnerText = dh;
                            node.SelectSingleNode("jd").InnerText = jd;
                            node.SelectSingleNode("zhcs").InnerText = zhcs;
                        }
                    }
                }           
                doc.Save(FileName);
            }
            else
            {
                FileInfo newfile = new FileInfo(FileName);
                StreamWriter stw = new StreamWriter(newfile.FullName, false, System.Text.Encoding.Default);
                stw.WriteLine("<?xml version=\"1.0\" encoding=\"gb2312\"?>");
                stw.WriteLine("<zbcs>");
                stw.WriteLine("  <cs>");
                stw.WriteLine("    <id>0738</id>");
                stw.WriteLine("    <sjscdw>"+sjscdw+"</sjscdw>");
                stw.WriteLine("    <jldw>"+jldw+"</jldw>");
                stw.WriteLine("    <zbx>"+zbx+"</zbx>");
                stw.WriteLine("    <tylx>"+tylx+"</tylx>");
                stw.WriteLine("    <jdfd>"+jdfd+"</jdfd>");
                stw.WriteLine("    <dh>"+dh+"</dh>");
                stw.WriteLine("    <jd>"+jd+"</jd>");
                stw.WriteLine("    <zhcs>"+zhcs+"</zhcs>");
                stw.WriteLine("  </cs>");
                stw.WriteLine("</zbcs>");
                stw.Close();
            }
        }
    }
}
