/*
 * Xunit checks of the whole game. Each test builds a fresh GameScene after Host.Clear and captures
 * console output, so logged messages and sounds can be asserted. The tests trace the scene's
 * numbers: one turn of income, a building bought or refused on cost, a skill bought until faith
 * runs short, and a raider walking to the temple.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// ServiceLocator and the engine stand-in's objects are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        Host.Clear();
        // Every Debug message and sound in the stubs goes to the console, so this writer is the
        // log that Logged searches.
        Console.SetOut(log);
    }

    bool Logged(string message) => log.ToString().Contains(message);

    static string[] Texts(GameScene scene) => Array.ConvertAll(scene.warehouseTexts, text => text.text);

    static void Click(GameScene scene, int tile) =>
        scene.tiles[tile].GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData());

    static Vector3 At(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void ServiceLocatorKeepsTheFirstRegistrationAndReturnsNullForAnUnknownType()
    {
        ServiceLocator.Instance.Register<string>("first");
        ServiceLocator.Instance.Register<string>("second");
        Assert.Equal("first", ServiceLocator.Get<string>());
        Assert.Null(ServiceLocator.Get<GameTests>());
    }

    [Fact]
    public void WarehouseStartsWithFiveHundredOfEach()
    {
        Assert.Equal(new[] { "Wood : 500", "Meat : 500", "Faith : 500", "+20", "+10", "+50" }, Texts(new GameScene()));
    }

    [Fact]
    public void StoreResourceAddsTheRaisedIncome()
    {
        var scene = new GameScene();
        scene.warehouseManager.AddIncome("Meat", 5);
        scene.warehouseManager.StoreResource();
        // Each amount rises by one turn of income, with meat's raised to 15: 520, 515 and 550.
        Assert.Equal(new[] { "Wood : 520", "Meat : 515", "Faith : 550", "+20", "+15", "+50" }, Texts(scene));
    }

    [Fact]
    public void TheTempleStandsOnTheBaseTileAndAClickedTileIsSelected()
    {
        var scene = new GameScene();
        Assert.Equal("Temple Grounds", scene.tiles[0].name);
        Assert.Equal("Temple", scene.tiles[0].tag);
        // The temple prefab is copied onto the base tile at start, named with the (Clone) suffix
        // that Instantiate adds.
        Assert.Equal(scene.tiles[0].transform.position, At("Temple(Clone)"));

        Click(scene, 2);
        Assert.True(scene.panel.activeSelf);
        Assert.Equal("Tile 2", scene.tileManagerUI.tileTitle.text);
        Assert.True(Logged("Sound: Howl"));
        Assert.Same(scene.tiles[2], scene.tileManagerUI.GetActiveTiles());
        Assert.Equal(scene.tiles[2].transform.position, At("Particle(Clone)"));
        scene.tileManagerUI.DeInitializedGUI();
        Assert.Null(GameObject.Find("Particle(Clone)"));
    }

    [Fact]
    public void BuyingABuildingPaysAndBuildsOnTheTileOrRefuses()
    {
        var scene = new GameScene();
        Click(scene, 1);
        scene.tileManagerUI.PurchaseBuilding(0);
        Assert.Equal(scene.tiles[1].transform.position, At("Hut(Clone)"));
        Assert.True(Logged("Sound: Construct"));

        scene.tileManagerUI.PurchaseBuilding(3);
        scene.tileManagerUI.PurchaseBuilding(2);
        // Index 3 is past the three buildings, and the Shrine's 600 faith is more than 500, so
        // neither purchase spends anything.
        Assert.True(Logged("Invalid building index.") && Logged("Not enough resources to purchase this building!"));
        Assert.Null(GameObject.Find("Shrine(Clone)"));
        // Only the Hut was paid for: 500-100 wood, 500-50 meat, no faith.
        Assert.Equal(new[] { "Wood : 400", "Meat : 450", "Faith : 500" }, Texts(scene)[..3]);
    }

    [Fact]
    public void BuyingAPickedSkillSummonsAnAllyUntilFaithRunsOutAndClosingResetsThePanel()
    {
        var scene = new GameScene();
        SelectionSkills panel = scene.selectionSkills;
        Click(scene, 3);
        panel.SelectButtonIndex(1);
        Assert.Equal("Thunder|400 Faith|40", $"{panel.buildingTitle.text}|{panel.skillCost.text}|{panel.skillDamage.text}");
        Assert.True(panel.buttonBuild.interactable);

        panel.SkillButton();
        Assert.Equal("Faith : 100", scene.warehouseTexts[2].text);
        Assert.Equal(scene.tiles[3].transform.position, At("Thunder(Clone)"));
        panel.SkillButton();
        // A second Thunder needs 400 faith with only 100 left, so none is taken and no second ally
        // joins.
        Assert.True(Logged("Not enough resources to purchase this skill!"));
        Assert.Equal("Faith : 100", scene.warehouseTexts[2].text);
        Assert.Equal("Thunder", Assert.Single(scene.allyManager.allies).skillName);

        scene.panel.SetActive(false);
        Assert.Equal("Choose Skill|-", panel.buildingTitle.text + "|" + panel.skillDamage.text);
        Assert.False(panel.buttonBuild.interactable);
    }

    [Fact]
    public void AnEnemySpawnsMarchesRazesTheTempleAndFallsToAnAlly()
    {
        var scene = new GameScene();
        for (int turn = 0; turn < 5; turn++) scene.turnManager.StartTurn();
        Enemy raider = scene.enemyManager.enemies[0];
        Assert.Equal("Raider", raider.name);
        Assert.Equal(scene.tiles[0].transform.position, raider.transform.position);
        // One raze of 25 from 100: the raider, spawned at (6, 0, 0), reaches the base tile at the
        // origin on its third 2-unit move.
        Assert.Equal(75, scene.temple.health);
        Assert.True(Logged("Turn 4 Finished"));

        Click(scene, 0);
        scene.selectionSkills.SelectButtonIndex(0);
        scene.selectionSkills.SkillButton();
        scene.turnManager.StartTurn();
        // In this turn the raider razes again, from 75 to 50, and Wolf Spirit's 10 damage takes
        // its 10 health to 0.
        Assert.Equal(50, scene.temple.health);
        // A destroyed object compares equal to null through the stub's == operator.
        Assert.True(raider == null);
        // The foremost enemy is now a later raider at its full 10 health.
        Assert.Equal(10, scene.enemyManager.enemies[0].health);
    }

    [Fact]
    public void RazingTheTempleToZeroHealthEndsTheGame()
    {
        var scene = new GameScene();
        // At 25 health, one raider strike takes the temple to zero.
        scene.temple.health = 25;
        for (int turn = 0; turn < 5; turn++) scene.turnManager.StartTurn();
        Assert.True(Logged("Game Over") && Logged("Loading scene End"));
    }
}
