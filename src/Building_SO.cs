/*
 * Asset holding a building's name, wood, meat and faith costs, prefab, and display text for
 * description, cost, production and special effect.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewBuilding", menuName = "Game/Building")]
public class Building_SO : ScriptableObject
{
    public string buildingName;
    public int woodCost;
    public int meatCost;
    public int faithCost;
    public GameObject buildingPrefab;
    public string buildingDescription;
    public string buildingCost;
    public string buildingProduction;
    public string buildingSpecial;
}
