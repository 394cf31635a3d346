// A stand-in for the CAD host's part in starting the plug-in (see README): it lays out one small
// drawing in the host stand-in, makes it the active document and runs the command named on the
// command line through its [CommandMethod], as the host does when a user types it.
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using C3d_InfoworksIcm_CoreC3d;

internal static class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        var commandName = args.Length > 0 ? args[0] : "IcmExport";
        var command = typeof(Commands).GetMethods()
            .FirstOrDefault(m => string.Equals(m.GetCustomAttribute<CommandMethodAttribute>()?.GlobalName, commandName, StringComparison.OrdinalIgnoreCase));
        if (command == null)
        {
            Console.WriteLine($"Unknown command {commandName}. The plug-in's commands: " +
                string.Join(", ", typeof(Commands).GetMethods().Select(m => m.GetCustomAttribute<CommandMethodAttribute>()?.GlobalName).Where(n => n != null)));
            return 2;
        }

        var folder = Directory.CreateTempSubdirectory("icm-example-").FullName;
        var doc = new Document(Path.Combine(folder, "Example.dwg"));
        Application.DocumentManager.MdiActiveDocument = doc;
        LayOutDrawing(doc.Database);
        Console.WriteLine($"Drawing {doc.Name}: parts list Standard, surface Ground, network Storm with 3 structures and 2 pipes.");

        Console.WriteLine($"Command: {command.GetCustomAttribute<CommandMethodAttribute>()!.GlobalName}");
        try
        {
            command.Invoke(new Commands(), null);
        }
        catch (System.Exception ex)
        {
            var inner = ex is TargetInvocationException { InnerException: not null } ? ex.InnerException! : ex;
            Console.WriteLine($"{Environment.NewLine}The command stopped: {inner.GetType().Name}: {inner.Message}");
            return 1;
        }

        Console.WriteLine($"{Environment.NewLine}The command ended. Files in {folder}: {string.Join(", ", Directory.GetFiles(folder).Select(Path.GetFileName))}");
        return 0;
    }

    /// <summary>
    /// One parts list (a pipe family with two sizes, a manhole family), a surface, and a network
    /// of three manholes joined by two pipes.
    /// </summary>
    private static void LayOutDrawing(Database db)
    {
        var civil = CivilDocument.GetCivilDocument(db);
        var partsList = (PartsList)civil.Styles.PartsListSet.Add("Standard").GetObject(OpenMode.ForWrite);
        var pipeFamily = new PartFamily { Name = "Concrete Pipe", Domain = DomainType.Pipe, PartType = PartType.Pipe, SweptShape = SweptShapeType.Round };
        partsList.AddPartFamily(pipeFamily);
        var pipeSize = pipeFamily.AddPartSize(new PartSize { Name = "300 mm", SizeDataRecord = new PartDataRecord(new PartDataField(PartContextType.Height, 300)) });
        pipeFamily.AddPartSize(new PartSize { Name = "450 mm", SizeDataRecord = new PartDataRecord(new PartDataField(PartContextType.Height, 450)) });
        var manholeFamily = new PartFamily { Name = "Concentric Manhole", Domain = DomainType.Structure, PartType = PartType.Structure };
        partsList.AddPartFamily(manholeFamily);
        var manholeSize = manholeFamily.AddPartSize(new PartSize { Name = "1200 dia" });

        var surface = new Surface { Name = "Ground" };
        surface.AddTriangle(new Point3d(0, 0, 50), new Point3d(200, 0, 52), new Point3d(0, 200, 50));
        var surfaceId = db.AddDBObject(surface);

        var name = "Storm";
        var network = (Network)Network.Create(civil, ref name).GetObject(OpenMode.ForWrite);
        network.PartsListId = partsList.ObjectId;
        var manholes = new[] { (10.0, 10.0, 50.0), (60.0, 10.0, 50.2), (60.0, 60.0, 50.4) }.Select((p, i) =>
        {
            var id = ObjectId.Null;
            network.AddStructure(manholeFamily.ObjectId, manholeSize, new Point3d(p.Item1, p.Item2, p.Item3), 0, ref id, false);
            var structure = (Structure)id.GetObject(OpenMode.ForWrite);
            structure.Name = $"MH{i + 1}";
            structure.SumpElevation = p.Item3 - 3;
            structure.RefSurfaceId = surfaceId;
            return structure;
        }).ToList();
        for (int i = 0; i < 2; i++)
        {
            var id = ObjectId.Null;
            var (from, to) = (manholes[i + 1], manholes[i]);
            network.AddLinePipe(pipeFamily.ObjectId, pipeSize, new LineSegment3d(new Point3d(from.Location.X, from.Location.Y, from.SumpElevation + 0.15),
                new Point3d(to.Location.X, to.Location.Y, to.SumpElevation + 0.1)), ref id, false);
            var pipe = (Pipe)id.GetObject(OpenMode.ForWrite);
            pipe.Name = $"P{i + 1}";
            pipe.ConnectToStructure(ConnectorPositionType.Start, from.ObjectId, false);
            pipe.ConnectToStructure(ConnectorPositionType.End, to.ObjectId, false);
        }
    }
}
