/*
 * Tests fights in Mission1 through the Game host: enemy waves, robots turning and shooting, area
 * damage, friendly fire, destroyed buildings and pick-ups. Objects are placed from resources or
 * built through the mission's buttons with the Built helper. Bullets are fired by hand with Fire.
 * The host then runs a number of steps, after which positions, hit points and scenes are checked;
 * destroyed objects are detected through their false truth value.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static StartTests;

/// <summary>The mission's fights: waves, robots, towers, bullets and pick-ups, through the host.</summary>
public class FightTests : GameState
{
    /// <summary>
    /// Instantiates the named resource at (x, y) with z 0 and no rotation, and casts the clone to a
    /// GameObject.
    /// </summary>
    static GameObject Place(string asset, float x, float y)
    {
        return (GameObject)Object.Instantiate(Resources.Load(asset), new Vector3(x, y, 0), Quaternion.identity);
    }

    /// <summary>
    /// Spawns a bullet on the lane at y 463 with a horizontal velocity vx, credited to the shooter
    /// with the given weapon. Its side is copied from the shooter's isEnemy, so hits on the
    /// shooter's own side can be tested.
    /// </summary>
    static Bullet Fire(string asset, GameObject shooter, Waffe waffe, float x, float vx)
    {
        Bullet bullet = Place(asset, x, 463).GetComponent<Bullet>();
        bullet.goSelf = shooter;
        bullet.waffe = waffe;
        bullet.enemyFire = true;
        bullet.isEnemy = shooter.GetComponent<RoboPrefab>().isEnemy;
        bullet.GetComponent<Rigidbody2D>().velocity = new Vector2(vx, 0);
        return bullet;
    }

    /// <summary>
    /// Starts Mission1 with 100 gold, then builds each named button's plan in turn. The first goes
    /// on the site under screen (400, 300) and the second on the one under (400, 180), so at most
    /// two buttons can be passed.
    /// </summary>
    static Game Built(params string[] buttons)
    {
        var game = new Game("Mission1");
        Data.Gold = 100;
        string[] sites = { "400 300", "400 180" };
        for (int i = 0; i < buttons.Length; i++)
        {
            game.Run("click " + buttons[i]);
            game.Run("mouse " + sites[i]);
            game.Run("press Fire1");
        }
        return game;
    }

    /// <summary>
    /// Rounds transform.up to whole numbers so a facing of, say, (-0.9999, 0.0001) compares as (-1,
    /// 0).
    /// </summary>
    static Vector3 Up(GameObject go)
    {
        Vector3 up = go.transform.up;
        return new Vector3((float)System.Math.Round(up.x), (float)System.Math.Round(up.y), 0);
    }

    /// <summary>
    /// Without a building, 460 steps bring no enemy. After a factory is built, four waves are
    /// generated by hand: the first adds 1 or 2 enemies and the fourth 3 or 4. Each enemy spawns at
    /// x 1075 between y 460 and 467, active and heading for the site at (1060, 463). Another 451
    /// steps spawn more on their own.
    /// </summary>
    [Fact]
    public void WavesComeOnlyOnceABuildingStandsAndGrowEverySecondWave()
    {
        var game = new Game("Mission1");
        game.Run("run 460");
        Assert.Equal(0, MissionData.EnemyCount);
        game = Built("fabrikKauf");
        var generate = Find("MissionGenerate").GetComponent<MissionGenerate>();
        int[] sizes = new int[4];
        for (int wave = 0; wave < 4; wave++)
        {
            int before = MissionData.EnemyCount;
            generate.GenerateWave();
            sizes[wave] = MissionData.EnemyCount - before;
        }
        Assert.InRange(sizes[0], 1, 2);
        Assert.InRange(sizes[3], 3, 4);
        RoboPrefab[] enemies = World.objects.Select(g => g.GetComponent<RoboPrefab>()).Where(r => r != null && r.isEnemy).ToArray();
        Assert.Equal(MissionData.EnemyCount, enemies.Length);
        foreach (RoboPrefab enemy in enemies)
        {
            Vector3 p = enemy.transform.position;
            Assert.True(p.x == 1075 && p.y >= 460 && p.y <= 467, p.ToString());
            Vector3 heading = (new Vector3(1060, 463, 0) - p).normalized;
            Assert.Equal(heading.ToString(), enemy.moveDir.ToString());
            Assert.Equal(heading.ToString(), enemy.transform.up.ToString());
            Assert.True(enemy.isActive);
        }
        game.Run("run 451");
        Assert.True(MissionData.EnemyCount > enemies.Length);
    }

    /// <summary>
    /// The enemy at x 1068 turns to face -x and the bunker at 1060 turns to face +x. Both fire: the
    /// bunker's shot carries the 15 mm MG. After 400 more steps the enemy is expected to stop 2.3
    /// to 2.8 units from the bunker, which must not have moved.
    /// </summary>
    [Fact]
    public void ARobotTurnsClosesInAndFiresItsWeaponAtAnOpponent()
    {
        Game game = Built("bunkerKauf");
        GameObject bunker = Data.ownBuilding[0];
        GameObject enemy = Place("Prefab/EnemyRoboA1", 1068, 463);
        enemy.GetComponent<RoboPrefab>().isActive = true;
        game.Run("run 52");
        Assert.Equal(new Vector3(-1, 0, 0).ToString(), Up(enemy).ToString());
        Assert.Equal(new Vector3(1, 0, 0).ToString(), Up(bunker).ToString());
        Bullet shot = Find("Kugel(Clone)").GetComponent<Bullet>();
        Assert.Same(bunker, shot.goSelf);
        Assert.Equal("15 mm MG", shot.waffe.Name);
        Assert.InRange(shot.ttl, 10, 20);
        Assert.True(Find("KugelEnemy(Clone)"));
        game.Run("run 400");
        Assert.InRange(Vector3.Distance(enemy.transform.position, bunker.transform.position), 2.3f, 2.8f);
        Assert.Equal(new Vector3(1060, 463, 0).ToString(), bunker.transform.position.ToString());
    }

    /// <summary>
    /// A rocket fired from the tower at x 1060.5 flies right at 20 per step past robots at 1061.8
    /// and 1062.6. It still exists after 2 steps and is gone after 4. Both robots fall to 221 hit
    /// points, while the tower keeps 150.
    /// </summary>
    [Fact]
    public void AreaDamageHitsEveryoneAroundButTheShooterThatTheBulletPassed()
    {
        var game = new Game("Mission1");
        GameObject tower = Place("Prefab/Turm7", 1060, 463);
        GameObject near = Place("Prefab/EnemyRoboA1", 1061.8f, 463);
        GameObject next = Place("Prefab/EnemyRoboA1", 1062.6f, 463);
        game.Run("run 1");
        Bullet bullet = Fire("Kugel", tower, Waffe.Get(0, WaffenTyp.Rakete), 1060.5f, 20);
        game.Run("run 2");
        Assert.True(bullet);
        game.Run("run 2");
        Assert.False(bullet);
        Assert.Equal(new[] { 221, 221, 150 }, new[] { near, next, tower }.Select(g => g.GetComponent<RoboPrefab>().roboter.Hp));
    }

    /// <summary>
    /// An enemy's laser passes over a second enemy 1.5 units away. The bullet disappears, but the
    /// friend keeps 300 hit points and no kill is counted.
    /// </summary>
    [Fact]
    public void RobotsFireDoesNothingToTheirOwnSide()
    {
        var game = new Game("Mission1");
        GameObject shooter = Place("Prefab/EnemyRoboE1", 1070, 463);
        GameObject friend = Place("Prefab/EnemyRoboE1", 1071.5f, 463);
        game.Run("run 1");
        Bullet bullet = Fire("KugelEnemy", shooter, Waffe.Get(0, WaffenTyp.Laser), 1070.6f, 20);
        game.Run("run 3");
        Assert.False(bullet);
        Assert.True(friend);
        Assert.Equal(300, friend.GetComponent<RoboPrefab>().roboter.Hp);
        Assert.Equal(0, MissionData.KillCount);
    }

    /// <summary>
    /// Each of two factories is damaged twice and then hit by a bullet placed 1.5 units to its
    /// right flying left, and must be destroyed. Once the last one falls, the End scene shows
    /// "Versagt!".
    /// </summary>
    [Fact]
    public void FallenBuildingsLeaveTheListAndTheLastLosesTheMission()
    {
        Game game = Built("fabrikKauf", "fabrikKauf");
        GameObject enemy = Place("Prefab/EnemyRoboR", 1070, 463);
        Waffe pmz = Waffe.Get(10, WaffenTyp.Rakete);
        foreach (GameObject building in Data.ownBuilding.ToList())
        {
            building.GetComponent<RoboPrefab>().roboter.GetSchaden(pmz);
            building.GetComponent<RoboPrefab>().roboter.GetSchaden(pmz);
            Fire("KugelEnemy", enemy, pmz, building.transform.position.x + 1.5f, -20).transform.position = building.transform.position + new Vector3(1.5f, 0, 0);
            game.Run("run 3");
            Assert.False(building);
        }
        Assert.Equal("End", game.Scene);
        Assert.Equal("Versagt!", Find("txtResult").GetComponent<TMPro.TMP_Text>().text);
    }

    /// <summary>
    /// The enemy at x 1066 is weakened by two hits so the tower can finish it within 80 steps. The
    /// mission goes on, and the tower is still the only building.
    /// </summary>
    [Fact]
    public void AnEnemyKilledByATowerIsRemoved()
    {
        Game game = Built("turmKauf");
        GameObject enemy = Place("Prefab/EnemyRoboA1", 1066, 463);
        game.Run("run 1");
        Waffe pmz = Waffe.Get(7, WaffenTyp.Rakete);
        enemy.GetComponent<RoboPrefab>().roboter.GetSchaden(pmz);
        enemy.GetComponent<RoboPrefab>().roboter.GetSchaden(pmz);
        game.Run("run 80");
        Assert.False(enemy);
        Assert.Equal("Mission1", game.Scene);
        Assert.Single(Data.ownBuilding);
    }

    /// <summary>
    /// With the battery drained and the MG empty, a trigger box on the player's robot is collected
    /// while one on an enemy stays. The resources rise from zero to 1/2/3/4, a success sound plays,
    /// and the battery and ammunition are back at 100.
    /// </summary>
    [Fact]
    public void ARobotCollectsAPickUpAndRefillsWhileOthersPassThrough()
    {
        var game = new Game("Mission1");
        Roboter robo = Data.GetRoboter();
        robo.batterie.SetEnergie(-100);
        robo.WaffenSlots[0].waffe.Munition = 0;
        PickUp Kiste(Vector3 at)
        {
            var box = new GameObject("Kiste");
            box.transform.position = at;
            box.AddComponent<BoxCollider2D>().isTrigger = true;
            PickUp pick = box.AddComponent<PickUp>();
            pick.Material1 = 1; pick.Material2 = 2; pick.Material3 = 3; pick.Material4 = 4;
            pick.Batterie = pick.MunitionKlein = true;
            return pick;
        }
        PickUp taken = Kiste(Find("Roboter").transform.position);
        Place("Prefab/EnemyRoboE1", 1040, 440);
        PickUp passed = Kiste(new Vector3(1040, 440, 0));
        game.Run("run 1");
        Assert.False(taken);
        Assert.True(passed);
        Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { Data.Titan, Data.Thorium, Data.Kristalien, Data.Tauram });
        Assert.True(Find("Success(Clone)").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new[] { 100, 100 }, new[] { robo.batterie.Energie, robo.WaffenSlots[0].waffe.Munition });
    }
}
