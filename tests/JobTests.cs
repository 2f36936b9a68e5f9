using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in's state is global, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the scenes that the start builds through the commands that it reads.
/// </summary>
public abstract class SceneTests
{
    protected const string level = "Meijer Mash #1";
    /// <summary>
    /// Set by the quitting handler added in the constructor; it starts false because each test gets
    /// a new instance.
    /// </summary>
    protected bool quit;

    protected SceneTests()
    {
        // Every test sets the scene builder before its first Load, so LoadScene has something to
        // build the named scene with.
        SceneManager.sceneBuilder = Scenes.Build;
        Application.quitting += () => quit = true;
        // Clears avatar and tone saved by an earlier test, so a level starts unsaved, where
        // AvatarPreferences reads (-1, -1).
        PlayerPrefs.DeleteAll();
        // The inventory tests pause with a time scale of 0; resetting it keeps deltaTime at 0.02
        // for the next test.
        Time.timeScale = 1;
    }

    /// <summary>
    /// LoadScene only records the name, and the frame run here builds the scene, so Find works
    /// right after Load.
    /// </summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>
    /// Takes the first object found, so the test needs at least one to exist when it asks.
    /// </summary>
    protected static T Find<T>() where T : Object
    {
        return Object.FindObjectsOfType<T>()[0];
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// The number of sections the player sees is the number that are enabled.
    /// </summary>
    protected static int Shown(PlayerStamina stamina)
    {
        return stamina.staminaSections.Count(s => s.enabled);
    }
}

/// <summary>
/// One test a job of ../shared/JOBS.md.
/// </summary>
public class JobTests : SceneTests
{

    /// <summary>
    /// Each click changes the scene, so the main menu is reloaded before the next button is tried;
    /// Quit only raises Application.quitting, which sets quit.
    /// </summary>
    [Fact]
    public void MainMenuOpensLevelsAndSettingsAndQuits()
    {
        Load("Main Menu #1");
        Program.Run("click Levels");
        Assert.Equal("Levels Menu #1", Scene);
        Load("Main Menu #1");
        Program.Run("click Settings");
        Assert.Equal("Selection Menu #1", Scene);
        Load("Main Menu #1");
        Program.Run("click Quit");
        Assert.True(quit);
    }

    [Fact]
    public void LevelsMenuLoadsEachLevelAndReturnQuits()
    {
        foreach (string name in new[] { "Ready, Set, Restroom", "Mechanical Blues", "Meijer Mash", "Stings & Things", "Paralyzed Twice" })
        {
            Load("Levels Menu #1");
            Program.Run("click " + name);
            Assert.Equal(name + " #1", Scene);
        }
        Load("Levels Menu #1");
        Program.Run("click Return");
        Assert.True(quit);
    }

