/*
 * Serializable seven-column row of the skill sheet, three of its columns text, plus a
 * ScriptableObject holding every parsed row.
 */
using UnityEngine;

//Excel 数据结构
[System.Serializable]
public class ExcelSkill
{
    public int item_id;
    public string item_name;
    public string item_describe;
    public int item_kind;
    public string item_menpai;
    public int item_grade;
    public int item_levelProUp;

}

//Excel 容器
public class ExcelSkillManager : ScriptableObject
{
    public ExcelSkill[] dataArray;
}
