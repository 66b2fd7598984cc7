/*
 * Serializable six-column row of the item sheet, plus a ScriptableObject holding every parsed row
 * in an array.
 */
using UnityEngine;

//Excel 数据结构
[System.Serializable]
public class ExcelItem
{
    public int item_id;
    public string item_name;
    public string item_describe;
    public int item_kind;
    public int item_price;
    public int item_grade;
}

//Excel 容器
public class ExcelItemManager : ScriptableObject
{
    public ExcelItem[] dataArray;
}
