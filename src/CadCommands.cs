/*
 * Registers AutoCAD commands that show an about window, open Form1, and build parcel lists
 * (dkinfo) from selected polylines before passing them to Form1 through its Parcels property. The
 * zda command hands collection to zhCoord.CollectParcels. The zdc command repeats that method's
 * crossing-selection and circle-matching steps with looser rules, and zds reads only each selected
 * polyline's own vertices. The collecting commands read entities inside a transaction that is
 * disposed without a commit, so the drawing is left unchanged, and they keep that transaction open
 * while the modal form is shown.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;
using System.Linq;
using zhzb;

using Autodesk.AutoCAD.ApplicationServices;

namespace zhCoord
{
    public class CadCommands
    {
        /// <summary>
        /// 显示关于窗口
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("zh")]
        public void ShowAbout()
        {
            zhabout about = new zhabout();
            // Show opens the window modelessly, so the command returns while the window stays
            // open.
            about.Show();
        }
        /// <summary>
        /// 坐标标记功能
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("zdbj")]
        public void ShowParcelForm()
        {
            Form1 frm = new Form1();
            // Form1 opens modally with Parcels left unset, unlike zda, zdc and zds, which fill it
            // first.
            frm.ShowDialog();
        }
        /// <summary>
        /// 点选自定义多段线
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("zda")]
        public static void ExportParcels()
        {
            zhCoord zhcoord = new zhCoord();
            List<dkinfo> dkdata = zhcoord.CollectParcels();
            // The form opens only when at least one parcel came back. A cancelled selection, or
            // one without a closed polyline, ends the command silently.
            if(dkdata.Count>0)
            {
                Form1 dkform = new Form1();
                dkform.Parcels = dkdata;
                dkform.ShowDialog();
            }
        }
        /// <summary>
        /// Every selected Polyline becomes its own parcel, numbered in selection order. Other
        /// entity types are skipped without using up a number.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("zdc")]
        public static void CollectParcelsFromPolylines()
        {
            // Unlike CollectParcels, this accepts open polylines and applies no colour or layer
            // filter. Vertices without a matching circle are labelled "zb" plus their number within
            // their parcel.
            Database db = HostApplicationServices.WorkingDatabase;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            PromptSelectionOptions pso = new PromptSelectionOptions();
            pso.MessageForAdding = "选择一个线文件";
            PromptSelectionResult psr = ed.GetSelection(pso);
            if (psr.Status == PromptStatus.OK)
            {
                SelectionSet ss = psr.Value;
                ObjectId[] oids = ss.GetObjectIds();
                // The transaction only reads. It is disposed at the end without Commit, which
                // aborts it and leaves the drawing untouched, and it stays open while the form is
                // shown.
                Transaction trans = db.TransactionManager.StartTransaction();
                List<dkinfo> dklist = new List<dkinfo>();
                // jzdxx is declared outside the parcel loop, so circles found around earlier
                // parcels stay available when later parcels' vertices are matched.
                List<BoundaryPoint> jzdxx = new List<BoundaryPoint>();
                int dkmark = 0;
                foreach (ObjectId oid in oids)
                {
                    DBObject dbo = trans.GetObject(oid, OpenMode.ForRead);
                    int dkzbmark = 0;
                    // Only an object whose runtime type name is exactly Polyline passes this
                    // string comparison; every other entity is skipped.
                    if (dbo.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                    {
                        Polyline pl = dbo as Polyline;
                        Point3dCollection p3dc = new Point3dCollection();
                        dkinfo dk = new dkinfo();
                        dkmark++;
                        dk.ParcelName = "地块" + dkmark.ToString();
                        dk.SerialNumber = dkmark.ToString();
                        // Area is the polyline's area divided by 10,000 and kept with four
                        // decimals, so an area of 25000 gives "2.5000".
                        dk.Area = (pl.Area / 10000).ToString("0.0000");
                        for (int i = 0; i < pl.NumberOfVertices; i++)
                        {
                            Point3d pt = pl.GetPoint3dAt(i);
                            p3dc.Add(pt);
                        }

                        // The crossing polygon through the parcel's vertices selects entities
                        // inside or crossing its outline, and this can include the outline
                        // polyline itself.
                        PromptSelectionResult psrt = ed.SelectCrossingPolygon(p3dc);
                        SelectionSet sst = psrt.Value;
                        // A failed selection leaves the parcel without vertices.
                        ObjectId[] oidt = psrt.Status == PromptStatus.OK ? sst.GetObjectIds() : new ObjectId[0];
                        // Circles first, so that their labels are known before the vertices are matched.
                        oidt = oidt.OrderBy(o => trans.GetObject(o, OpenMode.ForRead) is Circle ? 0 : 1).ToArray();
                        // zonemark counts the polylines found in the polygon. Each ring's vertices
                        // carry its ordinal as Zone, so the first ring gives "1" and the second
                        // gives "2".
                        int zonemark = 0;
                        foreach (ObjectId oide in oidt)
                        {
                            DBObject dbort = trans.GetObject(oide, OpenMode.ForRead);
                            if (dbort.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Circle")
                            {

                                Circle c = dbort as Circle;
                                // A marker circle must carry XData with at least four values, and
                                // the fourth one is taken as the point label. Other circles are
                                // skipped.
                                TypedValue[] tpv = c.XData == null ? new TypedValue[0] : c.XData.AsArray();
                                if (tpv.Length < 4) continue;
                                BoundaryPoint jd = new BoundaryPoint();
                                jd.Code = tpv[3].Value.ToString();
                                jd.Position = c.Center;
                                jzdxx.Add(jd);
                            }
                            if (dbort.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                            {
                                zonemark++;
                                Polyline pld = dbort as Polyline;
                                for (int i = 0; i < pld.NumberOfVertices; i++)
                                {
                                    // dkzbmark counts on across the rings, so BoundaryPointCount
                                    // is their total, as in CollectParcels.
                                    dkzbmark++;
                                    //获取地块坐标点编号
                                    ParcelVertex dkzb = new ParcelVertex();
                                    dkzb.VertexIndex = dkzbmark.ToString();
                                    Point3d pt = pld.GetPoint3dAt(i);


                                    // Prints each vertex to the command line, and the inner loop
                                    // also prints every collected circle for that vertex. A ring
                                    // of 4 vertices with 3 circles therefore writes 4 × (1 + 3) =
                                    // 16 lines.
                                    ed.WriteMessage(pt.X.ToString() + "," + pt.Y.ToString()+"\r\n");
                                     for (int j= 0;j<jzdxx.Count;j++)
                                    {
                                        ed.WriteMessage(j.ToString()+ ","+jzdxx[j].Code + "," + jzdxx[j].Position.X.ToString() + "," + jzdxx[j].Position.Y.ToString() + "," + jzdxx[j].Position.Z.ToString() + "\r\n");
                                        // There is no break, so when several circles share the
                                        // vertex position, the last one in jzdxx gives the label.
                                        if (pt==jzdxx[j].Position)
                                        {
                                            dkzb.Code = jzdxx[j].Code;                                           
                                        }
                                    }
                                    // Code is still null only when no circle matched, so the
                                    // fallback never replaces a circle label.
                                    if(dkzb.Code==null)
                                    {
                                        // Because dkzbmark runs on across rings, the third vertex
                                        // of a second ring that follows a 4-vertex first ring gets
                                        // "zb7".
                                        dkzb.Code = "zb" + dkzbmark.ToString();
                                    }
                                    // XCoord is taken from the drawing Y and YCoord from the
                                    // drawing X, each with three decimals. A vertex at
                                    // (500123.4567, 4012345.1) gives XCoord "4012345.100" and
                                    // YCoord "500123.457".
                                    dkzb.XCoord = pld.GetPoint2dAt(i).Y.ToString("0.000");
                                    dkzb.YCoord = pld.GetPoint2dAt(i).X.ToString("0.000");
                                    dkzb.Zone = zonemark.ToString();
                                    dk.Vertices.Add(dkzb);
                                    //因为国土平台坐标编号的特殊性，这里先传入分带号111进行计算获取平台分带号
                                    CoordConverter converter = new CoordConverter();
                                    // tfh runs for every vertex and overwrites Transform, so the
                                    // parcel keeps the result for its last vertex. With no vertex
                                    // at all, Transform stays null.
                                    dk.Transform = converter.tfh(dkzb.XCoord, dkzb.YCoord, "国家80坐标系", 111);


                                }
                            }
                        }
                        // After all rings, dkzbmark holds the parcel's total vertex count. A
                        // parcel with no ring found records "0" and is still added.
                        dk.BoundaryPointCount = dkzbmark.ToString();
                        dklist.Add(dk);
                    }


                }

                // The form is shown even when dklist is empty.
                Form1 frm = new Form1();
                frm.Parcels = dklist;
                frm.ShowDialog();

                trans.Dispose();
            }
        }
        /// <summary>
        /// Reads only each selected polyline's own vertices, with no crossing selection or circle
        /// matching. Every vertex gets its number as both VertexIndex and Code, and Zone is always
        /// "1".
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("zds")]
        public static void CollectSimpleParcels()
        {
            Database db = HostApplicationServices.WorkingDatabase;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            PromptSelectionOptions pso = new PromptSelectionOptions();
            pso.MessageForAdding = "选择一个线文件";
            PromptSelectionResult psr = ed.GetSelection(pso);
            if (psr.Status == PromptStatus.OK)
            {
                SelectionSet ss = psr.Value;
                ObjectId[] oids = ss.GetObjectIds();
                Transaction trans = db.TransactionManager.StartTransaction();
                List<dkinfo> dklist = new List<dkinfo>();

                int dkmark=0;
                foreach (ObjectId oid in oids)
                {
                    DBObject dbo = trans.GetObject(oid, OpenMode.ForRead);
                    
                    if (dbo.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                    {
                        Polyline pl = dbo as Polyline;
                        // dkzbmark restarts for each parcel and ends equal to NumberOfVertices, so
                        // a 5-vertex polyline gives BoundaryPointCount "5", while one without
                        // vertices gives "0".
                        int dkzbmark = 0;
                        dkinfo dk = new dkinfo();
                        dkmark++;
                        dk.ParcelName= "地块" + dkmark.ToString();
                        dk.SerialNumber = dkmark.ToString();
                        dk.Area = (pl.Area / 10000).ToString("0.0000");
                        for (int i = 0; i < pl.NumberOfVertices; i++)
                        {
                            dkzbmark = i + 1;
                            //获取地块坐标点编号
                            ParcelVertex dkzb = new ParcelVertex();
                            
                            dkzb.VertexIndex = dkzbmark.ToString();
                            dkzb.Code = dkzbmark.ToString();
                            // The axes are swapped here as in zdc: XCoord comes from the drawing Y
                            // and YCoord from the drawing X.
                            dkzb.XCoord = pl.GetPoint2dAt(i).Y.ToString("0.000");
                            dkzb.YCoord = pl.GetPoint2dAt(i).X.ToString("0.000");
                            dkzb.Zone = "1";

                            dk.Vertices.Add(dkzb);
                            //因为国土平台坐标编号的特殊性，这里先传入分带号111进行计算获取平台分带号
                            CoordConverter converter = new CoordConverter();
                            // As in zdc, only the last vertex's tfh result stays in Transform.
                            dk.Transform = converter.tfh(dkzb.XCoord,dkzb.YCoord, "国家80坐标系", 111);


                        }
                        dk.BoundaryPointCount = dkzbmark.ToString();
                        dklist.Add(dk);

                    }
                }

                // The form opens even when the selection held no polyline, and then it gets an
                // empty list.
                Form1 frm = new Form1();
                frm.Parcels = dklist;
                frm.ShowDialog();

                trans.Dispose();
            }

        }
    }
}
