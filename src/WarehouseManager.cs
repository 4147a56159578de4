/*
 * Tracks the per-turn income of wood, meat and faith and shows both the stored totals and the
 * income on screen. Start seeds each resource with 500 in ResourceManager and draws the labels.
 * AddIncome raises an income rate, and StoreResource, called at the end of each turn, adds every
 * rate to the stored totals and redraws.
 */
using TMPro;
using UnityEngine;

public class WarehouseManager : MonoBehaviour
{
    ResourceManager resourceManager;

    [Header("UI Resources")]
    [SerializeField]
    private TextMeshProUGUI woodText;
    [SerializeField]
    private TextMeshProUGUI meatText;
    [SerializeField]
    private TextMeshProUGUI faithText;

    [SerializeField]
    private TextMeshProUGUI woodBonusText;
    [SerializeField]
    private TextMeshProUGUI meatBonusText;
    [SerializeField]
    private TextMeshProUGUI faithBonusText;

    /// <summary>
    /// Per-turn amounts added by StoreResource; they start from the inspector values and grow
    /// through AddIncome.
    /// </summary>
    [SerializeField]
    private int woodIncome;
    [SerializeField]
    private int meatIncome;
    [SerializeField]
    private int faithIncome;

    private void Awake()
    {
        ServiceLocator.Instance.Register<WarehouseManager>(this);
    }

    private void Start()
    {
        resourceManager = ServiceLocator.Get<ResourceManager>();

        // Starting stock, added once in Start after ResourceManager has been fetched from the
        // locator.
        resourceManager.AddResource("Wood", 500);
        resourceManager.AddResource("Meat", 500);
        resourceManager.AddResource("Faith", 500);

        RefreshResourceGUI();
    }

    public void RefreshResourceGUI()
    {
        int wood = resourceManager.GetResourceAmount("Wood");
        int meat = resourceManager.GetResourceAmount("Meat");
        int faith = resourceManager.GetResourceAmount("Faith");

        woodText.SetText("Wood : " + wood);
        meatText.SetText("Meat : " + meat);
        faithText.SetText("Faith : " + faith);

        // Income labels show the rate, so a woodIncome of 20 displays "+20".
        woodBonusText.SetText("+" +woodIncome);
        meatBonusText.SetText("+"+meatIncome);
        faithBonusText.SetText("+"+faithIncome);
    }

    public void AddIncome(string resourceName, int resourceAmount)
    {
        // Only the exact names Wood, Meat and Faith match; the comparison is case-sensitive, so
        // "wood" or any other name changes nothing.
        if(resourceName== "Wood")
        {
            woodIncome += resourceAmount;
            return;
        }
        if(resourceName == "Meat")
        {
            meatIncome += resourceAmount;
            return;
        }
        if (resourceName == "Faith")
        {
            faithIncome += resourceAmount;
            return;
        }
    }

    public void StoreResource()
    {
        // With 500 wood and a woodIncome of 20, wood becomes 520 after one call.
        resourceManager.AddResource("Wood", woodIncome);
        resourceManager.AddResource("Meat", meatIncome);
        resourceManager.AddResource("Faith", faithIncome);
        RefreshResourceGUI();
    }
}
