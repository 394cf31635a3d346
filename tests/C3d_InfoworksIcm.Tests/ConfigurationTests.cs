/*
 * Tests the parts-list mapping view model against a StandInDrawing. A fresh view model lists the
 * drawing's pipe and structure families as new. ConfigureAndSave maps them and saves them into the
 * drawing, and later view models read that back and compare it with the drawing. They flag added,
 * removed and renamed entries as well as incomplete mappings. Each test makes its StandInDrawing
 * first; the view models receive no drawing and are built only after it.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using C3d_InfoworksIcm_Core.IcmEnums;
using C3d_InfoworksIcm_CoreC3d.ViewModels;
using Xunit;
using static C3d_InfoworksIcm_Core.IcmEnums.ErrorCodeEnums;

namespace C3d_InfoworksIcm.Tests;

/// <summary>
/// IcmConfig: the part mapping configuration, read from and saved into the drawing.
/// </summary>
public class ConfigurationTests
{
    /// <summary>
    /// Maps every family of the drawing's list and saves, as a user does in the dialog.
    /// </summary>
    internal static VmIcmConfiguration ConfigureAndSave()
    {
        var vm = new VmIcmConfiguration();
        // In these tests, true goes where the saved lists are expected to be compared with the
        // drawing and flagged, and false where the saved mapping is only read back.
        vm.InitializeVm(true);
        var list = vm.PartsLists.Single();
        // Single throws when no family, or more than one, has the name, so this helper also
        // requires exactly one of each.
        list.PipeFamilies.Single(f => f.PartFamily == "Concrete Pipe").IcmShape = ConduitShape.CIRC;
        list.PipeFamilies.Single(f => f.PartFamily == "Concrete Pipe").IcmMaterial = "Concrete";
        list.PipeFamilies.Single(f => f.PartFamily == "Box Culvert").IcmShape = ConduitShape.RECT;
        list.PipeFamilies.Single(f => f.PartFamily == "Box Culvert").IcmMaterial = "CONC";
        foreach (var family in list.StructureFamilies)
        {
            // Null Structure becomes a Break node with Stored flooding and every other structure
            // family a Manhole with Lost flooding; the tests below expect these pairs back.
            family.IcmNodeType = family.PartFamily == "Null Structure" ? NodeType.Break : NodeType.Manhole;
            family.IcmFloodType = family.PartFamily == "Null Structure" ? FloodType.Stored : FloodType.Lost;
        }
        // CmdSave writes the mapping into the drawing; the tests use SaveToDwg when they save
        // again after edits.
        vm.CmdSave.Execute(null);
        return vm;
    }

    [Fact]
    public void IcmConfig_ListsNewFamilies_SavesMappings_AndReadsThemBack()
    {
        var drawing = new StandInDrawing();

        var vm = new VmIcmConfiguration();
        vm.InitializeVm(true);
        var list = Assert.Single(vm.PartsLists);
        Assert.Equal("Standard", list.Name);
        Assert.Equal(PartsListError.NewPartsList, list.ErrorCode);
        // The families are expected in this order: "Box Culvert" before "Concrete Pipe", and
        // "Concentric Manhole" before "Null Structure".
        Assert.Equal(new[] { "Box Culvert", "Concrete Pipe" }, list.PipeFamilies.Select(f => f.PartFamily));
        Assert.Equal(new[] { "Concentric Manhole", "Null Structure" }, list.StructureFamilies.Select(f => f.PartFamily));
        Assert.All(list.PipeFamilies, f => Assert.Equal(PipeFamilyError.NewFamily, f.ErrorCode));
        Assert.All(list.StructureFamilies, f => Assert.Equal(StructureFamilyError.NewFamily, f.ErrorCode));

        ConfigureAndSave();

        var reread = new VmIcmConfiguration();
        reread.InitializeVm(false);
        var saved = Assert.Single(reread.PartsLists);
        // The saved list is matched to the drawing's parts list through that list's handle string.
        Assert.Equal(C3d_InfoworksIcm_CoreC3d.C3D.PartsList.GetPartsListHandle(drawing.PartsListId), saved.Handle);
        var pipe = saved.PipeFamilies.Single(f => f.PartFamily == "Concrete Pipe");
        // "Concrete" was saved, yet "Concr", its first five characters, is expected back; "CONC"
        // is already short enough.
        Assert.Equal((ConduitShape.CIRC, "Concr"), (pipe.IcmShape, pipe.IcmMaterial));
        var manhole = saved.StructureFamilies.Single(f => f.PartFamily == "Concentric Manhole");
        Assert.Equal((NodeType.Manhole, FloodType.Lost), (manhole.IcmNodeType, manhole.IcmFloodType));
        var nullStructure = saved.StructureFamilies.Single(f => f.PartFamily == "Null Structure");
        // A Break node is expected to come back with its flood type read-only.
        Assert.Equal((NodeType.Break, FloodType.Stored, true), (nullStructure.IcmNodeType, nullStructure.IcmFloodType, nullStructure.FloodTypeReadOnly));
        Assert.Equal(PartsListError.None, saved.ErrorCode);
    }

    [Fact]
    public void Sync_AddsANewFamily_DropsARemovedOne_AndTakesANewListName()
    {
        var drawing = new StandInDrawing();
        ConfigureAndSave();
        // One family is erased and another added, so a single sync has both a removal and an
        // addition to report.
        drawing.Get<PartFamily>(drawing.BoxPipeFamilyId).Erase();
        drawing.AddFamily(drawing.PartsListId, "PVC Pipe", DomainType.Pipe, PartType.Pipe, SweptShapeType.Round, StandInDrawing.Size("150 mm", PartContextType.Height, 150));

        var vm = new VmIcmConfiguration();
        vm.InitializeVm(true);
        var list = vm.PartsLists.Single();
        Assert.Equal(new[] { "Concrete Pipe", "PVC Pipe" }, list.PipeFamilies.Select(f => f.PartFamily));
        Assert.Equal(PipeFamilyError.None, list.PipeFamilies[0].ErrorCode);
        Assert.Equal(PipeFamilyError.NewFamily, list.PipeFamilies[1].ErrorCode);
        // The removed Box Culvert no longer appears in the list, and the list as a whole carries
        // PartMappingsRemoved.
        Assert.Equal(PartsListError.PartMappingsRemoved, list.ErrorCode);
        (list.PipeFamilies[1].IcmShape, list.PipeFamilies[1].IcmMaterial) = (ConduitShape.CIRC, "PVC");
        // Mapping and saving PVC Pipe first means the only change left for the next sync is the
        // new list name.
        vm.SaveToDwg();

        drawing.Get<PartsList>(drawing.PartsListId).Name = "Storm";
        var renamed = new VmIcmConfiguration();
        renamed.InitializeVm(true);
        Assert.Equal(("Storm", PartsListError.PartsListNameUpdated), (renamed.PartsLists[0].Name, renamed.PartsLists[0].ErrorCode));
    }

    [Fact]
    public void Sync_FlagsIncompleteMappings_AndAListTheDrawingNoLongerHas()
    {
        var drawing = new StandInDrawing();
        var vm = ConfigureAndSave();
        var list = vm.PartsLists[0];
        // Each edit blanks one field of a different family, so each gives its own error. Null
        // Structure is left as it was and should stay None.
        list.PipeFamilies.Single(f => f.PartFamily == "Concrete Pipe").IcmShape = ConduitShape.None;
        list.PipeFamilies.Single(f => f.PartFamily == "Box Culvert").IcmMaterial = "";
        list.StructureFamilies.Single(f => f.PartFamily == "Concentric Manhole").IcmNodeType = NodeType.None;
        vm.SaveToDwg();

        var reread = new VmIcmConfiguration();
        reread.InitializeVm(true);
        var checkedList = reread.PartsLists[0];
        // A mapping error on any family is expected to flag the list with ConfigurationError.
        Assert.Equal(PartsListError.ConfigurationError, checkedList.ErrorCode);
        Assert.Equal(PipeFamilyError.ShapeMapError, checkedList.PipeFamilies.Single(f => f.PartFamily == "Concrete Pipe").ErrorCode);
        Assert.Equal(PipeFamilyError.MaterialMapError, checkedList.PipeFamilies.Single(f => f.PartFamily == "Box Culvert").ErrorCode);
        Assert.Equal(StructureFamilyError.NodeTypeError, checkedList.StructureFamilies.Single(f => f.PartFamily == "Concentric Manhole").ErrorCode);
        Assert.Equal(StructureFamilyError.None, checkedList.StructureFamilies.Single(f => f.PartFamily == "Null Structure").ErrorCode);

        drawing.Get<PartsList>(drawing.PartsListId).Erase();
        var gone = new VmIcmConfiguration();
        gone.InitializeVm(true);
        // The saved list is still listed once the drawing's parts list is erased, with NotFound.
        Assert.Equal(PartsListError.NotFound, Assert.Single(gone.PartsLists).ErrorCode);
    }

    [Fact]
    public void GetMatching_GivesTheConfiguredRecord_OrANoMatchRecordWithExportDefaults()
    {
        var drawing = new StandInDrawing();
        ConfigureAndSave();
        var vm = new VmIcmConfiguration();
        vm.InitializeVm(false);
        var handle = C3d_InfoworksIcm_CoreC3d.C3D.PartsList.GetPartsListHandle(drawing.PartsListId);
        var pipeHandle = drawing.Get<PartFamily>(drawing.RoundPipeFamilyId).Handle.ToString();
        var structureHandle = drawing.Get<PartFamily>(drawing.ManholeFamilyId).Handle.ToString();

        var list = vm.GetMatchingIcmPartsList(handle);
        Assert.Equal(PartsListError.None, list.ErrorCode);
        Assert.Equal("Concrete Pipe", vm.GetMatchingIcmPipeFamily(list, pipeHandle).PartFamily);
        Assert.Equal("Concentric Manhole", vm.GetMatchingIcmStructureFamily(list, structureHandle).PartFamily);

        // "FFFF" is a handle that no saved list or family has in this drawing.
        Assert.Equal(PartsListError.NoMatch, vm.GetMatchingIcmPartsList("FFFF").ErrorCode);
        var pipe = vm.GetMatchingIcmPipeFamily(list, "FFFF");
        // A family with no match still gets a record with export defaults: a circular shape and an
        // empty material for pipes, and None node and flood types for structures.
        Assert.Equal((PipeFamilyError.NoMatch, ConduitShape.CIRC, ""), (pipe.ErrorCode, pipe.IcmShape, pipe.IcmMaterial));
        var structure = vm.GetMatchingIcmStructureFamily(list, "FFFF");
        Assert.Equal((StructureFamilyError.NoMatch, NodeType.None, FloodType.None), (structure.ErrorCode, structure.IcmNodeType, structure.IcmFloodType));
    }
}
