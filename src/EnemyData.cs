/*
 * Holds one enemy's identity, combat stats, flags and timers as public fields, plus a seven-slot
 * drop table whose item and rate arrays pair by index; its one method fills the item slots.
 */
using UnityEngine;

public class EnemyData : MonoBehaviour
{
    public Item[] drops = new Item[7];

    /// <summary>
    /// Default rate for each drop slot at the same index: slots 0–4 start at 50, slot 5 at 80, slot
    /// 6 at 0.
    /// </summary>
    public float[] dropRates = new float[7] { 50, 50, 50, 50, 50, 80, 0};

    public string ename;
    public int level;
    public int exp;
    public float speed;
    public float hpMax;
    public float atk;
    public float def;
    public float hitRate;
    public float crt;
    public float evasionRate;
    public float res;
    public int hitRange;
    public float damageUp;
    public float beatBackRate;
    public float wsRate;
    public float damageOfPosion;
    public float getHp;
    public float recover;
    public float crtUp;
    public float fanTan;
    public float jianshang;
    public float priceUp;
    public float dropUp;
    public float expUp;
    public float hitBackTime; 
    public float noHitBack;
    public float noPosion;
    public float noFanTan;
    public float noRecoverRate;
    public bool isNoRecover;
    public float backAtk;
    public float pdRate;
    public float posionL;
    public float posionT;
    public float posionN;
    public float pDamage;
    public float eTime;
    public float eAtkTime;
    public float hp;

    public bool isHit;
    public bool isCrt;
    public bool isWs;
    public bool isBeatBack;

    public float recoverT;
    public float noRecoverT;
    public float atkTrue;

    /// <summary>
    /// Copies items into drops by index from slot 0; fewer than seven leave the later slots
    /// unchanged, and more than seven throw.
    /// </summary>
    public void GetDrops(Item[] items)
    {
        for (int i=0;i<items.Length;i++)
        {
            drops[i]=items[i];
        }
    }
}
