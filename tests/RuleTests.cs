/*
 * Tests the rules the jobs depend on at their edges, using the SceneTests helpers and the same
 * commands. Each test loads the level, then either drives it or sets a value directly through
 * SetStamina, maxHearts, AddItem or Decrease. It lets at least one frame pass before checking.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The rules that the jobs rest on, where a job could really go wrong.
/// </summary>
public class RuleTests : SceneTests
{
    /// <summary>
    /// A second jump key while rising costs no stamina and adds no lift, so upward speed keeps
    /// falling. After 40 steps to land, sprinting with 0 stamina gives only the walking speed of
    /// 1.25.
    /// </summary>
    [Fact]
    public void MovementJumpsOnlyWhenGroundedAndSprintsOnlyWithStamina()
    {
        Load(level);
        var player = Find<Player>();
        Program.Run("press W");
        Program.Run("wait 5");
        float rising = player.refRigidbody.velocity.y;
        Program.Run("press UpArrow");
        Assert.Equal(98.8f, player.playerStamina.stamina, 3);
        Assert.True(player.refRigidbody.velocity.y < rising);

        Program.Run("wait 40");
        player.playerStamina.SetStamina(0);
        Program.Run("hold LeftShift+D 1");
        Assert.Equal(1.25f, player.refRigidbody.velocity.x);
    }

    [Fact]
    public void HeartsAreCappedAtMaxHeartsAndThosePastItHidden()
    {
        // Lowering maxHearts to 3 cuts the full health of 5 to 3 in the next frame and disables
        // the hearts past the third.
        Load(level);
        var health = Find<PlayerHealth>();
        health.maxHearts = 3;
        Program.Run("wait 1");
        Assert.Equal(3, health.health);
        Assert.Equal(new[] { true, true, true, false, false }, health.heartCollection.Select(h => h.enabled));
    }

    [Fact]
    public void StaminaSectionsAtTheirBandEdges()
    {
        Load(level);
        var stamina = Find<PlayerStamina>();
        // Paused, so nothing recharges between setting stamina and drawing it.
        Program.Run("press I");
        // The expected counts fit one section per whole 12.5, plus one, at most 8: 12.5 gives 2,
        // 12.4 and 0 give 1, -0.1 gives 0, 87.5 gives 7 + 1 = 8.
        foreach (var (value, shown) in new[] { (12.5f, 2), (12.4f, 1), (0f, 1), (-0.1f, 0), (87.5f, 8) })
        {
            stamina.SetStamina(value);
            Program.Run("wait 1");
            Assert.Equal(shown, Shown(stamina));
        }
    }

    [Fact]
    public void SpawnerBringsOneEnemyAtATimeUpToItsQuota()
    {
        Load(level);
        var spawner = Find<EnemySpawner>();
        Program.Run("wait 105");
        // Three enemies come in turn. The first takes 105 steps, each later one appears within 135
        // steps of the previous kill, and the count left falls 2, 1, 0; after the last, 200 steps
        // bring none.
        for (int left = 2; left >= 0; left--)
        {
            Assert.Single(Object.FindObjectsOfType<Enemy>());
            Assert.Equal(left, spawner.numberToSpawn);
            // Killed after the spawn delay has passed, as when it has walked up.
            Program.Run("wait 110");
            Assert.Single(Object.FindObjectsOfType<Enemy>());
            Find<EnemyHealth>().Decrease(4);
            Program.Run("wait 135");
        }
        Program.Run("wait 200");
        Assert.Empty(Object.FindObjectsOfType<Enemy>());
    }

    [Fact]
    public void FullInventoryLeavesTheItemLying()
    {
        Load(level);
        var inventory = Find<Inventory>();
        var greenApple = Object.FindObjectsOfType<Item>().First(item => item.itemButton.GetComponent<GreenApple>());
        Program.Run("wait 1");
        // Every slot is filled with the green apple's button first, so walking onto that apple
        // leaves it lying and each slot holds just its one child.
        for (int i = 0; i < inventory.slots.Length; i++)
        {
            inventory.AddItem(greenApple.itemButton, i);
        }
        Program.Run("hold D 32");
        Assert.True(greenApple);
        Assert.All(inventory.slots, slot => Assert.Equal(1, slot.transform.childCount));
    }

    [Fact]
    public void EnemySwingHurtsOnlyWhileTriggeredAndAHitDisablesItsColliderUntilItComesBack()
    {
        Load(level);
        Program.Run("wait 265");
        var arm = Find<Arm>();
        var health = Find<PlayerHealth>();
        // In reach, but the swing comes 1.125 s later.
        Assert.Equal(5, health.health);
        // The swing lands within 50 more steps and takes one health, after which the weapon
        // collider is off. For 150 steps no more is lost, and the next swing, 60 steps later,
        // takes one more.
        Program.Run("wait 50");
        Assert.Equal(4, health.health);
        Assert.False(arm.weaponCollider.enabled);
        Program.Run("wait 150");
        Assert.Equal(4, health.health);
        Program.Run("wait 60");
        Assert.Equal(3, health.health);
    }
}
