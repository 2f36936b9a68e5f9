// The host's scenes: each one built as the editor's scene holds it, with the scripts of src/ and their
// fields set as the inspector would. Art is left out; images and sprites are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The ground's layer; PlayerController's ground mask holds only it.
    /// </summary>
    const int groundLayer = 8;

    public static void Build(string name)
    {
        switch (name)
        {
            case "Main Menu #1":
                var mainMenu = new GameObject("Main Menu").AddComponent<MainMenu>();
                Button("Levels").onClick.AddListener(mainMenu.LoadLevels);
                Button("Settings").onClick.AddListener(mainMenu.LoadSettings);
                Button("Quit").onClick.AddListener(mainMenu.Quit);
                break;
            case "Levels Menu #1":
                var levelsMenu = new GameObject("Levels Menu").AddComponent<LevelsMenu>();
                Button("Ready, Set, Restroom").onClick.AddListener(levelsMenu.LoadRSR);
                Button("Mechanical Blues").onClick.AddListener(levelsMenu.LoadMB);
                Button("Meijer Mash").onClick.AddListener(levelsMenu.LoadMM);
                Button("Stings & Things").onClick.AddListener(levelsMenu.loadST);
                Button("Paralyzed Twice").onClick.AddListener(levelsMenu.LoadPT);
                Button("Return").onClick.AddListener(levelsMenu.Return);
                break;
            case "Selection Menu #1":
                var selectionMenu = new GameObject("Selection Menu");
                var selectionButtons = selectionMenu.AddComponent<SelectionButtons>();
                foreach (string button in new[] { "Female", "Male", "White", "Black", "Tan" })
                {
                    selectionButtons.selectionButtons.Add(Button(button));
                }
                Button("Back").onClick.AddListener(selectionMenu.AddComponent<SelectionMenu>().LoadMainMenu);
                break;
            case "Ready, Set, Restroom #1":
            case "Mechanical Blues #1":
            case "Meijer Mash #1":
            case "Stings & Things #1":
            case "Paralyzed Twice #1":
                Level();
                break;
            default:
                Debug.Log("Scene '" + name + "' is not in the build.");
                break;
        }
    }

    static Button Button(string name)
    {
        return new GameObject(name).AddComponent<Button>();
    }

    static GameObject Make(string name, GameObject parent, float x = 0, float y = 0)
    {
        var obj = new GameObject(name);
        obj.transform.SetParent(parent?.transform, false);
        obj.transform.localPosition = new Vector3(x, y, 0);
        return obj;
    }

    static CircleCollider2D Circle(GameObject obj, float radius, bool isTrigger)
    {
        var collider = obj.AddComponent<CircleCollider2D>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
        return collider;
    }

    static GameObject Body(string name, GameObject parent, float x, float y)
    {
        var body = Make(name, parent, x, y);
        body.AddComponent<Rigidbody2D>();
        Circle(body, 0.5f, false);
        return body;
    }

    /// <summary>
    /// The sprites face left at scale x 1, so a weapon sits on the left until its owner turns.
    /// Weapon's own Start does not run under Arm's and FireAxe's, so its fields are set here.
    /// </summary>
    static T Weapon<T>(string name, GameObject owner) where T : Weapon, new()
    {
        var weapon = Make(name, owner, -0.4f).AddComponent<T>();
        weapon.anim = weapon.gameObject.AddComponent<Animator>();
        weapon.weaponCollider = Circle(weapon.gameObject, 0.3f, true);
        return weapon;
    }

    static GameObject[] Tones(GameObject parent)
    {
        return new[] { "White", "Black", "Tan" }.Select(tone => Make(tone, parent)).ToArray();
    }

    /// <summary>
    /// All five levels share one layout: the ground, the player with its interface, the camera, the
    /// enemy spawner, and a green and a red apple on the ground.
    /// </summary>
    static void Level()
    {
        var prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        // A circle so wide that its top is flat ground at y = 0.
        var ground = Make("Ground", null, 0, -10000);
        ground.layer = groundLayer;
        Circle(ground, 10000, false);

        var player = Body("Player", null, 0, 0.5f);
        player.tag = "Player";
        player.AddComponent<Player>().refWeapon = Weapon<FireAxe>("Fire Axe", player);
        var controller = player.AddComponent<PlayerController>();
        controller.ground = 1 << groundLayer;
        controller.groundPoint = Make("Ground Point", player, 0, -0.5f).transform;

        var canvas = new GameObject("Canvas");
        var health = player.AddComponent<PlayerHealth>();
        health.health = health.maxHearts = 5;
        health.fullHeart = new Sprite { name = "Full Heart" };
        health.emptyHeart = new Sprite { name = "Empty Heart" };
        for (int i = 0; i < 5; i++)
        {
            health.heartCollection.Add(Make("Heart", canvas).AddComponent<Image>());
        }
        var stamina = player.AddComponent<PlayerStamina>();
        stamina.staminaBar = Make("Stamina Bar", canvas).AddComponent<Image>();
        for (int i = 0; i < 8; i++)
        {
            stamina.staminaSections.Add(Make("Stamina Section", stamina.staminaBar.gameObject).AddComponent<Image>());
        }
        var inventory = player.AddComponent<Inventory>();
        inventory.isFull = new bool[4];
        inventory.slots = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            inventory.slots[i] = Make("Slot " + i, canvas);
            inventory.slots[i].AddComponent<InventorySlot>().inventoryPosition = i;
        }
        var avatar = player.AddComponent<AvatarSelector>();
        avatar.avatarCollection = new[] { Make("Female", player), Make("Male", player) };
        avatar.toneCollectionFemale = Tones(avatar.avatarCollection[0]);
        avatar.toneCollectionMale = Tones(avatar.avatarCollection[1]);
        player.AddComponent<AvatarPreferences>();

        Make("Main Camera", null).AddComponent<CameraBehavior>();
        var spawner = new GameObject("Enemy Spawner").AddComponent<EnemySpawner>();
        spawner.numberToSpawn = 3;
        spawner.spawnPosition = Make("Spawn Point", null, 3, 0.5f);
        // The spawner never picks the last prefab, the red one that is not ready.
        spawner.enemyContainer = new[] { Enemy("Enemy", 1, prefabs), Enemy("Red Enemy", 2, prefabs) };

        Apple<GreenApple>("Green Apple", 1.5f, prefabs);
        Apple<RedApple>("Red Apple", -1.5f, prefabs);
    }

    static GameObject Enemy(string name, int tone, GameObject prefabs)
    {
        var enemy = Body(name, prefabs, 0, 0);
        enemy.tag = "Enemy";
        enemy.AddComponent<Enemy>().refWeapon = Weapon<Arm>("Arm", enemy);
        enemy.AddComponent<EnemyController>();
        var health = enemy.AddComponent<EnemyHealth>();
        health.health = health.maxHealth = 4;
        var tones = enemy.AddComponent<ActorTones>();
        tones.selectedTone = tone;
        tones.tonesCollection.AddRange(Tones(enemy));
        return enemy;
    }

    /// <summary>
    /// The pickup lying on the ground, and the button prefab that it puts in a slot.
    /// </summary>
    static void Apple<T>(string name, float x, GameObject prefabs) where T : MonoBehaviour, new()
    {
        var itemButton = Make(name, prefabs);
        itemButton.AddComponent<Image>();
        itemButton.AddComponent<T>();
        var pickup = Make(name, null, x, 0.5f);
        Circle(pickup, 0.25f, true);
        pickup.AddComponent<Item>().itemButton = itemButton;
    }
}