    /// <summary>
    /// Male saves 1 and Female 0 under Avatar, Tan saves 2 and Black 1 under Tone; a later choice
    /// overwrites the earlier one.
    /// </summary>
    [Fact]
    public void SelectionMenuSavesAvatarAndToneAndGoesBack()
    {
        Load("Selection Menu #1");
        Program.Run("click Male");
        Program.Run("click Tan");
        Assert.Equal((1, 2), (PlayerPrefs.GetInt("Avatar"), PlayerPrefs.GetInt("Tone")));
        Program.Run("click Female");
        Program.Run("click Black");
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("Avatar"), PlayerPrefs.GetInt("Tone")));
        Program.Run("click Back");
        Assert.Equal("Main Menu #1", Scene);
    }

    /// <summary>
    /// With nothing saved, the first avatar and its first tone show while AvatarPreferences keeps
    /// -1. After saving Avatar 1 and Tone 2, the male avatar shows its third tone, and 105 steps
    /// let the first enemy appear so its tones can be read.
    /// </summary>
    [Fact]
    public void LevelShowsTheSavedAvatarAndToneAndEnemiesTheirTone()
    {
        Load(level);
        Program.Run("wait 1");
        var avatar = Find<AvatarSelector>();
        Assert.Equal(new[] { true, false }, avatar.avatarCollection.Select(a => a.activeSelf));
        Assert.Equal(new[] { true, false, false }, avatar.toneCollectionFemale.Select(t => t.activeSelf));
        Assert.Equal((-1, -1), (Find<AvatarPreferences>().selectedAvatar, Find<AvatarPreferences>().selectedTone));

        PlayerPrefs.SetInt("Avatar", 1);
        PlayerPrefs.SetInt("Tone", 2);
        Load(level);
        Program.Run("wait 105");
        avatar = Find<AvatarSelector>();
        Assert.Equal(new[] { false, true }, avatar.avatarCollection.Select(a => a.activeSelf));
        Assert.Equal(new[] { false, false, true }, avatar.toneCollectionMale.Select(t => t.activeSelf));
        Assert.Equal((1, 2), (Find<AvatarPreferences>().selectedAvatar, Find<AvatarPreferences>().selectedTone));
        Assert.Equal(new[] { false, true, false }, Find<ActorTones>().tonesCollection.Select(t => t.activeSelf));
    }

    /// <summary>
    /// Walking right, 20 steps × 0.02 s × 1.25 = 0.5 units, with x scale -1 for facing right;
    /// sprinting left runs at 2.5 with scale 1.
    /// </summary>
    [Fact]
    public void PlayerWalksJumpsSprintsAndRecharges()
    {
        Load(level);
        var player = Find<Player>();
        Program.Run("hold D 20");
        Assert.Equal(0.5f, player.transform.position.x, 3);
        Assert.Equal((1.25f, -1f), (player.refRigidbody.velocity.x, player.transform.localScale.x));
        Program.Run("press W");
        Assert.True(player.refRigidbody.velocity.y > 2);
        Assert.Equal(98.8f, player.playerStamina.stamina, 3);
        Program.Run("wait 30");
        float rested = player.playerStamina.stamina;
        Program.Run("hold LeftShift+LeftArrow 30");
        Assert.Equal((-2.5f, 1f), (player.refRigidbody.velocity.x, player.transform.localScale.x));
        // Sprinting left drains 0.2 a step, as to the right, with no recharge.
        float sprinted = player.playerStamina.stamina;
        // 30 steps × 0.2 = 6; rested is read after the wait, so the recharge during wait 30 does
        // not affect it.
        Assert.Equal(rested - 6, sprinted, 3);
        Program.Run("wait 10");
        // Ten steps of rest add 1, that is 0.1 a step.
        Assert.Equal(sprinted + 1, player.playerStamina.stamina, 3);
    }

    /// <summary>
    /// After 260 steps the first enemy stands within reach, and one Space hit takes 2 of its 4
    /// health.
    /// </summary>
    [Fact]
    public void SpaceHurtsTheEnemyInReach()
    {
        Load(level);
        Program.Run("hold D 1");
        Program.Run("wait 260");
        var enemy = Find<EnemyHealth>();
        Assert.Equal(4, enemy.health);
        // The press is kept until the next fixed step, in the next frame.
        Program.Run("press Space");
        Program.Run("wait 1");
        Assert.Equal(2, enemy.health);
    }

    [Fact]
    public void EnemiesComeOneAtATimeWalkUpHurtThePlayerAndGo()
    {
        Load(level);
        Program.Run("hold D 1");
        // 105 steps, 2.1 s, bring the first enemy, leaving two still to spawn.
        Program.Run("wait 105");
        var enemy = Find<Enemy>();
        Assert.Equal(2, Find<EnemySpawner>().numberToSpawn);
        Program.Run("wait 150");
        // The enemy stops between 0.7 and 0.75 units to the right of the player.
        Assert.InRange(enemy.transform.position.x - Find<Player>().transform.position.x, 0.7f, 0.75f);
        Program.Run("wait 60");
        // By now one swing has taken one of the player's five health.
        Assert.Equal(4, Find<PlayerHealth>().health);

        // Two hits of 2 bring the enemy's 4 health to 0; it is still there 25 steps later and gone
        // after 35.
        Program.Run("press Space");
        Program.Run("press Space");
        Program.Run("wait 25");
        Assert.True(enemy);
        Program.Run("wait 10");
        // A destroyed Unity object converts to false, which is what this checks.
        Assert.False(enemy);
        Assert.Empty(Object.FindObjectsOfType<Enemy>());
        // Another 105 steps bring the next enemy, and the count left drops to 1.
        Program.Run("wait 105");
        Assert.Single(Object.FindObjectsOfType<Enemy>());
        Assert.Equal(1, Find<EnemySpawner>().numberToSpawn);
    }

    /// <summary>
    /// Holding A for 32 steps walks onto the red apple and puts it in slot 0. After Decrease(2),
    /// three of five hearts are full, using the apple makes four, and taking four more reaches
    /// zero, which loads the main menu.
    /// </summary>
    [Fact]
    public void HeartsShowHealthTheRedAppleAddsOneAndZeroEndsTheGame()
    {
        Load(level);
        var health = Find<PlayerHealth>();
        Program.Run("hold A 32");
        health.Decrease(2);
        Program.Run("wait 1");
        Assert.Equal(new[] { true, true, true, false, false }, health.heartCollection.Select(h => h.sprite == health.fullHeart));
        Program.Run("slot 0 left");
        Program.Run("wait 1");
        Assert.Equal(4, health.heartCollection.Count(h => h.sprite == health.fullHeart));
        health.Decrease(4);
        Program.Run("wait 1");
        Assert.Equal("Main Menu #1", Scene);
    }

    /// <summary>
    /// Full stamina shows all 8 sections; 200 sprinting steps × 0.2 drain 40, leaving 60, which
    /// shows 5.
    /// </summary>
    [Fact]
    public void StaminaSectionsShowStamina()
    {
        Load(level);
        var stamina = Find<PlayerStamina>();
        Program.Run("wait 1");
        Assert.Equal(8, Shown(stamina));
        Program.Run("hold LeftShift+D 200");
        Assert.Equal(60f, stamina.stamina, 2);
        Assert.Equal(5, Shown(stamina));
    }

    /// <summary>
    /// After 100 steps of walking and 100 of rest, the camera's x matches the player's to two
    /// decimals while y stays 0.
    /// </summary>
    [Fact]
    public void CameraFollowsThePlayerAlongX()
    {
        Load(level);
        Program.Run("hold D 100");
        Program.Run("wait 100");
        Vector3 camera = Find<CameraBehavior>().transform.position;
        Assert.Equal(Find<Player>().transform.position.x, camera.x, 2);
        Assert.Equal(0, camera.y);
    }

    [Fact]
    public void InventoryShowsPausesPicksUpUsesAndRemoves()
    {
        Load(level);
        var inventory = Find<Inventory>();
        var stamina = Find<PlayerStamina>();
        var apple = Find<Item>().itemButton;
        Program.Run("press I");
        Assert.Equal((1f, 0f), (inventory.slots[0].transform.localScale.x, Time.timeScale));
        Program.Run("press I");
        Assert.Equal((0f, 1f), (inventory.slots[0].transform.localScale.x, Time.timeScale));

        Program.Run("hold D 32");
        // Walking 32 steps right picks up the green apple as the only child of slot 0.
        Assert.Equal("Green Apple", inventory.slots[0].transform.Cast<Transform>().Single().name);
        Program.Run("hold LeftShift+D 100");
        float sprinted = stamina.stamina;
        Program.Run("slot 0 left");
        // Using it adds 12.5, and the expected value also allows for one step's 0.1 recharge.
        Assert.Equal(sprinted + 0.1f + 12.5f, stamina.stamina, 3);
        Program.Run("wait 1");
        // The used item's object has left the slot one frame later.
        Assert.Equal(0, inventory.slots[0].transform.childCount);

        Program.Run("hold LeftShift+A 160");
        Assert.Equal("Red Apple", inventory.slots[0].transform.Cast<Transform>().Single().name);
        // A right click on the red apple empties the slot and marks it free in isFull.
        Program.Run("slot 0 right");
        Program.Run("wait 1");
        Assert.Equal(0, inventory.slots[0].transform.childCount);
        Assert.False(inventory.isFull[0]);

        // RemoveItem and Clear empty the slots and keep them.
        inventory.AddItem(apple, 0);
        // Slot 1 keeps its apple while slot 0 loses its copy, so RemoveItem clears only the slot
        // it is given.
        inventory.AddItem(apple, 1);
        inventory.RemoveItem(apple, 0);
        Program.Run("wait 1");
        Assert.Equal(new[] { 0, 1, 0, 0 }, inventory.slots.Select(slot => slot.transform.childCount));
        // After Clear and reopening with I, every slot is empty and shown.
        inventory.Clear();
        Program.Run("press I");
        Assert.All(inventory.slots, slot => Assert.Equal((0, 1f), (slot.transform.childCount, slot.transform.localScale.x)));
    }

    [Fact]
    public void MReturnsToTheMainMenuAndEscapeQuits()
    {
        Load(level);
        // Escape only raises quitting and the scene stays loaded, so M can still return to the
        // main menu.
        Program.Run("press Escape");
        Assert.True(quit);
        Program.Run("press M");
        Assert.Equal("Main Menu #1", Scene);
    }
}
