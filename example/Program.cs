// The Unity host's part: loads the scene, routes each line of standard input as a click, shows the screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

GameScene scene = new GameScene();
SelectionSkills skills = scene.selectionSkills;
Show();
string line;
// Reads commands until standard input ends, and each accepted command is followed by a fresh
// screen.
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // n is -1 when the number is missing or can't be parsed, so click then indexes tiles[-1],
    // which throws and is printed by the catch below.
    int n = words.Length > 1 && int.TryParse(words[1], out int number) ? number : -1;
    try
    {
        switch (words.FirstOrDefault())
        {
            case "click": scene.tiles[n].GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData()); break;
            case "build": scene.tileManagerUI.PurchaseBuilding(n); break;
            case "skill": skills.SelectButtonIndex(n); break;
            case "cast": skills.SkillButton(); break;
            // Hiding the panel also runs its OnDisable, which clears the skill selection shown on
            // screen.
            case "close": scene.tileManagerUI.DeInitializedGUI(); scene.panel.SetActive(false); break;
            case "turn": scene.turnManager.StartTurn(); break;
            // An empty or unknown line prints the command list, and continue skips redrawing the
            // screen.
            default: Console.WriteLine("click N | build N | skill N | cast | close | turn"); continue;
        }
    }
    catch (Exception e)
    {
        // An exception ends only this command; the loop goes on and still redraws.
        Debug.LogError(e.Message);
    }
    Show();
}

void Show()
{
    Console.WriteLine(string.Join(" | ", scene.warehouseTexts.Select(text => text.text)));
    Console.WriteLine($"Tile: {scene.tileManagerUI.tileTitle.text}\nSkill: {skills.buildingTitle.text} | {skills.skillDescription.text} | "
        + $"{skills.skillCost.text} | damage {skills.skillDamage.text} | buy {(skills.buttonBuild.interactable ? "on" : "off")}");
    foreach (Enemy enemy in scene.enemyManager.enemies)
        Console.WriteLine($"{enemy.name} at {enemy.transform.position}, health {enemy.health}");
    Console.WriteLine("Temple health: " + scene.temple.health);
}
