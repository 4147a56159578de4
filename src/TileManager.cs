/*
 * Registers itself with the service locator in Awake, then in Start places the temple building on
 * the base tile and tags that tile "Temple".
 */
using UnityEngine;

public class TileManager : MonoBehaviour
{
    public GameObject[] tilesStarter;

    public BaseTile baseTile;

    public Tile_SO tileTemple;
    public Building_SO templeData;
    public Building_SO[] buildingPurchase;

    public GameObject ParticleSelect;
    private void Awake()
    {
        ServiceLocator.Instance.Register<TileManager>(this);
    }

    private void Start()
    {
        baseTile.SpawnBuilding(templeData, tileTemple);
        baseTile.gameObject.tag = "Temple";
    }
}
