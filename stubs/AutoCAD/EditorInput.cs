// Stands in for AutoCAD's .NET API (EditorInput): a plain replacement of the members the plug-in
// calls, since AutoCAD itself cannot be had here. The command line is the console: a selection
// prompt reads one line of entity numbers (their order in the drawing file, from 1) or "all".
using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { Cancel, OK }

    public class PromptSelectionOptions
    {
        public string MessageForAdding { get; set; }
    }

    public class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) { Status = status; Value = value; }
        public PromptStatus Status { get; }
        public SelectionSet Value { get; }
    }

    public class SelectionSet
    {
        readonly ObjectId[] ids;
        internal SelectionSet(ObjectId[] ids) { this.ids = ids; }
        public ObjectId[] GetObjectIds() { return ids; }
    }

    public class Editor
    {
        public void WriteMessage(string message) { Console.Write(message); }

        /// <summary>An empty line or the end of input cancels.</summary>
        public PromptSelectionResult GetSelection(PromptSelectionOptions options)
        {
            Console.Write(options.MessageForAdding + ": ");
            string answer = Console.In.ReadLine();
            if (string.IsNullOrWhiteSpace(answer))
                return new PromptSelectionResult(PromptStatus.Cancel, null);
            var entities = HostApplicationServices.WorkingDatabase.Entities;
            var picked = answer.Trim() == "all" ? entities
                : answer.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(n => entities[int.Parse(n) - 1]).ToList();
            return new PromptSelectionResult(PromptStatus.OK, new SelectionSet(picked.Select(e => e.ObjectId).ToArray()));
        }

        /// <summary>The entities inside or crossing the polygon, touching included.</summary>
        public PromptSelectionResult SelectCrossingPolygon(Point3dCollection polygon)
        {
            Point2d[] corners = polygon.Select(p => new Point2d(p.X, p.Y)).ToArray();
            var found = HostApplicationServices.WorkingDatabase.Entities.Where(e => e.Crosses(corners));
            return new PromptSelectionResult(PromptStatus.OK, new SelectionSet(found.Select(e => e.ObjectId).ToArray()));
        }
    }
}
