/*
 * Saves a PlayerData object as JSON in one text file under the persistent data path and loads it
 * back. SaveGame creates the folder if needed, serializes with JsonUtility and overwrites the file
 * on every call. LoadGame returns the file's contents when the file exists; otherwise it builds a
 * new hero with starting stats and empty lists and does not write it to disk.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class SaveManager : MonoBehaviour
{
    public void SaveGame(PlayerData playerData)
    {
        // Logs the save folder's location on every save.
        Debug.Log(Application.persistentDataPath);
        
        // File.WriteAllText does not create missing folders, so the folder must exist before the
        // write below.
        if (!Directory.Exists(Application.persistentDataPath + "/game_SaveData"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/game_SaveData");   //游戏数据创建文档
        }

        //将对象序列化
        string json = JsonUtility.ToJson(playerData);

        // The whole file is replaced each time; no earlier copy is kept.
        File.WriteAllText(Application.persistentDataPath + "/game_SaveData/data.txt", json);
    }

    public PlayerData LoadGame()
    {
        PlayerData playerData = new PlayerData();    //用于储存数据

        //先检测文件是否存在(退出游戏再进入)
        if (File.Exists(Application.persistentDataPath + "/game_SaveData/data.txt"))
        {
            //反序列化文件中的数据
            string json = File.ReadAllText(Application.persistentDataPath + "/game_SaveData/data.txt");
            // FromJsonOverwrite fills the object made above; fields absent from the file keep their
            // defaults.
            JsonUtility.FromJsonOverwrite(json, playerData);

            // Returning here means none of the starting values below are applied to a loaded save.
            return playerData;
            
        }
        //1.角色基本属性
        playerData.pname = "小虾米";
        playerData.level = 0;
        playerData.exp = 0;
        playerData.dzExp = 0;


        playerData.money = 500;
        playerData.gold = 0;

        playerData.getinTimes = new List<long>();
        playerData.getGifts = new List<bool>();

        playerData.useSkillNum = 0;

        playerData.hpMax = 40;
        // A new hero starts at full health, 40 of 40.
        playerData.hp = playerData.hpMax;
        playerData.speed = 20;
        playerData.atk = 10;
        playerData.def = 10;
        playerData.crt = 5;
        playerData.hitRate = 100;
        playerData.evasionRate = 10;

        playerData.hitRange = 1;
        playerData.crtUp = 2;

        playerData.hitBackTime = 1;

        //2.角色背包
        playerData.bagItems = new List<Item>();
        playerData.bagItemsAmounts = new List<int>();

        // The bag equipment lists run in parallel: index i in each one describes the same piece,
        // so they must be added to and removed from together. The storage lists below follow the
        // same rule.
        playerData.bagEquips = new List<Item>();
        playerData.bagEquipsGrade = new List<int>();
        playerData.bagEquipsQh = new List<int>();
        playerData.bagEquipsWuxing = new List<int>();
        playerData.bagEquipsProKind = new List<int>();
        playerData.bagEquipsProNum = new List<float>();
        //3.角色仓库
        playerData.ckEquips = new List<Item>();
        playerData.ckEquipsGrade = new List<int>();
        playerData.ckEquipsQh = new List<int>();
        playerData.ckEquipsWuxing = new List<int>();
        playerData.ckEquipsProKind = new List<int>();
        playerData.ckEquipsProNum = new List<float>();

        
        // Seven equipped slots; the six arrays share a slot index the same way the bag lists do.
        playerData.equips = new Item[7];
        playerData.equipsGrade = new int[7];
        playerData.equipsQh = new int[7];
        playerData.equipsWuxing = new int[7];
        playerData.equipsProKind = new int[7];
        playerData.equipsProNum = new float[7];
        //4.技能信息
        playerData.skills = new List<Skill>();
        playerData.skillLevels = new List<int>();
        playerData.skillUse = new List<bool>();

        //5.属性记录
        playerData.ProKinds = new List<int>();
        playerData.ProNums = new List<float>();

        playerData.menpai = "无";

        playerData.usedToHaveItems = new List<Item>();

        //6.关卡系统记录
        playerData.passIt = new List<bool>();
        // Twenty-one sect-master gift flags, none given at start; the sect panels index this list,
        // so it must keep that length.
        for (int x = 0; x < 21; x++) { playerData.passIt.Add(false); }

        //7.地图系统记录
        playerData.levelsKl = new List<int>(); //地图等级
        playerData.kindsKl = new List<int>(); //地图种类
        playerData.isOn = new List<int>(); //是否开放

        return playerData;
    }
}
