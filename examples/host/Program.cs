// Does AutoCAD's part for the plug-in, and no more: host.exe <drawing file> <command>
// reads the drawing into the AutoCAD stand-in (stubs/AutoCAD), loads zhCoord.dll and runs the
// method whose [CommandMethod] name is the command, as typing it at AutoCAD's prompt would.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        HostApplicationServices.WorkingDatabase = new Database(args[0]);
        Assembly plugin = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zhCoord.dll"));
        MethodInfo command = plugin.GetTypes().SelectMany(t => t.GetMethods())
            .Single(m => m.GetCustomAttributes<CommandMethodAttribute>().Any(a => a.GlobalName == args[1]));
        command.Invoke(command.IsStatic ? null : Activator.CreateInstance(command.DeclaringType), null);
        // A modeless window (zh) stays open until it is closed, as it would in AutoCAD.
        if (Application.OpenForms.Count > 0)
            Application.Run(Application.OpenForms[0]);
    }
}
