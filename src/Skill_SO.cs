/*
 * Asset describing a skill: name, faith cost, prefab, damage, and display text for description and
 * cost.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewBuilding", menuName = "Game/Skills")]
public class Skill_SO : ScriptableObject
{
    public string skillName;
    public int faithCost;
    public GameObject skillPrefab;
    public string skillDescription;
    public string skillCost;
    public int skillDamage;
}
