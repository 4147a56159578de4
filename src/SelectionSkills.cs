/*
 * Drives a skill-selection panel. A chosen index fills the title, description, cost and damage
 * texts from SkillManager's prepared skills and enables the build button, which passes that index
 * to TileManagerUI.PurchaseSkill. The panel shows placeholders with the button disabled at Start
 * and on disable.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SelectionSkills : MonoBehaviour
{
    [SerializeField] private int activeSelection = 0;
    public TextMeshProUGUI skillDescription;
    public TextMeshProUGUI skillCost;
    public TextMeshProUGUI skillDamage;
    public Button buttonBuild;
    public TextMeshProUGUI buildingTitle;

    SkillManager skillManager;
    TileManagerUI tileManagerUI;

    private void Awake()
    {
        skillManager = ServiceLocator.Get<SkillManager>();
        tileManagerUI = ServiceLocator.Get<TileManagerUI>();
    }

    private void Start()
    {
        UnActiveList();
    }

    public void SelectButtonIndex(int index)
    {
        activeSelection = index;

        // The index must lie within skillPrepared, or the array access throws.
        Skill_SO curSelect = skillManager.skillPrepared[index];
        buildingTitle.SetText(curSelect.skillName);
        skillDescription.SetText(curSelect.skillDescription);
        skillCost.SetText(curSelect.skillCost);
        skillDamage.SetText(curSelect.skillDamage.ToString());
        buttonBuild.interactable = true;
    }

    public void SkillButton()
    {
        // The button is interactable only after a selection, so this index refers to the skill
        // currently shown.
        tileManagerUI.PurchaseSkill(activeSelection);
    }

    void UnActiveList()
    {
        buildingTitle.SetText("Choose Skill");
        skillDescription.SetText("-");
        skillCost.SetText("-");
        skillDamage.SetText("-");
        buttonBuild.interactable = false;
    }

    /// <summary>
    /// Resetting here means a reopened panel shows no stale selection and needs a fresh choice
    /// before purchasing.
    /// </summary>
    void OnDisable()
    {
        UnActiveList();
    }
}
