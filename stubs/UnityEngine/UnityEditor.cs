// Stand-in for Unity's editor API (namespace UnityEditor, not Unity's code), only what the Excel
// build step calls: the MenuItem attribute and AssetDatabase, which writes an asset as JsonUtility's JSON.
using System;
using System.IO;
using UnityEngine;

namespace UnityEditor
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MenuItem : Attribute
    {
        public MenuItem(string itemName) { }
    }

    public static class AssetDatabase
    {
        /// <summary>
        /// path is "Assets/…", taken from the folder that holds Application.dataPath as Unity takes it
        /// from the project's folder.
        /// </summary>
        public static void CreateAsset(UnityEngine.Object asset, string path)
        {
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(Application.dataPath), path), JsonUtility.ToJson(asset));
        }

        public static void SaveAssets() { }

        public static void Refresh() { }
    }
}
