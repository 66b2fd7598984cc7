/*
 * Three editor menu commands that work the same way for items, skills and enemies. Each creates a
 * manager object, fills its dataArray by passing its tool the spreadsheet path (the config's
 * excelsFolderPath plus excelName), and saves the manager as an asset named saveName plus ".asset"
 * under the config's assetPath.
 */
using UnityEditor;
using UnityEngine;

/// <summary>
/// Editor step: reads each sheet with its tool and saves the rows as an asset under Assets/ReadExcel/.
/// </summary>
public class ExcelBuild
{
    [MenuItem("CustomEditor/CreateItemAsset")]
    public static void CreateItemAsset()
    {
        // The manager exists only in memory until CreateAsset stores it. AssetDatabase expects a
        // path relative to the project, so assetPath has to start inside Assets.
        ExcelItemManager manager = ScriptableObject.CreateInstance<ExcelItemManager>();
        //读表赋值
        manager.dataArray = ExcelItemTool.CreateItemArrayWithExcel(ExcelItemConfig.excelsFolderPath + ExcelItemConfig.excelName);
        //生成Asset文件
        AssetDatabase.CreateAsset(manager, ExcelItemConfig.assetPath + ExcelItemConfig.saveName + ".asset");
        // SaveAssets writes pending asset changes to disk, and Refresh then rescans the project so
        // the editor shows the new file.
        AssetDatabase.SaveAssets();
        AssetDatabase.Refresh();
    }

    [MenuItem("CustomEditor/CreateSkillAsset")]
    public static void CreateSkillAsset()
    {
        ExcelSkillManager manager = ScriptableObject.CreateInstance<ExcelSkillManager>();
        //读表赋值
        manager.dataArray = ExcelSkillTool.CreateSkillArrayWithExcel(ExcelSkillConfig.excelsFolderPath + ExcelSkillConfig.excelName);
        //生成Asset文件
        AssetDatabase.CreateAsset(manager, ExcelSkillConfig.assetPath + ExcelSkillConfig.saveName + ".asset");
        AssetDatabase.SaveAssets();
        AssetDatabase.Refresh();
    }

    [MenuItem("CustomEditor/CreateEnemyAsset")]
    public static void CreateEnemyAsset()
    {
        ExcelEnemyManager manager = ScriptableObject.CreateInstance<ExcelEnemyManager>();
        //读表赋值
        manager.dataArray = ExcelEnemyTool.CreateEnemyArrayWithExcel(ExcelEnemyConfig.excelsFolderPath + ExcelEnemyConfig.excelName);
        //生成Asset文件
        AssetDatabase.CreateAsset(manager, ExcelEnemyConfig.assetPath + ExcelEnemyConfig.saveName + ".asset");
        AssetDatabase.SaveAssets();
        AssetDatabase.Refresh();
    }
}
