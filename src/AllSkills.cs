/*
 * Asset, made from the Bag/AllSkills menu, holding a list of skills.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "AllSkills", menuName = "Bag/AllSkills")]
public class AllSkills : ScriptableObject
{
    public List<Skill> skills = new List<Skill>();
}
