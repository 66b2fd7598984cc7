/*
 * Static path settings for the skill sheet: the workbook folder under the project data path, the
 * file name, the asset folder and the asset name.
 */
using UnityEngine;

public class ExcelSkillConfig
{
    //这里表示数据表所在的目录
    public readonly static string excelsFolderPath = Application.dataPath + "/ReadExcel/";

    //表的名字
    public readonly static string excelName = "SkillsConfig.xlsx";

    //读表后生成的Asset文件的路径
    public readonly static string assetPath = "Assets/ReadExcel/";

    //Asset文件的名称
    public readonly static string saveName = "SkillsConfig";
}
