/*
 * Drives the tile purchase panel: InitializeGUI records the chosen tile, plays a sound, spawns a
 * selection particle at it and shows the panel. PurchaseBuilding and PurchaseSkill then compare
 * stored resources with the asset's cost, deduct it, spawn the building or skill on the remembered
 * tile and refresh the warehouse labels. InitializeGUI has to run before a purchase, since both
 * purchases act on the tile it stores. Managers are fetched from the service locator in Start,
 * relying on Unity running the Awake of scene objects, where each one registers, before any Start.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class TileManagerUI : MonoBehaviour
{
    TileManager tileManager;
    SkillManager skillManager;
    ResourceManager resourceManager;
    WarehouseManager warehouseManager;

    public GameObject panelPurchase;
    public TextMeshProUGUI tileTitle;
    [SerializeField]
    GameObject tileActive;

    /// <summary>
    /// Selection effect from the latest InitializeGUI, destroyed by DeInitializedGUI.
    /// </summary>
    GameObject particleActive;
    private void Awake()
    {
        ServiceLocator.Instance.Register<TileManagerUI>(this);
    }

    private void Start()
    {
        tileManager = ServiceLocator.Get<TileManager>();
        resourceManager = ServiceLocator.Get<ResourceManager>();
        warehouseManager = ServiceLocator.Get<WarehouseManager>();
        skillManager = ServiceLocator.Get<SkillManager>();

    }

    public void InitializeGUI(GameObject tileSelected)
    {
        tileTitle.SetText(tileSelected.name);
        AudioManager.Instance.PlaySFX("Howl");

        tileActive = tileSelected;
        particleActive = Instantiate(
            tileManager.ParticleSelect,
            tileSelected.transform.position,
            Quaternion.identity);
        
        panelPurchase.SetActive(true);
    }

    public void DeInitializedGUI()
    {
        // Only removes the effect; the purchase panel is left as it is here.
        Destroy(particleActive);
    }

    public void PurchaseBuilding(int buildingIndex)
    {
        // Rejects indexes outside buildingPurchase; with three entries, only 0 to 2 pass.
        if (buildingIndex < 0 || buildingIndex >= tileManager.buildingPurchase.Length)
        {
            Debug.LogWarning("Invalid building index.");
            return;
        }

        Building_SO building = tileManager.buildingPurchase[buildingIndex];
        // Nothing is deducted unless every cost is covered, so a refused purchase leaves the
        // totals unchanged.
        if (CanAffordBuilding(building))
        {
            DeductResources(building);
            tileActive.GetComponent<BaseTile>().SpawnBuilding(building);
            Debug.Log("Building " + building.buildingName + " purchased!");
            AudioManager.Instance.PlaySFX("Construct");
            // Redraws after spending so the labels show the reduced totals.
            warehouseManager.RefreshResourceGUI();
        }
        else
        {
            Debug.LogWarning("Not enough resources to purchase this building!");
        }
        // Reached on both the afforded and refused paths, but not after an invalid index, which
        // returns earlier.
        DeInitializedGUI();
    }
    public void PurchaseSkill(int skillIndex)
    {
        // Skills come from SkillManager's prepared list rather than TileManager, and cost only
        // faith.
        Skill_SO skill = skillManager.skillPrepared[skillIndex];
        if (CanAffordSkills(skill))
        {
            DeductResources(skill);
            tileActive.GetComponent<BaseTile>().SpawnSkill(skill);
            Debug.Log("Skills" + skill.skillName + " purchased!");
            warehouseManager.RefreshResourceGUI();
        }
        else
        {
            Debug.LogWarning("Not enough resources to purchase this skill!");
        }
        DeInitializedGUI();
    }

    private bool CanAffordBuilding(Building_SO building)
    {
        // All three checks must hold; with 500 of each, a building costing 100 wood, 50 meat and 0
        // faith is affordable.
        return
            resourceManager.GetResourceAmount("Wood") >= building.woodCost &&
            resourceManager.GetResourceAmount("Meat") >= building.meatCost &&
            resourceManager.GetResourceAmount("Faith") >= building.faithCost;
    }

    /// <summary>
    /// Building overload, called only after CanAffordBuilding has passed.
    /// </summary>
    private void DeductResources(Building_SO building)
    {
        resourceManager.ConsumeResource("Wood", building.woodCost);
        resourceManager.ConsumeResource("Meat", building.meatCost);
        resourceManager.ConsumeResource("Faith", building.faithCost);
    }

    private bool CanAffordSkills(Skill_SO skill)
    {
        return resourceManager.GetResourceAmount("Faith") >= skill.faithCost;
    }

    /// <summary>
    /// Skill overload, picked by argument type; spends faith only.
    /// </summary>
    private void DeductResources(Skill_SO skill)
    {
        resourceManager.ConsumeResource("Faith", skill.faithCost);
    }

    /// <summary>
    /// Returns the tile set by the latest InitializeGUI, or the inspector value if none has been
    /// chosen yet.
    /// </summary>
    public GameObject GetActiveTiles()
    {
        return tileActive;
    }
}
