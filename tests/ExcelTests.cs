/*
 * Builds small .xlsx files in code and checks two things. First, each Excel tool turns a sheet's
 * data rows into JSON objects with item_-prefixed fields. Second, each ExcelBuild menu method
 * writes those rows as a dataArray asset next to its source sheet. Sheet writes a three-entry zip
 * holding a workbook, its relationships and one worksheet. Menu-method sheets go under the one
 * shared Data folder, while tool calls get a fresh folder each.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

/// <summary>
/// The Excel tools read a sheet's rows; the build step saves them as assets under Assets/ReadExcel/.
/// </summary>
public class ExcelTests
{
    // The Config classes take Application.dataPath once a process, so every build runs on this folder.
    static readonly string Data = Path.Combine(HostRun.NewFolder(), "Assets");

    /// <summary>
    /// The first row is a header and yields no object; each later row yields one.
    /// </summary>
    const string ItemSheet = "id|name|describe|kind|price|grade;1|木剑|新手之剑|1|10|0;2|布衣|粗布衣服|2|5|1";
    const string ItemRows = "[{\"item_id\":1,\"item_name\":\"木剑\",\"item_describe\":\"新手之剑\",\"item_kind\":1,\"item_price\":10,\"item_grade\":0},"
        + "{\"item_id\":2,\"item_name\":\"布衣\",\"item_describe\":\"粗布衣服\",\"item_kind\":2,\"item_price\":5,\"item_grade\":1}]";
    const string SkillSheet = "id|name|describe|kind|menpai|grade|up;3|太极拳|以柔克刚|1|武当|2|5";
    const string SkillRows = "[{\"item_id\":3,\"item_name\":\"太极拳\",\"item_describe\":\"以柔克刚\",\"item_kind\":1,\"item_menpai\":\"武当\",\"item_grade\":2,\"item_levelProUp\":5}]";
    const string EnemySheet = "id|name|level|kind;7|山贼|3|1";
    const string EnemyRows = "[{\"item_id\":7,\"item_name\":\"山贼\",\"item_level\":3,\"item_kind\":1}]";

    /// <summary>
    /// Writes a one-sheet .xlsx: rows split by ';', cells by '|'; a whole number is a number cell, "" no cell.
    /// </summary>
    static string Sheet(string path, string rows)
    {
        // A blank value writes no cell at all, leaving a gap in the row. Example: "1|木剑" on row 2
        // gives numeric A2 = 1 and inline-string B2 = 木剑.
        string Cell(string at, string v) => v == "" ? "" : int.TryParse(v, out _) ? $"<c r=\"{at}\"><v>{v}</v></c>"
            : $"<c r=\"{at}\" t=\"inlineStr\"><is><t>{v}</t></is></c>";
        // Cell letters come from 'A'+j, which holds for the up to seven columns used here. Row
        // numbers start at 1.
        string data = string.Concat(rows.Split(';').Select((row, i) => $"<row r=\"{i + 1}\">"
            + string.Concat(row.Split('|').Select((v, j) => Cell((char)('A' + j) + (i + 1).ToString(), v))) + "</row>"));
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
        {
            void Entry(string name, string text)
            {
                // Disposing the writer closes the entry, which must happen before the next
                // CreateEntry: a zip in create mode allows one open entry at a time.
                using (var writer = new StreamWriter(zip.CreateEntry(name).Open())) writer.Write(text);
            }
            Entry("xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">"
                + "<sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
            Entry("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" "
                + "Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
            Entry("xl/worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + data + "</sheetData></worksheet>");
        }
        return path;
    }

    [Theory]
    [InlineData("ExcelItemTool CreateItemArrayWithExcel", ItemSheet, ItemRows)]
    [InlineData("ExcelSkillTool CreateSkillArrayWithExcel", SkillSheet, SkillRows)]
    [InlineData("ExcelEnemyTool CreateEnemyArrayWithExcel", EnemySheet, EnemyRows)]
    public void ToolReadsTheRowsBelowTheHeader(string call, string sheet, string rows)
    {
        string file = Sheet(Path.Combine(HostRun.NewFolder(), "sheet.xlsx"), sheet);
        // A tool call prints the rows' JSON on one line.
        Assert.Equal(rows + "\n", HostRun.Run($"call {call} {file}\n"));
    }

    [Theory]
    [InlineData("CreateItemAsset", "ItemsConfig", ItemSheet, ItemRows)]
    [InlineData("CreateSkillAsset", "SkillsConfig", SkillSheet, SkillRows)]
    [InlineData("CreateEnemyAsset", "EnemysConfig", EnemySheet, EnemyRows)]
    public void MenuItemWritesTheAssetUnderReadExcel(string method, string name, string sheet, string rows)
    {
        Sheet(Path.Combine(Data, "ReadExcel", name + ".xlsx"), sheet);
        // The menu method prints nothing; its result is only the asset file.
        Assert.Equal("", HostRun.Run($"call ExcelBuild {method}\n", data: Data));
        Assert.Equal("{\"dataArray\":" + rows + "}", File.ReadAllText(Path.Combine(Data, "ReadExcel", name + ".asset")));
    }

    [Fact]
    public void BlankNumericCellStopsTheLoad()
    {
        // The kind cell of the data row is blank, so no numeric value exists to parse.
        string file = Sheet(Path.Combine(HostRun.NewFolder(), "sheet.xlsx"), "id|name|describe|kind|price|grade;1|木剑|新手之剑||10|0");
        Assert.StartsWith("exception: FormatException", HostRun.Run($"call ExcelItemTool CreateItemArrayWithExcel {file}\n"));
    }
}
