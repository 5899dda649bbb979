/*
 * Collects parcel data from the drawing. CollectParcels lets the user pick polylines and turns
 * each closed one into a dkinfo. The vertices come from closed polylines of the same colour and
 * layer that lie inside or across its outline. Circles with XData in those areas supply
 * BoundaryPoint labels, which are matched to vertices by position, and unmatched vertices get a J
 * label numbered across the whole call. The other classes are holders that keep their values as
 * strings, and each dkinfo owns its list of ParcelVertex entries.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;
using System.Linq;

namespace zhCoord
{
    /// <summary>
    /// Has no fields, so each CollectParcels call starts from fresh local state.
    /// </summary>
    class zhCoord
    {
        /// <summary>
        /// 选择地块多段线获取相应的信息
        /// </summary>
        /// <returns></returns>
        public List<dkinfo> CollectParcels()
        {
            // Uses the working database and the active document's editor, so it needs an open
            // drawing.
            Database db = HostApplicationServices.WorkingDatabase;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            PromptSelectionOptions pso = new PromptSelectionOptions();
            pso.MessageForAdding = "请点择需要导出的多段线(可多选)";
            PromptSelectionResult psr = ed.GetSelection(pso);
            // The list is created before the prompt, so a cancelled selection returns an empty
            // list, not null.
            List<dkinfo> dklist = new List<dkinfo>();
            if (psr.Status == PromptStatus.OK)
            {
                SelectionSet ss = psr.Value;
                ObjectId[] oids = ss.GetObjectIds();
                Transaction trans = db.TransactionManager.StartTransaction();
                // jzdxx lives across the parcel loop, so labels from circles found around an
                // earlier parcel also match later parcels' vertices.
                List<BoundaryPoint> jzdxx = new List<BoundaryPoint>();
                int dkmark = 0;
                // mkallvertex counts every accepted vertex in all parcels, matched or not, so J
                // labels do not repeat within one call. A first parcel of 4 vertices uses J1 to
                // J4, and an unmatched vertex opening the next parcel gets J5.
                int mkallvertex = 0;
                foreach (ObjectId oid in oids)
                {
                    DBObject dbo = trans.GetObject(oid, OpenMode.ForRead);
                    // dkzbmark restarts for each selected object and numbers vertices on across
                    // all rings of that parcel.
                    int dkzbmark = 0;
                    if (dbo.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                    {
                        Polyline pl = dbo as Polyline;
                        // The outline's colour and layer become the filter that the rings found
                        // inside must share.
                        Color pc = pl.Color;
                        string pla = pl.Layer;
                        // Open polylines are ignored and take no parcel number.
                        if (pl.Closed==true)
                        {                           
                            Point3dCollection p3dc = new Point3dCollection();
                            dkinfo dk = new dkinfo();
                            dkmark++;
                            dk.ParcelName = "地块" + dkmark.ToString();
                            dk.SerialNumber = dkmark.ToString();
                            // Area is divided by 10,000 and kept with four decimals, so 12345.6
                            // gives "1.2346".
                            dk.Area = (pl.Area / 10000).ToString("0.0000");
                            for (int i=0;i< pl.NumberOfVertices;i++)
                            {
                                Point3d pt = pl.GetPoint3dAt(i);
                                p3dc.Add(pt);
                            }

                            PromptSelectionResult psrt = ed.SelectCrossingPolygon(p3dc);
                            SelectionSet sst = psrt.Value;
                            // A failed selection leaves the parcel without vertices.
                            ObjectId[] oidt = psrt.Status == PromptStatus.OK ? sst.GetObjectIds() : new ObjectId[0];
                            // Circles first, so that their labels are known before the vertices are matched.
                            oidt = oidt.OrderBy(o => trans.GetObject(o, OpenMode.ForRead) is Circle ? 0 : 1).ToArray();
                            // zonemark gives each accepted ring its ordinal, which every vertex of
                            // that ring stores as Zone.
                            int zonemark =0;
                            foreach(ObjectId oide in oidt)
                            {
                                DBObject dbort = trans.GetObject(oide, OpenMode.ForRead);                              
                                if (dbort.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Circle")
                                {                                  
                                    Circle c = dbort as Circle;
                                    // A marker circle needs XData with at least four values, and
                                    // the fourth is the label; other circles are skipped. Circles are
                                    // collected into the list shared by all parcels.
                                    TypedValue[] tpv = c.XData == null ? new TypedValue[0] : c.XData.AsArray();
                                    if (tpv.Length < 4) continue;
                                    BoundaryPoint jd = new BoundaryPoint();                                                                                                                              
                                    jd.Code = tpv[3].Value.ToString();
                                    jd.Position = c.Center;
                                    jzdxx.Add(jd);
                                }
                                if (dbort.GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.Polyline")
                                {
                                    Polyline pld = dbort as Polyline;
                                    // A ring counts only when it is closed and has the same Color
                                    // and Layer as the outline. The crossing polygon can return
                                    // the outline itself, which passes these tests, so its
                                    // vertices can be read as a ring.
                                    if (pld.Closed == true)
                                    {
                                        if (pld.Color == pc)
                                        {
                                            if(pld.Layer==pla)
                                            {
                                                zonemark++;                                              
                                                for (int i = 0; i < pld.NumberOfVertices; i++)
                                                {
                                                    dkzbmark++;
                                                    mkallvertex++;
                                                    //获取地块坐标点编号
                                                    ParcelVertex dkzb = new ParcelVertex();
                                                    dkzb.VertexIndex = dkzbmark.ToString();
                                                    Point3d pt = pld.GetPoint3dAt(i);
                                                    // Each vertex is compared with every circle
                                                    // collected so far using Point3d ==. With no break,
                                                    // the last matching circle sets the label.
                                                    for (int j = 0; j < jzdxx.Count; j++)
                                                    {
                                                        if (pt == jzdxx[j].Position)
                                                        {
                                                            dkzb.Code = jzdxx[j].Code;
                                                        }
                                                    }
                                                    if (dkzb.Code == null)
                                                    {                                                       
                                                        dkzb.Code = "J"+mkallvertex.ToString();
                                                    }
                                                    // XCoord comes from the vertex's Y and YCoord from
                                                    // its X, both with three decimals.
                                                    dkzb.XCoord = pld.GetPoint2dAt(i).Y.ToString("0.000");
                                                    dkzb.YCoord = pld.GetPoint3dAt(i).X.ToString("0.000");
                                                    dkzb.Zone = zonemark.ToString();
                                                    dk.Vertices.Add(dkzb);
                                                    //因为国土平台坐标编号的特殊性，这里先传入分带号111进行计算获取平台分带号
                                                    zhzb.CoordConverter converter = new zhzb.CoordConverter();
                                                    // Transform is overwritten for each vertex and ends
                                                    // with the tfh result of the parcel's last vertex,
                                                    // or null when no ring was accepted.
                                                    dk.Transform = converter.tfh(dkzb.XCoord, dkzb.YCoord, "国家80坐标系", 111);
                                                }
                                            }
                                        } 
                                    }  
                                }
                            }
                            // BoundaryPointCount is the total over all accepted rings. It is "0"
                            // when none was accepted, and the parcel is still added.
                            dk.BoundaryPointCount = dkzbmark.ToString();
                            dklist.Add(dk);
                        }       
                    }                                        
                }       
                // Disposed without Commit, so the read-only transaction aborts and the drawing is
                // unchanged.
                trans.Dispose();
            }
            return dklist;
        }
    }
    /// <summary>
    /// Holds the label and centre of one marker circle. The centre is compared for equality with
    /// polyline vertices to assign labels.
    /// </summary>
    public class BoundaryPoint
    {
        /// <summary>
        /// 界址点编号
        /// </summary>
        private string code;
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        /// <summary>
        /// 界址点平面坐标
        /// </summary>
        private Point3d position;
        public Point3d Position
        {
            get { return position; }
            set { position = value; }
        }
    }
    /// <summary>
    /// 存储地块坐标属性
    /// </summary>
    public class dkinfo
    {
        /// <summary>
        /// 选取地块编号
        /// </summary>
        private string serialNumber;
        /// <summary>
        /// SerialNumber and ParcelName come from the same counter, so parcel 3 gets "3" and "地块3".
        /// </summary>
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }
        /// <summary>
        /// 选取地块名称
        /// </summary>
        private string parcelName;
        public string ParcelName
        {
            get { return parcelName; }
            set { parcelName = value; }
        }
        /// <summary>
        /// 选取地块土地用途
        /// </summary>
        private string landUse;
        /// <summary>
        /// The collectors shown never set LandUse, so it stays null after collection.
        /// </summary>
        public string LandUse
        {
            get { return landUse; }
            set { landUse = value; }
        }
        /// <summary>
        /// 选取地块所在分带
        /// </summary>
        private string transform;
        /// <summary>
        /// Holds a result of CoordConverter.tfh computed from one vertex's coordinates.
        /// </summary>
        public string Transform
        {
            get { return transform; }
            set { transform = value; }
        }
        /// <summary>
        /// 选取地块节点数
        /// </summary>
        private string boundaryPointCount;
        /// <summary>
        /// The vertex count kept as text, for example "8" for two rings of 4 vertices.
        /// </summary>
        public string BoundaryPointCount
        {
            get { return boundaryPointCount; }
            set { boundaryPointCount = value; }
        }
        /// <summary>
        /// 选取地块面积
        /// </summary>
        private string area;
        /// <summary>
        /// Area as text with four decimals, after division by 10,000.
        /// </summary>
        public string Area
        {
            get { return area; }
            set { area = value; }
        }        
        /// <summary>
        /// A public field that starts as an empty list, so collectors can add vertices without
        /// creating it. Vertices are added ring by ring, in vertex order.
        /// </summary>
        public List<ParcelVertex> Vertices = new List<ParcelVertex>();
    }
    public class ParcelVertex
    {
        /// <summary>
        /// 添加地块全局编号用于设置地块地块坐标顺序
        /// </summary>
        private string vertexIndex;
        /// <summary>
        /// The vertex's position within its parcel, counted from "1" and carried on across rings in
        /// zdc and zda.
        /// </summary>
        public string VertexIndex
        {
            get { return vertexIndex; }
            set { vertexIndex = value; }
        }
        /// <summary>
        /// 添加地块分带号用于设置地块地块坐标适应平台坐标格式
        /// </summary>
        private string zone;
        /// <summary>
        /// The ordinal of the ring the vertex came from, as text.
        /// </summary>
        public string Zone
        {
            get { return zone; }
            set { zone = value; }
        }
        /// <summary>
        /// 添加地块界址点编号
        /// </summary>
        private string code;
        /// <summary>
        /// Either a marker circle's label or a generated one. A null value means no label has been
        /// assigned yet, which the collectors test before generating one.
        /// </summary>
        public string Code 
        {
            get { return code; }
            set { code = value; }
        }
        /// <summary>
        /// 添加地块x坐标
        /// </summary>
        private string xCoord;
        /// <summary>
        /// Taken from the drawing's Y coordinate, with three decimals.
        /// </summary>
        public string XCoord
        {
            get { return xCoord; }
            set { xCoord = value; }
        }
        /// <summary>
        /// 添加地块y坐标
        /// </summary>
        private string yCoord;
        /// <summary>
        /// Taken from the drawing's X coordinate, with three decimals.
        /// </summary>
        public string YCoord
        {
            get { return yCoord; }
            set { yCoord = value; }
        }
    }
}
