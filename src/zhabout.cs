/*
 * An about dialog that fills its version label from the executing assembly's version, after
 * InitializeComponent has created the label.
 */
using System.Reflection;
using System.Windows.Forms;

namespace zhCoord
{
    /// <summary>
    /// 关于窗口：插件名称、版本与命令
    /// </summary>
    public partial class zhabout : Form
    {
        public zhabout()
        {
            InitializeComponent();
            labelVersion.Text = "版本 " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
