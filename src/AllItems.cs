/*
 * Asset, made from the Bag/AllItems menu, holding a list of items.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "AllItems", menuName = "Bag/AllItems")]
public class AllItems : ScriptableObject
{
    public List<Item> items= new List<Item>();
}
