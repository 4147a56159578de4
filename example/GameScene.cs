/*
 * Builds the game's objects in code, wires their references and private fields, then runs one
 * frame so that every Start sees the finished scene. Each Add<T> makes a GameObject whose
 * component wakes at once, so components that register with ServiceLocator in Awake do so in this
 * order. Start runs only at the closing Host.RunFrame, after all the wiring. The starting values
 * here set the numbers the tests check: incomes, costs, four tiles two units apart on z, and a
 * raider every second turn.
 */
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The game's scene, built as a scene file would hold it, then its first frame run. Private
// [SerializeField] fields are set the way Unity's loader sets them; art is blank.
public class GameScene
{
    public GameObject[] tiles = new GameObject[4];
    /// <summary>
    /// Filled in the order wood, meat, faith, then their three bonus texts, which is the order
    /// Program and the tests read them in.
    /// </summary>
    public TextMeshProUGUI[] warehouseTexts = new TextMeshProUGUI[6];
    public WarehouseManager warehouseManager;
    public TileManagerUI tileManagerUI;
    public GameObject panel = new GameObject("PanelPurchase");
    public SelectionSkills selectionSkills;
    public TurnManager turnManager;
    public EnemyManager enemyManager;
    public AllyManager allyManager;
    public TempleManager temple;

    public GameScene()
    {
        Add<ResourceManager>();
        warehouseManager = Add<WarehouseManager>();
        string[] texts = { "woodText", "meatText", "faithText", "woodBonusText", "meatBonusText", "faithBonusText" };
        for (int i = 0; i < 6; i++) Set(warehouseManager, texts[i], warehouseTexts[i] = Add<TextMeshProUGUI>());
        // Per-turn incomes, shown as the bonus texts +20, +10 and +50 and added by one
        // StoreResource, e.g. wood goes from 500 to 520.
        Set(warehouseManager, "woodIncome", 20);
        Set(warehouseManager, "meatIncome", 10);
        Set(warehouseManager, "faithIncome", 50);
        // Wolf Spirit costs 100 faith for 10 damage and Thunder 400 for 40, so with 500 starting
        // faith Thunder can be bought once, leaving 100.
        Add<SkillManager>().skillPrepared = new[] { Skill("Wolf Spirit", 100, 10), Skill("Thunder", 400, 40) };

        TileManager tileManager = Add<TileManager>();
        for (int i = 0; i < 4; i++)
        {
            tiles[i] = new GameObject("Tile " + i);
            tiles[i].transform.position = new Vector3(0, 0, 2 * i);
            tiles[i].AddComponent<BaseTile>();
        }
        tileManager.baseTile = tiles[0].GetComponent<BaseTile>();
        tileManager.tilesStarter = tiles[1..];
        tileManager.tileTemple = ScriptableObject.CreateInstance<Tile_SO>();
        tileManager.tileTemple.Name = "Temple Grounds";
        tileManager.templeData = Building("Temple", 0, 0, 0);
        // Costs run wood, meat, faith: a Hut leaves 400 wood and 450 meat out of 500 each, while
        // the Shrine's 600 faith is more than the starting 500.
        tileManager.buildingPurchase = new[] { Building("Hut", 100, 50, 0), Building("Lodge", 150, 0, 0), Building("Shrine", 200, 100, 600) };
        tileManager.ParticleSelect = new GameObject("Particle");

        tileManagerUI = Add<TileManagerUI>();
        tileManagerUI.panelPurchase = panel;
        tileManagerUI.tileTitle = Add<TextMeshProUGUI>();
        selectionSkills = panel.AddComponent<SelectionSkills>();
        selectionSkills.buildingTitle = Add<TextMeshProUGUI>();
        selectionSkills.skillDescription = Add<TextMeshProUGUI>();
        selectionSkills.skillCost = Add<TextMeshProUGUI>();
        selectionSkills.skillDamage = Add<TextMeshProUGUI>();
        selectionSkills.buttonBuild = Add<Button>();

        turnManager = Add<TurnManager>();
        enemyManager = Add<EnemyManager>();
        Enemy_SO raider = ScriptableObject.CreateInstance<Enemy_SO>();
        raider.Name = "Raider";
        raider.movement = 2;
        raider.health = 10;
        raider.damage = 25;
        Set(enemyManager, "enemyTypes", new[] { raider });
        // Six units from the base tile at the origin, so a raider moving 2 per turn reaches the
        // temple on its third move.
        Set(enemyManager, "spawnPoint", new Transform { position = new Vector3(6, 0, 0) });
        Set(enemyManager, "spawnInterval", 2);
        allyManager = Add<AllyManager>();

        AudioManager audioManager = Add<AudioManager>();
        Set(audioManager, "sfxSource", audioManager.gameObject.AddComponent<AudioSource>());
        Set(audioManager, "sfxClips", new[] { new AudioClip { name = "Howl" }, new AudioClip { name = "Construct" } });

        // The base tile is the object tagged Temple, so EnemyManager finds this component through
        // that tag when a raider arrives.
        temple = tiles[0].AddComponent<TempleManager>();
        temple.health = 100;
        // Deactivating the still-active panel runs OnDisable on its components, which the tests
        // show resets the SelectionSkills texts.
        panel.SetActive(false);
        Host.RunFrame();
    }

    static T Add<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    static Building_SO Building(string name, int wood, int meat, int faith)
    {
        Building_SO building = ScriptableObject.CreateInstance<Building_SO>();
        building.buildingName = name;
        building.woodCost = wood;
        building.meatCost = meat;
        building.faithCost = faith;
        building.buildingPrefab = new GameObject(name);
        return building;
    }

    static Skill_SO Skill(string name, int faith, int damage)
    {
        Skill_SO skill = ScriptableObject.CreateInstance<Skill_SO>();
        skill.skillName = name;
        skill.skillDescription = name + " strikes the foremost enemy.";
        skill.faithCost = faith;
        skill.skillCost = faith + " Faith";
        skill.skillDamage = damage;
        skill.skillPrefab = new GameObject(name);
        return skill;
    }
}
