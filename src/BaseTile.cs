/*
 * A clickable tile: a click opens the tile panel for this tile, and purchases place copies of
 * building or skill prefabs at the tile's position, with a skill also handed to AllyManager.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BaseTile : MonoBehaviour, IPointerClickHandler
{
    public Tile_SO tileInfo;

    TileManagerUI tileManagerUI;
    AllyManager allyManager;

    private void Start()
    {
        tileManagerUI = ServiceLocator.Get<TileManagerUI>();
        allyManager = ServiceLocator.Get<AllyManager>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        tileManagerUI.InitializeGUI(gameObject);
    }

    public void SpawnBuilding(Building_SO building)
    {
        Instantiate(building.buildingPrefab, transform.position, Quaternion.identity);
    }

    /// <summary>
    /// Renames the tile after its tile data, e.g. the base tile becomes Temple Grounds.
    /// </summary>
    public void SpawnBuilding(Building_SO building, Tile_SO tileInfo)
    {
        this.tileInfo = tileInfo;
        name = tileInfo.Name;
        SpawnBuilding(building);
    }

    // The skill summons an ally on this tile, which strikes on the allies' turn.
    public void SpawnSkill(Skill_SO skill)
    {
        Instantiate(skill.skillPrefab, transform.position, Quaternion.identity);
        allyManager.allies.Add(skill);
    }
}
