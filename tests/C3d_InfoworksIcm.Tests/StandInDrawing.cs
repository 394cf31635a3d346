/*
 * Builds a throwaway Civil 3D drawing for tests in its own temporary folder. The constructor makes
 * the drawing the active document, sets its units, creates one parts list with four families and a
 * two-triangle surface, and then runs the plug-in's settings load through reflection. Tests then
 * add networks, manholes and pipes through the plug-in's own network and pipe helpers, on top of
 * that parts list and surface. Each new instance replaces the process-wide active document, and
 * the assembly attribute turns off parallel test runs.
 */
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.Civil.Settings;
using C3d_InfoworksIcm_CoreC3d;
using C3dNetwork = C3d_InfoworksIcm_CoreC3d.C3D.Network;
using C3dPipe = C3d_InfoworksIcm_CoreC3d.C3D.Pipe;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace C3d_InfoworksIcm.Tests;

/// <summary>
/// A stand-in drawing in a folder of its own, made the active document and loaded the way a
/// command loads it: one parts list with two pipe families (round, box) and two structure families
/// (a manhole, a null structure), and a surface over 0..100 by 0..100 rising 0.01 per unit of x
/// from 50.
/// </summary>
public class StandInDrawing
{
    public Document Doc { get; }
    public Database Db => Doc.Database;
    /// <summary>
    /// Fetched from Db on every access, so it always follows the current Doc.
    /// </summary>
    public CivilDocument Civil => CivilDocument.GetCivilDocument(Db);
    public string Folder { get; }
    public ObjectId PartsListId { get; }
    public ObjectId RoundPipeFamilyId { get; }
    public ObjectId BoxPipeFamilyId { get; }
    public ObjectId ManholeFamilyId { get; }
    public ObjectId NullFamilyId { get; }
    public ObjectId SurfaceId { get; }

    public StandInDrawing(bool metric = true)
    {
        // A new folder per instance keeps each test's drawing and files apart from the others.
        Folder = Directory.CreateTempSubdirectory("icm-test-").FullName;
        Doc = new Document(Path.Combine(Folder, "Site.dwg"));
        Application.DocumentManager.MdiActiveDocument = Doc;
        // The metric default gives meters; passing false gives feet.
        Civil.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits = metric ? DrawingUnitType.Meters : DrawingUnitType.Feet;

        PartsListId = Civil.Styles.PartsListSet.Add("Standard");
        RoundPipeFamilyId = AddFamily(PartsListId, "Concrete Pipe", DomainType.Pipe, PartType.Pipe, SweptShapeType.Round,
            Size("300 mm", PartContextType.Height, 300), Size("450 mm", PartContextType.Height, 450), Size("600 mm", PartContextType.Height, 600));
        // The one box size carries two fields: Width 1200 and WidthHeight 600.
        BoxPipeFamilyId = AddFamily(PartsListId, "Box Culvert", DomainType.Pipe, PartType.Pipe, SweptShapeType.BoxCulvert,
            new PartSize { Name = "1200 x 600", SizeDataRecord = new PartDataRecord(new PartDataField(PartContextType.Width, 1200), new PartDataField(PartContextType.WidthHeight, 600)) });
        // Structure sizes are given a name only, with no size data record.
        ManholeFamilyId = AddFamily(PartsListId, "Concentric Manhole", DomainType.Structure, PartType.Structure, SweptShapeType.Round, new PartSize { Name = "1200 dia" });
        NullFamilyId = AddFamily(PartsListId, "Null Structure", DomainType.Structure, PartType.NullStructure, SweptShapeType.Round, new PartSize { Name = "Null" });

        var surface = new Surface { Name = "Ground" };
        // The two triangles split the square along the diagonal from (0,0) to (100,100); z is 50
        // at x=0 and 51 at x=100, so at x=40 the surface is 50.4.
        surface.AddTriangle(new Point3d(0, 0, 50), new Point3d(100, 0, 51), new Point3d(100, 100, 51));
        surface.AddTriangle(new Point3d(0, 0, 50), new Point3d(100, 100, 51), new Point3d(0, 100, 50));
        SurfaceId = Db.AddDBObject(surface);

        // Runs last, once the parts list and surface already exist in the drawing.
        LoadLikeACommand();
    }

    /// <summary>
    /// Runs the commands' own start (document, editor, database, settings, log folder).
    /// </summary>
    public void LoadLikeACommand()
    {
        // LoadIcmSettings is a non-public instance method, so it is found by reflection and
        // invoked on a new Commands; if it is not found, GetMethod returns null and Invoke throws
        // NullReferenceException.
        typeof(Commands).GetMethod("LoadIcmSettings", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(new Commands(), null);
    }

    public static PartSize Size(string name, PartContextType context, double value) =>
        new PartSize { Name = name, SizeDataRecord = new PartDataRecord(new PartDataField(context, value)) };

    public ObjectId AddFamily(ObjectId partsListId, string name, DomainType domain, PartType type, SweptShapeType shape, params PartSize[] sizes)
    {
        var list = (PartsList)partsListId.GetObject(OpenMode.ForWrite);
        var family = new PartFamily { Name = name, Domain = domain, PartType = type, SweptShape = shape };
        var id = list.AddPartFamily(family);
        // Sizes are added in the order given, so index 0 is the first size passed.
        foreach (var size in sizes) family.AddPartSize(size);
        return id;
    }

    public T Get<T>(ObjectId id) where T : DBObject => (T)id.GetObject(OpenMode.ForRead);

    /// <summary>
    /// Indexes the family's sizes; for the round family 0 is 300 mm, 1 is 450 mm and 2 is 600 mm.
    /// </summary>
    public ObjectId FirstSize(ObjectId familyId, int index = 0) => Get<PartFamily>(familyId)[index];

    /// <summary>
    /// A network with this parts list, made through the plug-in's own helper.
    /// </summary>
    public ObjectId AddNetwork(string name)
    {
        // The name is passed by ref, so the helper can hand back a changed name, which is
        // discarded here.
        var netId = C3dNetwork.GetPipeNetwork(ref name);
        C3dNetwork.SetNetworkPartsList(netId, PartsListId);
        return netId;
    }

    public ObjectId AddManhole(ObjectId netId, string name, double x, double y, double rim, double sump, bool onSurface = false)
    {
        var id = ObjectId.Null;
        // The rim goes in as the z of the insertion point, and the new structure's id comes back
        // through the ref argument.
        C3dNetwork.AddStructureToNetwork(netId, ManholeFamilyId, FirstSize(ManholeFamilyId), new Point3d(x, y, rim), 0, ref id, false);
        var structure = (Structure)id.GetObject(OpenMode.ForWrite);
        structure.Name = name;
        // The sump is set on the created structure, not passed to the helper.
        structure.SumpElevation = sump;
        // Only structures created with onSurface reference the Ground surface.
        if (onSurface) structure.RefSurfaceId = SurfaceId;
        return id;
    }

    public ObjectId AddPipe(ObjectId netId, string name, Point3d start, Point3d end, ObjectId startStructure, ObjectId endStructure, int size = 0)
    {
        var id = ObjectId.Null;
        C3dNetwork.AddLinePipeToNetwork(netId, RoundPipeFamilyId, FirstSize(RoundPipeFamilyId, size), new LineSegment3d(start, end), ref id, false);
        ((Pipe)id.GetObject(OpenMode.ForWrite)).Name = name;
        // Connects after naming: the start end to startStructure and the end end to endStructure.
        C3dPipe.ConnectPipeToStructures(id, startStructure, endStructure);
        return id;
    }
}
