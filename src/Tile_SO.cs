/*
 * Asset describing a tile type: name, type label and movement cost.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewTileType", menuName = "Game/Tile")]
public class Tile_SO : ScriptableObject
{
    public string Name;
    public string type;
    public int moveCost;
}
