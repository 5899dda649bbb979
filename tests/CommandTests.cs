using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace zhCoord.Tests
{
    /// <summary>
    /// Each command on a drawing like examples/host/sample.txt, as the host runs it.
    /// </summary>
    public class CommandTests
    {
        static readonly string Here = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>The plug-in's settings file, beside its assembly (which the runner may copy elsewhere).</summary>
        internal static readonly string Settings = Path.Combine(Path.GetDirectoryName(typeof(Form1).Assembly.Location), "zbcs.xml");

        /// <summary>Loads the sample drawing, with extra lines, and answers the selection prompt.</summary>
        internal static void Open(string answer, params string[] extra)
        {
            string drawing = Path.Combine(Here, "drawing.txt");
            File.WriteAllLines(drawing, File.ReadAllLines(Path.Combine(Here, "sample.txt")).Concat(extra));
            HostApplicationServices.WorkingDatabase = new Database(drawing);
            Console.SetIn(new StringReader(answer + "\n"));
        }

        /// <summary>Runs a command and acts on the window it opens, then closes that window.</summary>
        internal static void WithWindow<T>(Action command, Action<T> act) where T : Form
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null)
                    return;
                Application.Idle -= idle;
                act(form);
                form.Close();
            };
            Application.Idle += idle;
            try { command(); }
            finally { Application.Idle -= idle; }
        }

        static List<dkinfo> ShownParcels(Action command)
        {
            List<dkinfo> parcels = null;
            WithWindow<Form1>(command, form => parcels = form.Parcels);
            return parcels;
        }

        static string[] Codes(dkinfo dk) { return dk.Vertices.Select(v => v.Code).ToArray(); }

        [Fact]
        public void Zda_CollectsClosedParcelsOfOneLayerAndColour()
        {
            // A closed polyline inside parcel 1 on another layer is no ring of it, but a parcel itself.
            // A plain circle is no marker, and a marker drawn after its parcel still labels it.
            Open("all", "pline closed 1 OTHER 548610,3821410 548620,3821410 548620,3821420",
                "circle 548650,3821410 1", "circle 549080,3821400 0.5 JZD mark 5 K5");
            List<dkinfo> parcels = new zhCoord().CollectParcels();

            Assert.Equal(new[] { "1", "2", "3", "4" }, parcels.Select(p => p.SerialNumber));
            dkinfo outer = parcels[0];
            Assert.Equal("地块1", outer.ParcelName);
            Assert.Equal("1.0000", outer.Area);
            Assert.Equal("8", outer.BoundaryPointCount);
            Assert.Equal(new[] { "K1", "K2", "J3", "J4", "K3", "J6", "J7", "J8" }, Codes(outer));
            Assert.Equal(new[] { "1", "1", "1", "1", "2", "2", "2", "2" }, outer.Vertices.Select(v => v.Zone));
            Assert.Equal("3821400.000", outer.Vertices[0].XCoord);
            Assert.Equal("548600.000", outer.Vertices[0].YCoord);
            Assert.Equal("I49G036057", outer.Transform);
            // The inner ring picked on its own, then the second parcel: J-numbers count on.
            Assert.Equal(new[] { "K3", "J10", "J11", "J12" }, Codes(parcels[1]));
            Assert.Equal(new[] { "K4", "K5", "J15", "J16" }, Codes(parcels[2]));
            Assert.Equal("0.4000", parcels[2].Area);
            Assert.Equal("3", parcels[3].BoundaryPointCount);

            Open("");
            Assert.Empty(new zhCoord().CollectParcels());
        }

        [Fact]
        public void Zdc_NumbersEveryRingOfAParcelOn()
        {
            // A circle with too little XData is no marker, and a marker drawn after its parcel still labels it.
            Open("5 8", "circle 548650,3821410 1 JZD", "circle 548700,3821500 0.5 JZD mark 5 K5");
            List<dkinfo> parcels = ShownParcels(CadCommands.CollectParcelsFromPolylines);

            Assert.Equal(2, parcels.Count);
            dkinfo outer = parcels[0];
            Assert.Equal("8", outer.BoundaryPointCount);
            Assert.Equal(new[] { "K1", "K2", "K5", "zb4", "K3", "zb6", "zb7", "zb8" }, Codes(outer));
            Assert.Equal(Enumerable.Range(1, 8).Select(i => i.ToString()), outer.Vertices.Select(v => v.VertexIndex));
            Assert.Equal(new[] { "1", "1", "1", "1", "2", "2", "2", "2" }, outer.Vertices.Select(v => v.Zone));
            // An open polyline is a parcel too.
            Assert.Equal(new[] { "zb1", "zb2" }, Codes(parcels[1]));
            Assert.Equal("3821450.000", parcels[1].Vertices[1].XCoord);
        }

        [Fact]
        public void Zds_NumbersEachPolylinePlainly()
        {
            Open("7 8");
            List<dkinfo> parcels = ShownParcels(CadCommands.CollectSimpleParcels);

            Assert.Equal(new[] { "1", "2", "3", "4" }, Codes(parcels[0]));
            Assert.Equal("4", parcels[0].BoundaryPointCount);
            Assert.Equal("0.4000", parcels[0].Area);
            Assert.Equal(new[] { "地块2", "2" }, new[] { parcels[1].ParcelName, parcels[1].BoundaryPointCount });
        }

        [Fact]
        public void Zh_OpensTheAboutWindow()
        {
            new CadCommands().ShowAbout();
            zhabout about = Application.OpenForms.OfType<zhabout>().Single();
            Assert.True(about.Visible);
            about.Close();
        }

        [Fact]
        public void Zdbj_SavesTheSettingsChangedInTheWindow()
        {
            File.Delete(Settings);
            WithWindow<Form1>(new CadCommands().ShowParcelForm, form =>
            {
                Assert.Equal("37", form.Controls.Find("textBoxDh", true)[0].Text);
                form.Controls.Find("textBoxDh", true)[0].Text = "38";
                ((Button)form.Controls.Find("buttonSave", true)[0]).PerformClick();
            });

            List<string> paralist = new XmlFileRepository().ReadCoordinateSettings(Settings);
            Assert.Equal(new[] { "国土资源局", "米", "80国家大地坐标系", "高斯克吕格", "3", "38", "0.01", ",,,,,," }, paralist);
        }
    }
}
