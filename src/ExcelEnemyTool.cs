/*
 * Parses the enemy workbook into an ExcelEnemy array: ReadExcelContext returns the first sheet's
 * rows and counts, and CreateEnemyArrayWithExcel skips the header row and maps columns by
 * position.
 */
using System.Data;
using System.IO;
using Excel;
using UnityEngine;

public class ExcelEnemyTool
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

    public static ExcelEnemy[] CreateEnemyArrayWithExcel(string filePath)
    {
        int columnNum = 0, rowNum = 0;
        DataRowCollection collect = ReadExcelContext(filePath, ref columnNum, ref rowNum);
        // The header is excluded, so a sheet of 11 rows gives 10 enemies.
        ExcelEnemy[] enemys = new ExcelEnemy[rowNum - 1];

        for (int i = 1; i < rowNum; ++i)
        {
            ExcelEnemy enemy = new ExcelEnemy();
            // Columns 0–3 map to id, name, level and kind; int.Parse throws on a blank or
            // non-integer cell, which ends the whole read.
            enemy.item_id = int.Parse(collect[i][0].ToString());
            enemy.item_name = collect[i][1].ToString();
            enemy.item_level = int.Parse(collect[i][2].ToString());
            enemy.item_kind = int.Parse(collect[i][3].ToString());
            enemys[i - 1] = enemy;
        }
        return enemys;
    }
}
