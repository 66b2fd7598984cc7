/*
 * Parses the skill workbook into an ExcelSkill array: ReadExcelContext returns the first sheet's
 * rows and counts, and CreateSkillArrayWithExcel skips the header row and fills each field from a
 * fixed column position.
 */
using System.Data;
using System.IO;
using Excel;
using UnityEngine;

public class ExcelSkillTool
{

    /// <summary>
    /// Reads only the first worksheet; row 0 is the header. The file is closed on return.
    /// </summary>
    private static DataRowCollection ReadExcelContext(string filePath, ref int columnNum, ref int rowNum)
    {
        using FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
        IExcelDataReader excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream);
        DataSet result = excelReader.AsDataSet();
        columnNum = result.Tables[0].Columns.Count;
        rowNum = result.Tables[0].Rows.Count;
        return result.Tables[0].Rows;
    }

    public static ExcelSkill[] CreateSkillArrayWithExcel(string filePath)
    {
        int columnNum = 0, rowNum = 0;
        DataRowCollection collect = ReadExcelContext(filePath, ref columnNum, ref rowNum);
        // One slot per data row, with the header excluded: 8 rows give 7 skills, and a header-only
        // sheet gives an empty array.
        ExcelSkill[] skills = new ExcelSkill[rowNum - 1];

        for (int i = 1; i < rowNum; ++i)
        {
            ExcelSkill skill = new ExcelSkill();
            // Columns 0–6 are id, name, describe, kind, item_menpai, grade and item_levelProUp;
            // columns 1, 2 and 4 stay text, and the rest use int.Parse, which throws on a blank or
            // non-integer cell.
            skill.item_id = int.Parse(collect[i][0].ToString());
            skill.item_name = collect[i][1].ToString();
            skill.item_describe = collect[i][2].ToString();
            skill.item_kind = int.Parse(collect[i][3].ToString());
            skill.item_menpai = collect[i][4].ToString();
            skill.item_grade = int.Parse(collect[i][5].ToString());
            skill.item_levelProUp = int.Parse(collect[i][6].ToString());
            skills[i - 1] = skill;
        }
        return skills;
    }
}
