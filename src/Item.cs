using UnityEngine;

/// <summary>
/// ScriptableObject asset describing one item; the create-menu entry makes new items from the
/// editor.
/// </summary>
[CreateAssetMenu(fileName = "Item00", menuName = "Bag/Item00")]

public class Item : ScriptableObject
{
    public string itemName;

    public int itemGrade;

    public int itemWuxing;//要有对应种类的图片才行

    public int itemLevel;

    public int itemQh;//标识强化等级，0表示未强化，1表示+1

    [TextArea]

    public string itemInfor;

    /// <summary>
    /// Kind codes 0-8 drive ItemKind(); ItemProKind() maps only kinds 0-5 and returns 0 for the
    /// rest.
    /// </summary>
    public int itemKind; //物品种类，分别为
                         //0：武器，1：头盔，2：铠甲，3：鞋子，4：饰品
                         //5：丹药，6：宝物，7：材料，8:消耗品

    public int itemPrice; //价格

    /// <summary>
    /// Only 0 or 1 are meant here.
    /// </summary>
    public int itemHolding; //可持有否，0或1，1可持有0不可，用于宠物

    public int itemAmount; //数量，当蒙面具吧的物品数量可叠时，比如各种丹药

    public int itemProKind; //属性种类，分为
    //0：生命，1：攻击，2：防御，3：命中，4：暴击，5：转化...

    public float itemProNum; //属性数值

    //装备种类匹配属性种类
    public int ItemProKind()
    {
        // Any kind outside 0-5 leaves this at 0, which is the speed stat code, not an "unset"
        // marker.
        int proKind = 0; //记录转换后的数值
        switch (itemKind)
        {
            // The codes index proNames (2 攻击, 1 生命, 3 防御, 5 暴击率, 14 生命恢复); for kinds 1, 4
            // and 5 they differ from the comment beside the case, so read the returned number.
            case (0): //武器-攻击力
                proKind = 2; break;
            case (1): //头盔-防御力
                proKind = 1; break;
            case (2): //铠甲-防御力
                proKind = 3; break;
            case (3): //鞋子-防御力
                proKind = 3; break;
            case (4): //饰品-暴击伤害
                proKind = 5; break;
            case (5): //丹药-气血吸收
                proKind = 14; break;
        }
        return proKind;
    }

    //装备品质规定
    public string ItemGrade(int grade)
    {
        // Grades outside 0-4 return an empty string, so callers showing it get blank text.
        string gradeName="";
        switch (grade)
        {
            case (0):
                gradeName = "普通"; break;
            case (1):
                gradeName = "精致"; break;
            case (2):
                gradeName = "卓越"; break;
            case (3):
                gradeName = "完美"; break;
            case (4):
                gradeName = "史诗"; break;
        }
        return gradeName;
    }

    //物品种类(展示) //BagMgr，ItemList
    public string ItemKind()
    {
        // Kinds outside 0-8 return a single space rather than an empty string.
        string kindName = " ";
        switch (itemKind)
        {
            case (0):
                kindName = "武器"; break;
            case (1):
                kindName = "头盔"; break;
            case (2):
                kindName = "铠甲"; break;
            case (3):
                kindName = "鞋子"; break;
            case (4):
                kindName = "饰品"; break;
            case (5):
                kindName = "丹药"; break;
            case (6):
                kindName = "宝物"; break;
            case (7):
                kindName = "材料"; break;
            case (8):
                kindName = "消耗品"; break;
        }
        return kindName;
    }

    /// <summary>
    /// Element code 0 means none; 1-5 are the five elements, and anything else returns a single
    /// space.
    /// </summary>
    public string ItemWuxing(int wuxing)
    {
        string wuxingName = " ";
        switch (wuxing)
        {
            case (0):
                wuxingName = "无"; break;
            case (1):
                wuxingName = "金"; break;
            case (2):
                wuxingName = "木"; break;
            case (3):
                wuxingName = "水"; break;
            case (4):
                wuxingName = "火"; break;
            case (5):
                wuxingName = "土"; break;
        }
        return wuxingName;
    }
}
