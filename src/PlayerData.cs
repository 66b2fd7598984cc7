using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain data holder that SaveManager turns to and from JSON, so only fields JsonUtility can
/// serialise survive a save.
/// </summary>
[System.Serializable]
public class PlayerData
{
    //角色基本属性
    public string pname; //角色名字
    public string menpai; //所属门派
    /// <summary>
    /// Starts at 0 for a new hero.
    /// </summary>
    public int level; //装备等级id
    public int chongsheng; //角色重生次数
    public int useSkillNum; //战斗中解锁技能序号
    public int exp; //经验值
    public int dzExp; //打造经验
    public float dazaoRateUp; //升级属性提升下的打造成功率提升
    public float dazaoNeedDown; //升级属性提升下的打造需求材料消耗下降
    
    
    public int money; //金币
    public int gold; //元宝
    public int fightMapNum; //战斗地图选择

    public int wxztN; //玄石抽奖次数
    public int jbgN; //金币鼎抽奖次数
    public int mrxN; //每日签到抽奖次数

    //point系统记录
    public int paiming; // 对战宠物时的虫族排名
    public int leaveMenpai_1; // 门派所在的位置
    public bool passMenpai_5; // 杀手是否通关加入血风寨之后则不再生成
    //关卡系统
    public List<bool> passIt;
    //地图系统
    public List<int> levelsKl; //地图等级
    public List<int> kindsKl; //地图种类
    public List<int> isOn; //是否开放
    /// <summary>
    /// A new hero starts with this equal to hpMax.
    /// </summary>
    public float hp; //生命值
    public int ntdN; //金蟒龙丹购买次数

    /// <summary>
    /// Seconds value distinct from the timestamp OfflineMgr keeps in PlayerPrefs.
    /// </summary>
    public long leaveTimeSecond; //离线时间
    /// <summary>
    /// Times of the last 40 game entries, oldest first; starts empty for a new hero.
    /// </summary>
    public List<long> getinTimes; //获取邮件的时间
    public List<bool> getGifts; //领取邮件附件与否

    public int changeTimeNum; //天书使用次数

    //角色战斗属性
    public float speed; //角色速度
    public float hpMax; //最大生命值
    public float atk; //攻击力
    public float def; //防御力
    public float hitRate; //攻击命中率
    public float crt; //物理暴击率
    public float evasionRate; //闪避率
    public float res; //物理抗性
    public int hitRange; //物理攻击范围m

    public float damageUp ; //真实伤害提升 ，不受伤害减免影响
    public float beatBackRate; //重击几率
    public float wsRate; //无视忽略的命中
    public float damageOfPosion; //多倍毒伤
    public float getHp; //每步吸血,吸收气血
    public float recover; //气血恢复
    public float crtUp; //暴击伤害提升
    public float fanTan; //反弹伤害
    public float jianshang; //伤害减免，负伤害就是增强
    public float priceUp; //金币提升
    public float dropUp; //掉落提升
    public float expUp; //经验提升

    public float hitBackTime; //攻击恢复时间
    public float noHitBack; //攻击回馈无视
    public float noPosion; //毒抗，无视中毒
    public float noFanTan; // 无视反弹
    public float noRecoverRate; //无法恢复气血
    public float pdRate; //破盾效率
    public bool isNoRecover; //是否无法自动恢复

    //战斗信息记录
    public float backAtk; //记录反击前角色所受伤害
    public float posionL; //记录伤害次数
    public float posionT; //记录单次中毒时间
    public float posionN; //记录中毒数量
    public float pDamage; //记录自己的中毒伤害

    //角色击中特效
    public float recoverT; //随时间恢复的时间

    //属性序号列表
    public List<int> ProKinds;
    /// <summary>
    /// The 26 combined stat values, indexed by stat code (proNames order); ProKinds is never filled.
    /// </summary>
    public List<float> ProNums;

    //角色背包物品
    public List<Item> bagItems;
    /// <summary>
    /// Parallel to bagItems: entry i is the stack count of bagItems[i].
    /// </summary>
    public List<int> bagItemsAmounts;
    //角色背包装备
    public List<Item> bagEquips;
    /// <summary>
    /// These five lists run parallel to bagEquips by index; the per-copy upgrade, grade, element
    /// and stat live here, not on the shared Item asset.
    /// </summary>
    public List<int> bagEquipsQh;
    public List<int> bagEquipsGrade;
    public List<int> bagEquipsWuxing;
    public List<int> bagEquipsProKind;
    public List<float> bagEquipsProNum;
    //角色仓库装备
    public List<Item> ckEquips;
    /// <summary>
    /// Same parallel-by-index rule as the bag lists, for storage.
    /// </summary>
    public List<int> ckEquipsQh;
    public List<int> ckEquipsGrade;
    public List<int> ckEquipsWuxing;
    public List<int> ckEquipsProKind;
    public List<float> ckEquipsProNum;

    public List<Item> usedToHaveItems;

    //角色装备
    public List<Skill> skills;
    /// <summary>
    /// skills, skillLevels and skillUse share one index per skill.
    /// </summary>
    public List<int> skillLevels;
    public List<bool> skillUse; //技能是否已经学习
    /// <summary>
    /// Seven equipment slots, each parallel array indexed by slot; an empty slot holds null and
    /// zeros.
    /// </summary>
    public Item[] equips;
    public int[] equipsQh;
    public int[] equipsGrade;
    public int[] equipsWuxing;
    public int[] equipsProKind;
    public float[] equipsProNum;

    //战斗面板上，角色初始值+装备升级之后的值
    public float atkTrue;

    public bool isHit; //是否物理命中了
    public bool isCrt; //是否物理暴击
    public bool isWs; //是否无视命中

}
