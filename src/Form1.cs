/*
 * Shows the selected parcels in a grid beside eight coordinate settings that are loaded from
 * zbcs.xml when the form loads. Save writes the eight boxes back to that file through
 * XmlFileRepository.UpdateXML. Export asks for a .txt path, then writes a header of the settings
 * followed by one line per parcel, each followed by its vertices. The grid is bound to Parcels
 * only in Form1_Load, so Parcels has to be set before the form is shown. SaveSettings and
 * ExportCoordinates take the file name directly, apart from the buttons' handlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace zhCoord
{
    /// <summary>
    /// 地块列表、坐标参数设置与国土平台坐标文件导出
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// 选取的地块；zdbj 打开时没有地块，只设置坐标参数
        /// </summary>
        public List<dkinfo> Parcels { get; set; }

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 坐标参数文件 zbcs.xml，与插件程序集放在一起
        /// </summary>
        private string SettingsFile
        {
            // Uses the folder of the assembly that holds Form1, so the file stays with the plug-in
            // whatever the host's working directory is.
            get { return Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "zbcs.xml"); }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // ReadCoordinateSettings returns the values in the order of the boxes below.
            List<string> paralist = new XmlFileRepository().ReadCoordinateSettings(SettingsFile);
            // The index pairs each box with a value, so the list needs at least eight entries or
            // the loop throws ArgumentOutOfRangeException.
            TextBox[] boxes = { textBoxSjscdw, textBoxJldw, textBoxZbx, textBoxTylx, textBoxJdfd, textBoxDh, textBoxJd, textBoxZhcs };
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Text = paralist[i];
            }
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = Parcels;
            // With no parcels (zdbj), export is disabled, because ExportCoordinates loops over
            // Parcels and would fail on null.
            buttonExport.Enabled = Parcels != null;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveSettings(SettingsFile);
        }

        /// <summary>
        /// 保存坐标参数
        /// </summary>
        internal void SaveSettings(string FileName)
        {
            // The argument order matches the declaration order of the boxes, not the order of the
            // export header.
            new XmlFileRepository().UpdateXML(FileName, textBoxSjscdw.Text, textBoxJldw.Text, textBoxZbx.Text, textBoxTylx.Text,
                textBoxJdfd.Text, textBoxDh.Text, textBoxJd.Text, textBoxZhcs.Text);
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "坐标文件(*.txt)|*.txt";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                ExportCoordinates(sfd.FileName);
            }
        }

        /// <summary>
        /// 导出国土平台坐标文件
        /// </summary>
        internal void ExportCoordinates(string FileName)
        {
            // Encoding.Default, as the repository writes its own files.
            StreamWriter sw = new StreamWriter(FileName, false, Encoding.Default);
            sw.WriteLine("[属性描述]");
            sw.WriteLine("格式版本号=1.01版本");
            sw.WriteLine("数据产生单位=" + textBoxSjscdw.Text);
            // The date comes from the time of export and is not one of the saved settings.
            sw.WriteLine("数据产生日期=" + DateTime.Now.ToString("yyyy-MM-dd"));
            sw.WriteLine("坐标系=" + textBoxZbx.Text);
            sw.WriteLine("几度分带=" + textBoxJdfd.Text);
            sw.WriteLine("投影类型=" + textBoxTylx.Text);
            sw.WriteLine("计量单位=" + textBoxJldw.Text);
            sw.WriteLine("带号=" + textBoxDh.Text);
            sw.WriteLine("精度=" + textBoxJd.Text);
            sw.WriteLine("转换参数=" + textBoxZhcs.Text);
            sw.WriteLine("[地块坐标]");
            foreach (dkinfo dk in Parcels)
            {
                // For example, 5 points, area 1234.5, serial 1, name A, Transform I49G036057 and
                // use X give "5,1234.5,1,A,面,I49G036057,X,,@".
                sw.WriteLine(dk.BoundaryPointCount + "," + dk.Area + "," + dk.SerialNumber + "," + dk.ParcelName + ",面," + dk.Transform + "," + dk.LandUse + ",,@");
                foreach (ParcelVertex dkzb in dk.Vertices)
                {
                    sw.WriteLine(dkzb.Code + "," + dkzb.Zone + "," + dkzb.XCoord + "," + dkzb.YCoord);
                }
            }
            // Closing flushes the buffered writer; without it the end of the file may never be
            // written.
            sw.Close();
        }
    }
}
