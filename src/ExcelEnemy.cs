/*
 * Serializable row of the enemy sheet, plus a ScriptableObject holding every parsed row.
 */
using UnityEngine;

//Excel 数据结构
[System.Serializable]
public class ExcelEnemy
{
    public int item_id;
    public string item_name;
    public int item_level;
    public int item_kind;
}

//Excel 容器
public class ExcelEnemyManager : ScriptableObject
{
    public ExcelEnemy[] dataArray;
}
