/*
 * Checks how HwConduitExport and HwNodeImport rows become CSV cells and how cells are read back.
 * It covers quoting and brace wrapping of point arrays, units that follow the drawing's units,
 * flag prefixes, and reading by header, by enum description or name, and into a nested row. It
 * also checks the Naming helpers. Cells are found by the position of their header, and CsvCells
 * splits a row so that a quoted point array stays one cell.
 */
using C3d_InfoworksIcm_Core.IcmCsvObjects;
using C3d_InfoworksIcm_Core.IcmEnums;
using C3d_InfoworksIcm_CoreC3d.C3D;
using Xunit;

namespace C3d_InfoworksIcm.Tests;

/// <summary>
/// The rules by which IcmObjectBase writes a CSV row and reads one back.
/// </summary>
public class CsvRowTests
{
    /// <summary>
    /// Finds the header's index in ToCsvHeaders and takes the cell at that same index from the
    /// quote-aware split of ToCsv.
    /// </summary>
    private static string Cell(HwConduitExport row, string header)
    {
        var headers = row.ToCsvHeaders().Split(',');
        return CsvCells(row.ToCsv())[Array.IndexOf(headers, header)];
    }

    /// <summary>
    /// Splits a row on the commas outside quotes.
    /// </summary>
    private static List<string> CsvCells(string row)
    {
        var cells = new List<string>();
        var cell = "";
        var quoted = false;
        foreach (var c in row)
        {
            // Quote characters toggle the quoted state but are still appended, so a,"{1,2}",b
            // gives a, then "{1,2}" with its quotes, then b.
            if (c == '"') quoted = !quoted;
            if (c == ',' && !quoted) { cells.Add(cell); cell = ""; }
            else cell += c;
        }
        // The last cell has no trailing comma, so it is added after the loop; an empty row gives
        // one empty cell.
        cells.Add(cell);
        return cells;
    }

    [Fact]
    public void Writing_QuotesACommaValue_LeavesNoneEmpty_AndGivesTheUnitsOfTheDrawing()
    {
        var row = new HwConduitExport { ObjectTable = "hw_conduit", PointArray = "1,2,3,4", Shape = ConduitShape.None, LinkType = LinkType.Conduit, DwgUnits = C3dUnits.Meters };

        // A plain list gets braces and quotes, and the next line shows that a value already in
        // braces is not braced twice.
        Assert.Equal("\"{1,2,3,4}\"", Cell(row, "point_array"));
        Assert.Equal("\"{1,2}\"", Cell(new HwConduitExport { PointArray = "{1,2}" }, "point_array"));
        // ConduitShape.None is written as an empty cell.
        Assert.Equal("", Cell(row, "shape"));
        Assert.Equal("Conduit", Cell(row, "link_type"));
        // Having as many cells as headers shows that no comma inside a value split a cell.
        Assert.Equal(row.ToCsvHeaders().Split(',').Length, CsvCells(row.ToCsv()).Count);

        var headers = row.ToCsvHeaders().Split(',');
        var width = Array.IndexOf(headers, "conduit_width");
        // The units row follows DwgUnits: Meters gives mm for the width, and US_Feet gives in.
        Assert.Equal("mm", row.ToCsvUnits().Split(',')[width]);
        Assert.Equal("Width", row.ToCsvDescriptions().Split(',')[width]);
        row.DwgUnits = C3dUnits.US_Feet;
        Assert.Equal("in", row.ToCsvUnits().Split(',')[width]);
    }

    [Fact]
    public void Writing_PrefixesAFlagWithHash_AndReadingRemovesIt()
    {
        var row = new HwNodeImport { NodeId = "MH1", NodeIdFlag = FlagType.A };
        var headers = row.ToCsvHeaders().Split(',');
        var cells = row.ToCsv().Split(',');

        Assert.Equal("#A", cells[Array.IndexOf(headers, "node_id_flag")]);

        var back = new HwNodeImport();
        back.AssignValuesFromCsv(headers, cells);
        Assert.Equal(FlagType.A, back.NodeIdFlag);
        // A flag that was never set reads back as FlagType.None.
        Assert.Equal(FlagType.None, back.SystemTypeFlag);
    }

    [Fact]
    public void Reading_FindsColumnsByHeader_MatchesDescriptionOrName_AndKeepsDefaults()
    {
        // The headers are not in the order of the properties, so reading must go by header name.
        var headers = new[] { "flood_type", "x", "node_type", "node_id", "benching_method", "system_type", "y" };
        var values = new[] { "2D", "12.5", "nothing-like-this", "MH7", "improved", "foul", "not a number" };
        var row = new HwNodeImport { Y = 4 };

        row.AssignValuesFromCsv(headers, values);

        Assert.Equal("MH7", row.NodeId);
        Assert.Equal(12.5, row.X);
        // "2D" is matched to FloodType.TwoD, and the lower-case "improved" and "foul" are matched
        // to their values.
        Assert.Equal(FloodType.TwoD, row.FloodType);
        Assert.Equal(BenchingMethod.Improved, row.BenchingMethod);
        Assert.Equal(SystemType.Foul, row.SystemType);
        // An enum text that matches nothing and an unparsable number leave NodeType and the preset
        // Y as they were.
        Assert.Equal(NodeType.Manhole, row.NodeType);
        Assert.Equal(4, row.Y);
        Assert.Equal(ConnectionType.None, row.ConnectionType);

        var nested = new NestedRow();
        // node_id fills the nested Node's NodeId, and the plain column after it is still read.
        nested.AssignValuesFromCsv(new[] { "node_id", "After" }, new[] { "MH8", "read" });
        Assert.Equal(("MH8", "read"), (nested.Node.NodeId, nested.After));
    }

    /// <summary>
    /// A row with a property that is itself a row, followed by a plain one.
    /// </summary>
    public class NestedRow : C3d_InfoworksIcm_Core.IcmObjects.IcmObjectBase
    {
        public HwNodeImport Node { get; set; }
        public string After { get; set; }
    }

    [Fact]
    public void Naming_FindsAndRemovesTheCharactersNamesCannotHold()
    {
        Assert.True(Naming.DoesNameContainInvalidCivil3DCharacter("Storm/East"));
        Assert.False(Naming.DoesNameContainInvalidCivil3DCharacter("Storm East - 1"));
        // Each invalid character is removed rather than replaced, while spaces and hyphens pass
        // the check above.
        Assert.Equal("StormEast1", Naming.ReplaceInvalidCharactersInName("Storm<>/\\:;=|,*?'East1"));
    }
}
