/*
 * Parses the item workbook into an ExcelItem array: ReadExcelContext returns the first sheet's
 * rows and counts, and CreateItemArrayWithExcel skips the header row and reads each later row by
 * column position.
 */
using System.Data;
using System.IO;
using Excel;
using UnityEngine;

public class ExcelItemTool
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

    public static ExcelItem[] CreateItemArrayWithExcel(string filePath)
    {
        int columnNum = 0, rowNum = 0;
        DataRowCollection collect = ReadExcelContext(filePath, ref columnNum, ref rowNum);
        // One slot per data row, so the header is excluded: 21 rows give 20 items, and a
        // header-only sheet gives an empty array.
        ExcelItem[] items = new ExcelItem[rowNum - 1];

        for (int i = 1; i < rowNum; ++i)
        {
            ExcelItem item = new ExcelItem();
            // Columns 0–5 are id, name, describe, kind, price and grade; name and describe stay
            // text, and the other four go through int.Parse, which throws on blank or non-integer
            // cells.
            item.item_id = int.Parse(collect[i][0].ToString());
            item.item_name = collect[i][1].ToString();
            item.item_describe = collect[i][2].ToString();
            item.item_kind = int.Parse(collect[i][3].ToString());
            item.item_price = int.Parse(collect[i][4].ToString());
            item.item_grade = int.Parse(collect[i][5].ToString());
            items[i - 1] = item;
        }
        return items;
    }
}
