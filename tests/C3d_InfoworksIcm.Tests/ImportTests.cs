/*
 * Runs the ICM import the way Commands.IcmImport does, through RunImport, on CSV files from the
 * Data folder or written in place, then reads the resulting networks back from the drawing. The
 * tests cover a new network with structures, pipes split at point-array vertices and property
 * sets, and an update of an exported network. They also cover a new network name that is made free
 * and valid, and the fallback family used when the CSV names no family that matches. NetworkNamed
 * and Parts look networks and parts up by name, so each name must be unique.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using C3d_InfoworksIcm_Core;
using C3d_InfoworksIcm_Core.IcmEnums;
using C3d_InfoworksIcm_Core.Logger;
using C3d_InfoworksIcm_CoreC3d;
using C3d_InfoworksIcm_CoreC3d.ACA;
using C3d_InfoworksIcm_CoreC3d.ACAD;
using C3d_InfoworksIcm_CoreUi.Localization;
using C3d_InfoworksIcm_CoreUi.ViewModels;
using Xunit;

namespace C3d_InfoworksIcm.Tests;

/// <summary>
/// IcmImport: a CSV file of hw_node and hw_conduit rows read into a stand-in drawing.
/// </summary>
public class ImportTests
{
    /// <summary>
    /// Data files are looked up under Data beside the test assembly.
    /// </summary>
    private static string Data(string name) => Path.Combine(AppContext.BaseDirectory, "Data", name);

    /// <summary>
    /// What Commands.IcmImport does around its windows: the view model as it builds it, the file
    /// chosen and the import proceeded, the property sets made, the import, the log and the
    /// property data.
    /// </summary>
    private static VmIcmImport RunImport(string csvPath, Action<VmIcmImport> choose = null)
    {
        // CreateAndImportPropertySets comes from the saved settings, as it does in the command.
        var vm = new VmIcmImport { CreateAndImportPropertySets = Commands.icmSettings.ImportCreateAndImportPropertySets };
        vm.DocName = Commands.doc.Name;
        vm.CsvReadPath = csvPath;
        // The optional callback sets choices such as update mode before the import proceeds.
        choose?.Invoke(vm);
        vm.CmdProceed.Execute(null);
        Assert.True(vm.ExitWithoutImport);

        if (vm.CreateAndImportPropertySets)
        {
            // The definitions are built from NodePropertyList and ConduitPropertyList as the view
            // model holds them after proceeding.
            PropertySetHelpers.CreatePropertySet("IcmNodeData", "ICM Node Data", "AeccDbStructure");
            PropertySetHelpers.CreatePropertySetDefinitions("IcmNodeData", vm.NodePropertyList);
            PropertySetHelpers.CreatePropertySet("IcmConduitData", "ICM Conduit Data", "AeccDbPipe");
            PropertySetHelpers.CreatePropertySetDefinitions("IcmConduitData", vm.ConduitPropertyList);
        }
        vm.PerformImport();

        // In update mode the log names the network being updated; otherwise it names the new
        // network.
        Logger.AddToImportErrorLog(vm.ImportMode ? vm.UpdateNetworkName : vm.NetworkName, vm.CsvReadPath, Commands.doc.Name, vm.ImportPipeErrors, vm.ImportStructureErrors);
        if (vm.CreateAndImportPropertySets)
        {
            // Property data goes onto the parts only after PerformImport has made them.
            PropertySetHelpers.ApplyPropertySetDataOnEntities(vm);
        }
        return vm;
    }

    private static Network NetworkNamed(StandInDrawing d, string name) =>
        d.Civil.GetPipeNetworkIds().Select(d.Get<Network>).Single(n => n.Name == name);

    /// <summary>
    /// ToDictionary throws on a duplicate name, so part names must be unique in the network.
    /// </summary>
    private static Dictionary<string, T> Parts<T>(StandInDrawing d, ObjectIdCollection ids) where T : Part =>
        ids.Select(d.Get<T>).ToDictionary(p => p.Name);

    [Fact]
    public void IcmImport_MakesANewNetworkWithStructuresPipesAndPropertySets()
    {
        var drawing = new StandInDrawing();
        ConfigurationTests.ConfigureAndSave();
        // The current view is kept so the test can show later that the import zooms.
        var view = Commands.ed.GetCurrentView();

        var vm = RunImport(Data("network.csv"));

        Assert.False(vm.ExitWithoutImport);
        // The new network takes its name from the CSV file name.
        Assert.Equal("network", vm.NetworkName);
        Assert.Equal("{140,200,150,220,140,240}", vm.IcmObjects.ConduitList[1].PointArray);
        Assert.Equal(ConduitShape.CIRC, vm.IcmObjects.ConduitList[1].Shape);
        Assert.Equal(new[] { "node_id", "node_type" }, vm.NodePropertyList.Take(2).Select(p => p.PropertyName));
        Assert.Equal("Node type", vm.NodePropertyList[1].PropertyDesc);

        var network = NetworkNamed(drawing, "network");
        Assert.Equal(drawing.PartsListId, network.PartsListId);
        var structures = Parts<Structure>(drawing, network.GetStructureIds());
        // IcmPipeStructure1 is generated at the inner vertex of N2.1's point array.
        Assert.Equal(new[] { "N1", "N2", "N3", "IcmPipeStructure1" }, structures.Keys);
        var n1 = structures["N1"];
        Assert.Equal((100.0, 200.0, 55.0, 52.0), (n1.Position.X, n1.Position.Y, n1.RimElevation, n1.SumpElevation));
        Assert.Equal(("Concentric Manhole", "1200 dia"), (n1.PartFamilyName, n1.PartSizeName));
        Assert.Equal("Null Structure", structures["N3"].PartFamilyName);

        var pipes = Parts<Pipe>(drawing, network.GetPipeIds());
        Assert.Equal(new[] { "C1", "N2.1", "IcmPipeSegment2" }, pipes.Keys);
        var c1 = pipes["C1"];
        Assert.Equal(("Concrete Pipe", "450 mm"), (c1.PartFamilyName, c1.PartSizeName));
        Assert.Equal((structures["N1"].ObjectId, structures["N2"].ObjectId), (c1.StartStructureId, c1.EndStructureId));
        // The pipe's start elevation is its 52 invert plus half of its 450 mm size: 52 + 0.225.
        Assert.Equal(52.225, c1.StartPoint.Z, 6);
        Assert.Equal(51.725, c1.EndPoint.Z, 6);
        // The three points in N2.1's point array give two pipes: N2.1 runs to the inner vertex
        // (150,220), and IcmPipeSegment2 runs from there to N3.
        var (first, second) = (pipes["N2.1"], pipes["IcmPipeSegment2"]);
        Assert.Equal((structures["N2"].ObjectId, structures["IcmPipeStructure1"].ObjectId, structures["N3"].ObjectId), (first.StartStructureId, first.EndStructureId, second.EndStructureId));
        Assert.Equal((150.0, 220.0), (first.EndPoint.X, first.EndPoint.Y));
        Assert.Equal(51.35 + 0.15, first.EndPoint.Z, 6);
        // XData "N2.1:1" ties the added segment and the added structure to the conduit they came
        // from, while C1 is one piece and carries none.
        Assert.Equal("N2.1:1", XData.GetMultiSegmentObjectData(second.ObjectId));
        Assert.Equal("N2.1:1", XData.GetMultiSegmentObjectData(structures["IcmPipeStructure1"].ObjectId));
        Assert.Null(XData.GetMultiSegmentObjectData(c1.ObjectId));

        Assert.Equal("N1", PropertySetHelpers.GetPropertySetDefinitionValueFromEntity(n1.ObjectId, Constructors.StructurePropertySetName, "node_id"));
        Assert.Equal("Lost", PropertySetHelpers.GetPropertySetDefinitionValueFromEntity(n1.ObjectId, Constructors.StructurePropertySetName, "flood_type"));
        // The invert comes back as the text "52".
        Assert.Equal("52", PropertySetHelpers.GetPropertySetDefinitionValueFromEntity(c1.ObjectId, Constructors.PipePropertySetName, "us_invert"));
        // The generated structure has no CSV row and carries no property set.
        Assert.Empty(PropertyDataServices.GetPropertySets(structures["IcmPipeStructure1"]));

        Assert.Empty(vm.ImportStructureErrors.Concat(vm.ImportPipeErrors));
        // The imported lists hold only the parts read from CSV rows, not the generated ones.
        Assert.Equal(new[] { "N1", "N2", "N3" }, vm.IcmImportedNodes.Select(n => n.Name));
        Assert.Equal(new[] { "C1", "N2.1" }, vm.IcmImportedConduits.Select(n => n.Name));
        // Three structures and two pipes are reported, so the generated parts are not counted.
        Assert.Equal(string.Format(C3d_InfoworksIcm_CoreUi.Localization.Translation.ImportOutputStructMessage, 3, 0), vm.OutputStructMessage);
        Assert.Equal(string.Format(C3d_InfoworksIcm_CoreUi.Localization.Translation.ImportOutputPipeMessage, 2, 0), vm.OutputPipeMessage);
        // The error log is written even when there are no errors.
        Assert.Single(Directory.GetFiles(drawing.Folder, "IcmImportErrorLog*.log"));
        var zoomed = Commands.ed.GetCurrentView();
        Assert.NotEqual(view.CenterPoint, zoomed.CenterPoint);
        Assert.Equal((124.75, 220.0), (zoomed.CenterPoint.X, zoomed.CenterPoint.Y));

        // Another run into the same network: its temporary names are taken, so they get a suffix.
        var more = Path.Combine(drawing.Folder, "more.csv");
        // Changing N2's link suffix from 1 to 2 makes that row a different conduit, so it is built
        // again with its own segment and structure.
        File.WriteAllText(more, File.ReadAllText(Data("network.csv")).Replace("hw_conduit,N2,1,", "hw_conduit,N2,2,"));
        RunImport(more, v => (v.ImportMode, v.UpdateNetworkName) = (true, "network"));
        // Generated names that already exist in the network get " - (1)" appended.
        Assert.Contains("IcmPipeStructure1 - (1)", Parts<Structure>(drawing, network.GetStructureIds()).Keys);
        Assert.Contains("IcmPipeSegment2 - (1)", Parts<Pipe>(drawing, network.GetPipeIds()).Keys);
    }

    [Fact]
    public void UpdateMode_ChangesTheExportedNetwork_AndANewNetworkGetsAFreeValidName()
    {
        // The exported Site file is edited and then imported back in update mode.
        var (drawing, _) = ExportTests.Site();
        var export = ExportTests.ExportViewModel();
        export.PerformExport();
        var lines = File.ReadAllLines(export.CsvWriteFullPath).ToList();
        int mh2 = lines.FindIndex(l => l.StartsWith("hw_node,MH2,"));
        // MH2's roof level changes from 50.5 to 50.9, so the update must move its rim.
        lines[mh2] = lines[mh2].Replace(",50.5,", ",50.9,");
        var conduitHeaders = C3d_InfoworksIcm_Core.IcmCsvHandler.CsvReader.SplitCsvLine(lines.First(l => l.StartsWith("ObjectTable,system_type")));
        int p1 = lines.FindIndex(l => l.Contains(",P1,"));
        var cells = C3d_InfoworksIcm_Core.IcmCsvHandler.CsvReader.SplitCsvLine(lines[p1]);
        cells[Array.IndexOf(conduitHeaders, "conduit_height")] = "600";
        cells[Array.IndexOf(conduitHeaders, "conduit_width")] = "600";
        cells[Array.IndexOf(conduitHeaders, "user_text_4")] = "";
        // SplitCsvLine returns the point array without its quotes, and the cells are rejoined with
        // plain commas, so the array is quoted again to stay one cell.
        cells[Array.IndexOf(conduitHeaders, "point_array")] = "\"" + cells[Array.IndexOf(conduitHeaders, "point_array")] + "\"";
        lines[p1] = string.Join(",", cells);
        File.WriteAllLines(export.CsvWriteFullPath, lines);

        var vm = RunImport(export.CsvWriteFullPath, v => v.ImportMode = true);

        // The updated network keeps its name, while the name proposed for a new network skips the
        // taken Storm A and becomes Storm A (1).
        Assert.Equal(("Storm A", "Storm A (1)"), (vm.UpdateNetworkName, vm.NetworkName));
        var network = NetworkNamed(drawing, "Storm A");
        var structures = Parts<Structure>(drawing, network.GetStructureIds());
        // The structures keep their names and no structure is added.
        Assert.Equal(new[] { "MH1", "MH2", "MH3", "MH4", "IcmTempNode1" }, structures.Keys);
        Assert.Equal(50.9, structures["MH2"].RimElevation, 6);
        var pipes = Parts<Pipe>(drawing, network.GetPipeIds());
        Assert.Equal(4, pipes.Count);
        // P1 takes the 600 mm size from its edited height and width.
        Assert.Equal("600 mm", pipes["P1"].PartSizeName);
        // P1's upstream invert stays at 48.0, so its start rises to half of 600 mm above that
        // invert.
        Assert.Equal(48.0 + 0.3, pipes["P1"].StartPoint.Z, 6);
        Assert.Equal(string.Format(C3d_InfoworksIcm_CoreUi.Localization.Translation.ImportOutputStructMessage, 1, 4), vm.OutputStructMessage);
        Assert.Equal(string.Format(C3d_InfoworksIcm_CoreUi.Localization.Translation.ImportOutputPipeMessage, 0, 4), vm.OutputPipeMessage);

        // The file name contains ; and ', which network names cannot hold.
        var invalidName = Path.Combine(drawing.Folder, "Storm;A'.csv");
        File.Copy(export.CsvWriteFullPath, invalidName);
        var renamed = RunImport(invalidName);
        // Those two characters are removed, giving StormA.
        Assert.Equal("StormA", renamed.NetworkName);
        var curved = Parts<Pipe>(drawing, NetworkNamed(drawing, "StormA").GetPipeIds())["P3"];
        // P3 comes back as an arc whose midpoint is the exported midpoint on the circle about
        // (80,10).
        Assert.Equal(SubEntityType.CurvedLine, curved.SubEntityType);
        var mid = curved.Curve2d.EvaluatePoint(0.5);
        Assert.Equal(80 - 30 / Math.Sqrt(2), mid.X, 6);
        Assert.Equal(10 + 30 / Math.Sqrt(2), mid.Y, 6);
    }

    [Fact]
    public void UnknownFamilies_FallBackToTheFirstFamily_AndAFileWithoutConduitsImportsItsNodes()
    {
        var drawing = new StandInDrawing();
        ConfigurationTests.ConfigureAndSave();
        var path = Path.Combine(drawing.Folder, "outfall.csv");
        // The file has only a node table, so no conduit property list is made.
        File.WriteAllLines(path, new[]
        {
            "ObjectTable,node_id,node_type,x,y,chamber_floor,chamber_roof,flood_type,user_text_4",
            "FieldDescription,Node ID,Node type,x,y,Chamber floor level,Chamber roof level,Flood type,User text 4",
            "NativeUnits,,,m,m,m AD,m AD,,",
            "hw_node,OUT1,Outfall,5,5,40,42,,Headwall",
            "hw_node,OUT2,Outfall,6,6,40,42,Sealed,",
            "hw_node,MH9,Break,7,7,40,42,Stored,Cast Iron Gully",
        });

        var vm = RunImport(path);

        Assert.Empty(vm.ConduitPropertyList);
        var structure = Parts<Structure>(drawing, NetworkNamed(drawing, "outfall").GetStructureIds())["OUT1"];
        Assert.Equal("Concentric Manhole", structure.PartFamilyName);
        // OUT1 names an unknown family and falls back to Concentric Manhole. OUT2 names no family,
        // and no family matches its node type and flood type. MH9 also falls back, but to Null
        // Structure.
        Assert.Equal(new[]
        {
            string.Format(Translation.Error_ImportFamilyNotFound, "OUT1", "Headwall", "Concentric Manhole"),
            string.Format(Translation.Error_ImportNoFamilyMatch, "OUT2", "Outfall", "Sealed", "Concentric Manhole"),
            string.Format(Translation.Error_ImportFamilyNotFound, "MH9", "Cast Iron Gully", "Null Structure"),
        }, vm.ImportStructureErrors);

        // Appending a conduit table makes the second import build pipes, into a network named
        // outfall (1) because outfall is taken.
        File.AppendAllLines(path, new[]
        {
            "ObjectTable,us_node_id,link_suffix,ds_node_id,shape,conduit_height,conduit_width,us_invert,ds_invert,conduit_material,user_text_4",
            "FieldDescription,US node ID,Link suffix,DS node ID,Shape ID,Height,Width,US invert level,DS invert level,Conduit material,User text 4",
            "NativeUnits,,,,,mm,mm,m AD,m AD,,",
            "hw_conduit,OUT1,1,OUT1,EGG,375,375,40,40,CONC,Vitrified Clay",
            "hw_conduit,OUT2,1,OUT1,EGG,300,300,40,40,CONC,",
            "hw_conduit,OUT2,2,OUT1,RECT,900,1200,40,40,CONC,Rect Culvert",
        });
        // A box family with separate width and height fields is matched on both.
        drawing.AddFamily(drawing.PartsListId, "Rect Culvert", DomainType.Pipe, PartType.Pipe, SweptShapeType.BoxCulvert,
            new PartSize { Name = "1200 x 600", SizeDataRecord = new PartDataRecord(new PartDataField(PartContextType.Width, 1200), new PartDataField(PartContextType.Height, 600)) },
            new PartSize { Name = "1200 x 900", SizeDataRecord = new PartDataRecord(new PartDataField(PartContextType.Width, 1200), new PartDataField(PartContextType.Height, 900)) });
        var withConduit = RunImport(path);
        var pipe = Parts<Pipe>(drawing, NetworkNamed(drawing, "outfall (1)").GetPipeIds())["OUT1.1"];
        // OUT1.1 names Vitrified Clay, which is not found, so the pipe falls back to Concrete
        // Pipe.
        Assert.Equal(("Concrete Pipe", "300 mm"), (pipe.PartFamilyName, pipe.PartSizeName));
        // Width 1200 and height 900 select "1200 x 900" rather than "1200 x 600".
        Assert.Equal("1200 x 900", Parts<Pipe>(drawing, NetworkNamed(drawing, "outfall (1)").GetPipeIds())["OUT2.2"].PartSizeName);
        Assert.Contains(string.Format(Translation.Error_ImportFamilyNotFound, "OUT1.1", "Vitrified Clay", "Concrete Pipe"), withConduit.ImportPipeErrors);
        // OUT2.1 names no family, and no family matches EGG with CONC.
        Assert.Contains(string.Format(Translation.Error_ImportNoFamilyMatch, "OUT2.1", "EGG", "CONC", "Concrete Pipe"), withConduit.ImportPipeErrors);
    }
}
