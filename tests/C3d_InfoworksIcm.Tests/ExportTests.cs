/*
 * Exercises the ICM export end to end. Site builds a pipe network in a StandInDrawing,
 * ExportViewModel sets up VmIcmExport from Commands.icmSettings as the command does, PerformExport
 * writes the CSV, and ReadTables parses it back into tables keyed by their ObjectTable value. The
 * tests check the node and conduit tables, arc sampling, network error codes before and after the
 * configuration is saved, generated nodes at free pipe ends, feet units and the error log.
 * ConfigurationTests.ConfigureAndSave and the static log folders in Constructors are shared state,
 * so the log test restores the folders it changes.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using C3d_InfoworksIcm_Core.IcmCsvHandler;
using C3d_InfoworksIcm_Core.IcmEnums;
using C3d_InfoworksIcm_Core.Logger;
using C3d_InfoworksIcm_CoreC3d;
using C3d_InfoworksIcm_CoreC3d.ViewModels;
using C3dNetwork = C3d_InfoworksIcm_CoreC3d.C3D.Network;
using Xunit;
using static C3d_InfoworksIcm_Core.IcmEnums.ErrorCodeEnums;

namespace C3d_InfoworksIcm.Tests;

/// <summary>
/// IcmExport: a pipe network of a stand-in drawing written to the CSV file.
/// </summary>
public class ExportTests
{
    /// <summary>
    /// Four manholes (MH1 on the surface) and four pipes: P1 and P2 both leave MH1, P3 is an arc
    /// from MH2 to MH4 about (80,10), and P4 leaves MH3 for an end with no structure.
    /// </summary>
    internal static (StandInDrawing drawing, ObjectId netId) Site(bool metric = true, bool configure = true)
    {
        // The flag picks metric or feet units, which later decide the units row of each table.
        var d = new StandInDrawing(metric);
        // Skipping the configuration lets a test see the network's error code before any
        // configuration has been saved.
        if (configure) ConfigurationTests.ConfigureAndSave();
        var net = d.AddNetwork("Storm A");
        var mh1 = d.AddManhole(net, "MH1", 10, 10, 51.0, 48.0, onSurface: true);
        var mh2 = d.AddManhole(net, "MH2", 50, 10, 50.5, 47.5);
        var mh3 = d.AddManhole(net, "MH3", 10, 50, 50.8, 47.8);
        var mh4 = d.AddManhole(net, "MH4", 80, 40, 50.2, 47.0);
        d.AddPipe(net, "P1", new Point3d(10, 10, 48.15), new Point3d(50, 10, 47.75), mh1, mh2);
        // size: 1 picks the family's second size, which the export writes as 450 where P1 writes
        // 300.
        d.AddPipe(net, "P2", new Point3d(10, 10, 48.2), new Point3d(10, 50, 47.9), mh1, mh3, size: 1);
        var p3 = ObjectId.Null;
        // The third point lies on the circle of radius 30 about (80,10), halfway between the ends,
        // so P3 runs a quarter circle from (50,10) to (80,40).
        C3dNetwork.AddCurvePipeToNetwork(net, d.RoundPipeFamilyId, d.FirstSize(d.RoundPipeFamilyId),
            new PipeCurveGeometry(new Point3d(50, 10, 47.6), new Point3d(80, 40, 47.2), new Point3d(80 - 30 / Math.Sqrt(2), 10 + 30 / Math.Sqrt(2), 47.4)), ref p3, false);
        ((Pipe)p3.GetObject(OpenMode.ForWrite)).Name = "P3";
        // P3 is named before it is connected, and the exported asset_id and error messages refer
        // to it as P3.
        C3d_InfoworksIcm_CoreC3d.C3D.Pipe.ConnectPipeToStructures(p3, mh2, mh4);
        // A null end structure leaves the far end of P4 free, and the export fills that end with a
        // generated node.
        d.AddPipe(net, "P4", new Point3d(10, 50, 47.85), new Point3d(10, 80, 47.5), mh3, ObjectId.Null);
        return (d, net);
    }

    /// <summary>
    /// Builds the view model as the IcmExport command does.
    /// </summary>
    internal static VmIcmExport ExportViewModel() => new VmIcmExport
    {
        CurvePipeMode = Commands.icmSettings.ExportCurvePipeMode,
        CurveSegmentationFactor = Commands.icmSettings.ExportCurveSegmentationFactor,
        CurveTesselationFactor = Commands.icmSettings.ExportCurveTesselationFactor
    };

    /// <summary>
    /// The tables of a CSV file, each as its header, description and units rows and its data rows
    /// keyed by header.
    /// </summary>
    internal static Dictionary<string, (List<string> headers, List<string> descriptions, List<string> units, List<Dictionary<string, string>> rows)> ReadTables(string path)
    {
        var tables = new Dictionary<string, (List<string>, List<string>, List<string>, List<Dictionary<string, string>>)>();
        var lines = File.ReadAllLines(path);
        for (int i = 0; i < lines.Length; i++)
        {
            // A table begins at each line starting with ObjectTable; the next two lines are its
            // description and units rows, and data rows follow until the next ObjectTable line or
            // the end of the file.
            if (!lines[i].StartsWith("ObjectTable")) continue;
            var headers = CsvReader.SplitCsvLine(lines[i]).ToList();
            var rows = new List<Dictionary<string, string>>();
            int j = i + 3;
            for (; j < lines.Length && !lines[j].StartsWith("ObjectTable"); j++)
            {
                var cells = CsvReader.SplitCsvLine(lines[j]);
                // Zip pairs each header with its cell and stops at the shorter of the two lists.
                rows.Add(headers.Zip(cells).ToDictionary(p => p.First, p => p.Second));
            }
            // The table is keyed by the ObjectTable cell of its first data row, so every table
            // must have at least one data row.
            tables[rows[0]["ObjectTable"]] = (headers, CsvReader.SplitCsvLine(lines[i + 1]).ToList(), CsvReader.SplitCsvLine(lines[i + 2]).ToList(), rows);
            // Setting i to j - 1 makes the loop's increment land on the next ObjectTable line.
            i = j - 1;
        }
        return tables;
    }

    /// <summary>
    /// Strips the braces and parses the comma-separated numbers, so "{10,10,50,10}" gives 10, 10,
    /// 50, 10.
    /// </summary>
    private static double[] Points(string cell) =>
        cell.Trim('{', '}').Split(',').Select(double.Parse).ToArray();

    [Fact]
    public void IcmExport_WritesTheNodeTableThenTheConduitTable()
    {
        var (drawing, _) = Site();
        var vm = ExportViewModel();
        // With one network in the drawing that network is selected, and the CSV path defaults to
        // the drawing folder plus the network name.
        Assert.Equal("Storm A", vm.SelectedPipeNetwork.Name);
        Assert.Equal(Path.Combine(drawing.Folder, "Storm A.csv"), vm.CsvWriteFullPath);
        vm.CmdProceed.Execute(null);
        Assert.True(vm.ProceedProcess);

        vm.PerformExport();

        var lines = File.ReadAllLines(vm.CsvWriteFullPath);
        Assert.StartsWith("ObjectTable,node_id,", lines[0]);
        Assert.StartsWith("FieldDescription,Node ID,", lines[1]);
        var tables = ReadTables(vm.CsvWriteFullPath);
        // The node table comes before the conduit table, and no other table is written.
        Assert.Equal(new[] { "hw_node", "hw_conduit" }, tables.Keys);

        var nodes = tables["hw_node"];
        Assert.Equal("m AD", nodes.units[nodes.headers.IndexOf("chamber_roof")]);
        // The four structures are followed by IcmTempNode1, which is generated at P4's free end,
        // (10,80).
        Assert.Equal(new[] { "MH1", "MH2", "MH3", "MH4", "IcmTempNode1" }, nodes.rows.Select(r => r["node_id"]));
        var mh1 = nodes.rows[0];
        Assert.Equal(("Manhole", "Lost", "Combined"), (mh1["node_type"], mh1["flood_type"], mh1["system_type"]));
        Assert.Equal(("10", "10", "51", "48"), (mh1["x"], mh1["y"], mh1["chamber_roof"], mh1["chamber_floor"]));
        Assert.Equal(50.1, double.Parse(mh1["ground_level"]), 6);
        Assert.Equal(("Storm A", "Concentric Manhole", "1200 dia"), (mh1["user_text_3"], mh1["user_text_4"], mh1["user_text_5"]));
        var generated = nodes.rows[4];
        Assert.Equal(("10", "80", "GeneratedManhole"), (generated["x"], generated["y"], generated["flood_type"]));

        var conduits = tables["hw_conduit"];
        Assert.Equal(("mm", "m AD", "Width"), (conduits.units[conduits.headers.IndexOf("conduit_width")], conduits.units[conduits.headers.IndexOf("us_invert")], conduits.descriptions[conduits.headers.IndexOf("conduit_width")]));
        var byName = conduits.rows.ToDictionary(r => r["asset_id"]);
        Assert.Equal(4, byName.Count);
        // link_suffix numbers the pipes that leave the same upstream node: P1 and P2 both leave
        // MH1 and get 1 and 2.
        Assert.Equal(("MH1", "MH2", "1"), (byName["P1"]["us_node_id"], byName["P1"]["ds_node_id"], byName["P1"]["link_suffix"]));
        Assert.Equal(("MH1", "MH3", "2"), (byName["P2"]["us_node_id"], byName["P2"]["ds_node_id"], byName["P2"]["link_suffix"]));
        Assert.Equal(("MH3", "IcmTempNode1"), (byName["P4"]["us_node_id"], byName["P4"]["ds_node_id"]));
        Assert.Equal(("300", "300", "CIRC", "Concr", "Conduit"), (byName["P1"]["conduit_height"], byName["P1"]["conduit_width"], byName["P1"]["shape"], byName["P1"]["conduit_material"], byName["P1"]["link_type"]));
        Assert.Equal("450", byName["P2"]["conduit_height"]);
        // Each invert is the pipe's end elevation less half of its 300 mm size: 48.15 - 0.15 =
        // 48.0 upstream and 47.75 - 0.15 = 47.6 downstream.
        Assert.Equal(48.0, double.Parse(byName["P1"]["us_invert"]), 6);
        Assert.Equal(47.6, double.Parse(byName["P1"]["ds_invert"]), 6);
        Assert.Equal(new double[] { 10, 10, 50, 10 }, Points(byName["P1"]["point_array"]));
        // For the arc pipe, user_number_1 holds the radius, 30.
        Assert.Equal(30, double.Parse(byName["P3"]["user_number_1"]), 6);

        // The message counts five nodes, including the generated one, and four conduits.
        Assert.Equal(string.Format(C3d_InfoworksIcm_CoreUi.Localization.Translation.ExportOutputMessage, 5, 4, vm.CsvWriteFullPath), vm.OutputMessage);
        Assert.Contains(vm.ExportPipeErrors, e => e.StartsWith("P4:") && e.Contains("IcmTempNode1"));
        // The error count is the sum of the pipe errors and the structure errors.
        Assert.Equal(string.Format(C3d_InfoworksIcm_CoreUi.Localization.Translation.ExportErrorMessage, vm.ExportPipeErrors.Count + vm.ExportStructureErrors.Count), vm.ErrorMessage);
    }

    private static List<double[]> CurvePoints(VmIcmExport vm)
    {
        var row = ReadTables(vm.CsvWriteFullPath)["hw_conduit"].rows.Single(r => r["asset_id"] == "P3");
        var values = Points(row["point_array"]);
        // user_number_2 and user_number_3 hold the arc's midpoint, which is the third point given
        // to P3 in Site.
        Assert.Equal(80 - 30 / Math.Sqrt(2), double.Parse(row["user_number_2"]), 6);
        Assert.Equal(10 + 30 / Math.Sqrt(2), double.Parse(row["user_number_3"]), 6);
        // Chunk(2) turns the flat list of numbers into x,y pairs.
        return values.Chunk(2).ToList();
    }

    [Fact]
    public void CurvedPipe_IsSampledAlongItsArc_FromTheLowerEnd_InBothCurveModes()
    {
        Site();
        var vm = ExportViewModel();
        vm.PerformExport();
        var tessellated = CurvePoints(vm);

        var segmentedVm = ExportViewModel();
        // The first export keeps CurvePipeMode from the settings and is called tessellated here;
        // false selects the segmented mode.
        segmentedVm.CurvePipeMode = false;
        segmentedVm.CsvWriteFileName = "segmented.csv";
        // A different file name and full path make the second export write its own file.
        segmentedVm.CsvWriteFullPath = Path.Combine(segmentedVm.CsvWriteDirectory, "segmented.csv");
        segmentedVm.PerformExport();
        var segmented = CurvePoints(segmentedVm);

        Assert.Equal(49, tessellated.Count);
        Assert.InRange(segmented.Count, 6, 7);
        foreach (var points in new[] { tessellated, segmented })
        {
            // Both lists start at (80,40), whose elevation 47.2 is lower than the 47.6 at (50,10),
            // and both finish at (50,10).
            Assert.Equal(new double[] { 80, 40 }, points[0]);
            Assert.Equal(new double[] { 50, 10 }, points[^1]);
            // Every point is 30 from the centre (80,10), so the points lie on the arc rather than
            // on its chord.
            Assert.All(points, p => Assert.Equal(30, Math.Sqrt((p[0] - 80) * (p[0] - 80) + (p[1] - 10) * (p[1] - 10)), 6));
            var angles = points.Select(p => Math.Atan2(p[1] - 10, p[0] - 80)).ToList();
            // Angles about the centre rise from π/2 at (80,40) to π at (50,10), so each point must
            // lie further along the arc than the one before it.
            Assert.True(angles.Zip(angles.Skip(1)).All(a => a.Second > a.First), "the points run along the arc in order");
        }
    }

    [Fact]
    public void NetworkErrorCodes_FollowTheSavedConfiguration()
    {
        var (drawing, net) = Site(configure: false);
        // Before any configuration is saved, the network reports PartListError.
        Assert.Equal(IcmNetworkItemError.PartListError, ExportViewModel().PipeNetworks.Single().ErrorCode);

        ConfigurationTests.ConfigureAndSave();
        Assert.Equal(IcmNetworkItemError.None, ExportViewModel().PipeNetworks.Single().ErrorCode);

        // Adds a pipe family that the saved configuration has no mapping for.
        var pvc = drawing.AddFamily(drawing.PartsListId, "PVC Pipe", DomainType.Pipe, PartType.Pipe, SweptShapeType.Round, StandInDrawing.Size("150 mm", PartContextType.Height, 150));
        var pipeId = drawing.Get<Network>(net).GetPipeIds()[0];
        ((Pipe)pipeId.GetObject(OpenMode.ForWrite)).SwapPartFamilyAndSize(pvc, drawing.FirstSize(pvc));
        var vm = ExportViewModel();
        // A part in an unmapped family makes the network report PartMappingError, yet the export
        // still runs.
        Assert.Equal(IcmNetworkItemError.PartMappingError, vm.PipeNetworks.Single().ErrorCode);

        vm.PerformExport();
        var row = ReadTables(vm.CsvWriteFullPath)["hw_conduit"].rows.Single(r => r["user_text_4"] == "PVC Pipe");
        // The unmapped pipe is still written with a shape but with an empty material, and its
        // family name appears in the pipe errors.
        Assert.Equal(("CIRC", ""), (row["shape"], row["conduit_material"]));
        Assert.Contains(vm.ExportPipeErrors, e => e.Contains("PVC Pipe"));
    }

    [Fact]
    public void APipeEndWithNoStructure_GetsAGeneratedNodeAtThatEnd()
    {
        var (drawing, net) = Site();
        // Index 3 is MH4, the fourth structure added in Site.
        var mh4 = drawing.Get<Network>(net).GetStructureIds()[3];
        // P5 has no start structure, so its upstream end is free.
        drawing.AddPipe(net, "P5", new Point3d(90, 90, 48.5), new Point3d(80, 40, 47.3), ObjectId.Null, mh4);
        var vm = ExportViewModel();
        vm.PerformExport();

        var tables = ReadTables(vm.CsvWriteFullPath);
        var p5 = tables["hw_conduit"].rows.Single(r => r["asset_id"] == "P5");
        // The generated name counts on from IcmTempNode1, which is already used at P4's free end.
        Assert.Equal(("IcmTempNode2", "MH4"), (p5["us_node_id"], p5["ds_node_id"]));
        var node = tables["hw_node"].rows.Single(r => r["node_id"] == "IcmTempNode2");
        // The generated node sits at P5's start point and is marked GeneratedManhole in
        // flood_type.
        Assert.Equal(("90", "90", "Manhole", "GeneratedManhole"), (node["x"], node["y"], node["node_type"], node["flood_type"]));
        Assert.Contains(string.Format(C3d_InfoworksIcm_CoreUi.Localization.Translation.Error_MissingUpstreamStructure, "P5", "IcmTempNode2"), vm.ExportPipeErrors);
    }

    [Fact]
    public void AFeetDrawing_WritesInchesAndFeet()
    {
        Site(metric: false);
        var vm = ExportViewModel();
        vm.PerformExport();

        var tables = ReadTables(vm.CsvWriteFullPath);
        var nodes = tables["hw_node"];
        // A feet drawing writes ft for coordinates and ft AD for levels.
        Assert.Equal(("ft", "ft AD"), (nodes.units[nodes.headers.IndexOf("x")], nodes.units[nodes.headers.IndexOf("chamber_roof")]));
        var conduits = tables["hw_conduit"];
        Assert.Equal(("in", "ft AD", "ft"), (conduits.units[conduits.headers.IndexOf("conduit_height")], conduits.units[conduits.headers.IndexOf("us_invert")], conduits.units[conduits.headers.IndexOf("point_array")]));
        var p1 = conduits.rows.Single(r => r["asset_id"] == "P1");
        // The sizes are still written as 300, now in inches.
        Assert.Equal(("300", "300"), (p1["conduit_height"], p1["conduit_width"]));
        // Half of 300 in is 150 in, which is 12.5 ft, so the upstream invert is 48.15 - 12.5.
        Assert.Equal(48.15 - 12.5, double.Parse(p1["us_invert"]), 6);
    }

    [Fact]
    public void ExportLog_ListsTheRunAndItsMessages_InTheDrawingFolderOrTheFallback()
    {
        var (drawing, _) = Site();
        var vm = ExportViewModel();
        vm.PerformExport();

        // Writes one IcmExportErrorLog file into the drawing's folder.
        Logger.AddToExportErrorLog(vm.SelectedPipeNetwork.Name, vm.CsvWriteFullPath, drawing.Doc.Name, vm.ExportPipeErrors, vm.ExportStructureErrors);
        var log = File.ReadAllLines(Assert.Single(Directory.GetFiles(drawing.Folder, "IcmExportErrorLog*.log")));
        Assert.Equal("Export Error Log", log[0]);
        Assert.Contains("Dwg File Name: Site.dwg", log);
        Assert.Contains("Csv File Path: " + vm.CsvWriteFullPath, log);
        Assert.Contains("Exporting Network: Storm A", log);
        var pipeErrors = Array.IndexOf(log, "Pipe Errors: ");
        var structureErrors = Array.IndexOf(log, "Structure Errors: ");
        // The pipe error section follows the header lines and comes before the structure error
        // section.
        Assert.True(0 < pipeErrors && pipeErrors < structureErrors);
        // Each error is indented four spaces under its section heading.
        Assert.Contains("    " + vm.ExportPipeErrors[0], log.Skip(pipeErrors).Take(structureErrors - pipeErrors));
        Assert.Contains("    " + vm.ExportStructureErrors[0], log.Skip(structureErrors));

        var fallback = Directory.CreateTempSubdirectory("icm-logs-").FullName;
        // The static log folders are saved so that the finally block can restore them for later
        // tests.
        var (logFolder, errorFolder) = (C3d_InfoworksIcm_Core.Constructors.LogFileDirectory, C3d_InfoworksIcm_Core.Constructors.ErrorLogDirectory);
        try
        {
            C3d_InfoworksIcm_Core.Constructors.LogFileDirectory = fallback;
            // Pointing the error log folder at a folder that does not exist sends the log to
            // LogFileDirectory instead.
            C3d_InfoworksIcm_Core.Constructors.ErrorLogDirectory = Path.Combine(drawing.Folder, "missing");
            Logger.AddToExportErrorLog("Storm A", vm.CsvWriteFullPath, drawing.Doc.Name, vm.ExportPipeErrors, vm.ExportStructureErrors);
            Assert.Single(Directory.GetFiles(fallback, "IcmExportErrorLog*.log"));
        }
        finally
        {
            (C3d_InfoworksIcm_Core.Constructors.LogFileDirectory, C3d_InfoworksIcm_Core.Constructors.ErrorLogDirectory) = (logFolder, errorFolder);
        }
    }
}
