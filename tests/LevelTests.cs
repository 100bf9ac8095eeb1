/*
 * Drives the level map, the level loader and a built level frame by frame, then checks saved
 * progress, stars, guns, shots, cover, enemies and the end of a level. Each test starts from
 * GameTest's cleared scene and emptied PlayerPrefs. It sets PlayerPrefs the way the menu saves
 * them, builds objects with Make or Scenes.BuildLevel, advances frames with Run and then asserts
 * on components and saved keys. Some tests call Host.Clear mid-test to build a second scene from
 * nothing. FinishCount records how often the finish message reaches the fade.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    // The level map: one image per level, each with four star images and a place on the map.
    static LevelManager LevelMap(int levels)
    {
        // NumberLevelToSet starts at 1, and a test may raise it before the first frame runs.
        var map = Make<LevelManager>("Map");
        map.NumberLevelToSet = 1;
        map.SetUIStar = new Sprite { name = "Star" };
        map.UILevel = new Image[levels];
        for (int i = 0; i < levels; i++)
        {
            map.UILevel[i] = Make<Image>("Level" + (i + 1));
            // Each level image sits 100 units further along x, so the image at index i is at
            // (100*i, 0). For example, level 2 is at (100, 0), the halo position checked in
            // OnlyAnUnlockedLevelStarts.
            map.UILevel[i].gameObject.AddComponent<RectTransform>().anchoredPosition = new Vector2(100 * i, 0);
            var stars = map.UILevel[i].gameObject.AddComponent<ManageButtonUI>();
            // Each level gets four star images, indexed 0 to 3. The star test reads both their
            // sprites and whether they are active.
            stars.UIButton = new[] { Make<Image>(), Make<Image>(), Make<Image>(), Make<Image>() };
        }
        return map;
    }

    /// <summary>
    /// Indexes are zero-based, so Stars(map, 0) gives the star images of level 1.
    /// </summary>
    static Image[] Stars(LevelManager map, int level) { return map.UILevel[level].GetComponent<ManageButtonUI>().UIButton; }

    [Fact]
    public void LevelMapGreysLockedLevelsAndShowsStars()
    {
        // With Level2 at 1 the test expects the image at index 2 to be gray. After Level2 becomes
        // 3, the same image is expected to turn green while index 3 stays gray.
        PlayerPrefs.SetInt("Level2", 1);
        int[] stars = { 3, 4, 0, 1, 2 };
        // Saves star counts under the keys 1Emtiyaz to 5Emtiyaz: level 1 gets 3, level 2 gets 4,
        // level 3 gets 0, level 4 gets 1 and level 5 gets 2.
        for (int i = 0; i < stars.Length; i++) PlayerPrefs.SetInt((i + 1) + "Emtiyaz", stars[i]);
        var map = LevelMap(5);
        // Set after LevelMap but before the first frame, so the map's start-up code sees 2 rather
        // than LevelMap's 1.
        map.NumberLevelToSet = 2;
        Run(1);
        Assert.Equal(Color.white, map.UILevel[1].color);
        Assert.Equal(Color.gray, map.UILevel[2].color);
        // With 3 stars, index 2 takes the star sprite and the fourth image is hidden. With 4 stars
        // (level 2) the fourth image shows, and with 0 stars (level 3) even the first is hidden.
        Assert.Same(map.SetUIStar, Stars(map, 0)[2].sprite);
        Assert.False(Stars(map, 0)[3].gameObject.activeSelf);
        Assert.True(Stars(map, 1)[3].gameObject.activeSelf);
        Assert.False(Stars(map, 2)[0].gameObject.activeSelf);
        // With 1 star only index 0 is filled, so index 1 keeps a null sprite. With 2 stars index 1
        // is filled and index 2 is not.
        Assert.Null(Stars(map, 3)[1].sprite);
        Assert.Same(map.SetUIStar, Stars(map, 4)[1].sprite);
        Assert.Null(Stars(map, 4)[2].sprite);

        PlayerPrefs.SetInt("Level2", 3);
        // The refresh is called directly instead of running a frame, so the new Level2 value is
        // read without rebuilding the map.
        map.LoadLevelManager();
        Assert.Equal(Color.green, map.UILevel[2].color);
        Assert.Equal(Color.gray, map.UILevel[3].color);
    }

    [Fact]
    public void MapScrollsWithinItsBounds()
    {
        var pos = Make<PosUI>();
        var rect = pos.gameObject.AddComponent<RectTransform>();
        // ActionSet takes a target x. After one frame the position is (-500, -5.5), so y is set to
        // -5.5 alongside it.
        pos.ActionSet(-500);
        Run(1);
        Assert.Equal(new Vector2(-500, -5.5f), rect.anchoredPosition);
        // Targets beyond the range are held back: -9000 ends at -6530 and 9000 ends at 0. The test
        // therefore treats -6530 to 0 as the allowed x range.
        pos.ActionSet(-9000);
        Run(2);
        Assert.Equal(-6530, rect.anchoredPosition.x);
        pos.ActionSet(9000);
        Run(2);
        Assert.Equal(0, rect.anchoredPosition.x);
    }

    [Fact]
    public void OnlyAnUnlockedLevelStarts()
    {
        // Only Level1 is saved, and with that the test expects level 3 to be refused and level 2
        // to start.
        PlayerPrefs.SetInt("Level1", 1);
        var map = LevelMap(3);
        var load = map.gameObject.AddComponent<LoadLevel>();
        load.NumberLevelManage = 1;
        load.ImageHalo = Make<RectTransform>("Halo");
        // The halo and the loading object both start hidden, so the later asserts can tell whether
        // the loader turned them on.
        load.ImageHalo.gameObject.SetActive(false);
        load.LoadLevelMenu = new GameObject("Loading");
        load.LoadLevelMenu.SetActive(false);
        Run(1);

        // Each try makes the three calls in this order: pick the level, set it, then start it. For
        // level 3 nothing is shown and LoadedScene stays at -1.
        load.LoadLevelManager(3);
        load.LoadLevelSet(3);
        load.LoadLevelStart();
        Assert.False(load.ImageHalo.gameObject.activeSelf || load.LoadLevelMenu.activeSelf);
        Assert.Equal(-1, UnityEngine.SceneManagement.SceneManager.LoadedScene);

        load.LoadLevelManager(2);
        load.LoadLevelSet(2);
        load.LoadLevelStart();
        // For level 2 the number is saved under NumberLevel, the halo moves to that image's place
        // at (100, 0), the loading object shows and scene 2 is loaded.
        Assert.Equal(2, PlayerPrefs.GetInt("NumberLevel"));
        Assert.Equal(new Vector2(100, 0), load.ImageHalo.anchoredPosition);
        Assert.True(load.LoadLevelMenu.activeSelf);
        Assert.Equal(2, UnityEngine.SceneManagement.SceneManager.LoadedScene);

        // Here LoadLevelManager is a component type, not the LoadLevel method of the same name
        // called above. Its LoaderLevel is expected to load scene 0.
        Make<LoadLevelManager>().LoaderLevel();
        Assert.Equal(0, UnityEngine.SceneManagement.SceneManager.LoadedScene);
    }

    [Fact]
    public void IntroTypesTheTextsThenFadesInThePlayer()
    {
        ChooseLevel("Ak47");
        var level = Scenes.BuildLevel();
        // FinishCount sits on the fade object, so the test can count how many times OkStartScript
        // reaches it.
        var finish = level.Fade.gameObject.AddComponent<FinishCount>();
        Run(20);
        // Assert.Contains takes the substring first. This checks that the text typed so far is
        // part of NamePosition, not that all of it has appeared.
        Assert.Contains(level.Intro.TextsToShow[0].text, level.Intro.NamePosition);
        Assert.Contains(level.Intro.TextsToShow[1].text, level.Intro.TimeSet);
        // After 20 frames the first text is more than half opaque, the second is still fully
        // transparent and the player is still hidden.
        Assert.True(level.Intro.TextsToShow[0].color.a > 0.5f);
        Assert.Equal(0, level.Intro.TextsToShow[1].color.a);
        Assert.False(level.Player.activeSelf);

        // By frame 120 the finish message has arrived exactly once, the player and the camera are
        // on, and an enemy with the tag EnemyCharacter exists.
        Run(100);
        Assert.Equal(1, finish.Calls);
        Assert.True(level.Player.activeSelf);
        Assert.True(level.Cam.enabled);
        Assert.NotNull(GameObject.FindWithTag("EnemyCharacter"));
        Run(60);
        // The test uses == rather than Assert.Null, so the engine Object's equality operator
        // decides whether the destroyed fade counts as null.
        Assert.True(level.Fade == null);

        // When OkStartScript is sent to FadeEnd by hand, the level timer is expected to start.
        level.FadeEnd.SendMessage("OkStartScript");
        Assert.True(level.Timer.OkStartSet);
    }

    [Fact]
    public void EnemiesComeOneAfterAnotherAndTheLastDeathEndsTheLevel()
    {
        ChooseLevel("Ak47");
        var level = Scenes.BuildLevel();
        Run(150);
        GameObject first = GameObject.FindWithTag("EnemyCharacter");
        // NumberCreateEnemy is 1 while the first enemy is alive and drops to 0 once the second
        // appears.
        Assert.Equal(1, level.Create.NumberCreateEnemy);
        Run(100);
        // A hundred frames later the first enemy has stopped at (1, 0, 12) and has already pushed
        // the player's health below 100.
        Assert.Equal(new Vector3(1, 0, 12), first.transform.position);
        Assert.True(level.Health.HealthNumber < 100);

        // A hit of 100 kills the enemy at once. The next enemy is found by tag straight after the
        // call, with no frame run in between.
        first.SendMessage("HealthManage", 100f);
        GameObject second = GameObject.FindWithTag("EnemyCharacter");
        Assert.NotSame(first, second);
        Assert.Equal(0, level.Create.NumberCreateEnemy);
        Assert.False(level.Create.OkEndGame);

        second.SendMessage("HealthManage", 100f);
        // Killing the last enemy sets OkSaveInFo and starts the timer. The saves land one frame
        // later, with EnemyDead at 2 and Level1 at 1.
        Assert.True(level.Create.OkSaveInFo);
        Assert.True(level.Timer.OkStartSet);
        Run(1);
        Assert.Equal(2, PlayerPrefs.GetInt("EnemyDead"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
    }

    [Fact]
    public void PlayerMovesBetweenCoverSpotsAndTakesCover()
    {
        var level = StartLevel("Ak47");
        var nav = level.Nav;
        // StartLevel leaves the player stopped between 1 and 2 units from cover spot 0, not
        // exactly on it.
        float away = Vector3.Distance(level.Player.transform.position, nav.Pos[0].transform.position);
        Assert.True(away > 1 && away < 2);
        Assert.True(nav.PlayerAI.isStopped);
        Assert.Equal(0, level.Anim.GetInteger("Olaviyat"));

        // ChangePos(1) starts the walk at once: Olaviyat becomes 1, the cover collider turns on
        // and the camera speed is 2.
        nav.ChangePos(1);
        Assert.Equal(1, level.Anim.GetInteger("Olaviyat"));
        Assert.True(nav.ColliderSetCover.enabled);
        Assert.Equal(2, level.Cam.Speed);
        // By 150 frames the player is again 1 to 2 units from its spot, now spot 1, with Olaviyat
        // back at 0 and the collider off.
        Run(150);
        away = Vector3.Distance(level.Player.transform.position, nav.Pos[1].transform.position);
        Assert.True(away > 1 && away < 2);
        Assert.Equal(0, level.Anim.GetInteger("Olaviyat"));
        Assert.False(nav.ColliderSetCover.enabled);

        // Asking for the spot already held changes nothing: NumberPos stays 1 and Olaviyat stays
        // 0.
        nav.ChangePos(1);
        Run(1);
        Assert.Equal(1, nav.NumberPos);
        Assert.Equal(0, level.Anim.GetInteger("Olaviyat"));

        // ChangeCover toggles. The first call sets Olaviyat to 2 with the collider on, and the
        // second returns it to 0 with the collider off.
        nav.ChangeCover();
        Assert.Equal(2, level.Anim.GetInteger("Olaviyat"));
        Assert.True(nav.ColliderSetCover.enabled);
        nav.ChangeCover();
        Assert.Equal(0, level.Anim.GetInteger("Olaviyat"));
        Assert.False(nav.ColliderSetCover.enabled);
    }

    [Fact]
    public void SwitchGunCyclesThroughTheLoadout()
    {
        var level = StartLevel(Scenes.Guns);
        var gun = level.Gun;
        // Each array is indexed by slot in Scenes.Guns order. They give the expected
        // NumberTirToReload, EndTimer, MakanFires index and layer 2 weight for that gun.
        int[] magazine = { 30, 60, 40, 1, 1, 12 }, muzzle = { 0, 2, 3, 0, 0, 1 }, layer2 = { 0, 1, 0, 0, 0, 1 };
        float[] interval = { 0.05f, 0.08f, 0.1f, 0.05f, 0.05f, 0.2f };
        // The loop runs one step past the last slot, so i equal to Guns.Length wraps to slot 0 and
        // the switch back to the first gun is checked too.
        for (int i = 0; i < Scenes.Guns.Length + 1; i++)
        {
            int slot = i % Scenes.Guns.Length;
            Assert.Equal(slot, gun.NumberGun);
            Assert.Equal(Scenes.Guns[slot], gun.Olaviyat.ToString());
            Assert.True(gun.GunObject[slot].activeSelf);
            Assert.False(gun.GunObject[(slot + 1) % Scenes.Guns.Length].activeSelf);
            Assert.Equal(magazine[slot], gun.NumberTirToReload);
            Assert.Equal(interval[slot], gun.EndTimer);
            Assert.Same(gun.MakanFires[muzzle[slot]], gun.MakanFire);
            Assert.Equal(layer2[slot], level.Anim.GetLayerWeight(2));
            // Layers 1 and 2 are expected to carry opposite weights, so exactly one of them is on
            // for each gun.
            Assert.Equal(1 - layer2[slot], level.Anim.GetLayerWeight(1));
            gun.SwitchGun();
        }
        Assert.Same(gun.Tir[5], gun.Feshang);

        // A saved count above the guns chosen leaves an empty slot, which the switch passes over.
        Host.Clear();
        PlayerPrefs.DeleteAll();
        ChooseLevel("Ak47", "Pistol");
        PlayerPrefs.SetInt("NumberGun", 3);
        level = Scenes.BuildLevel();
        // The player is shown by hand instead of through StartLevel, because StartLevel calls
        // ChooseLevel again and would overwrite the raised NumberGun.
        level.Player.SetActive(true);
        gun = level.Gun;
        Run(1);
        gun.SwitchGun();
        gun.SwitchGun();
        Assert.Equal(0, gun.NumberGun);
        Assert.True(gun.GunObject[0].activeSelf);
    }

    /// <summary>
    /// Each row gives the gun, its slot in the weapon arrays and the health one body hit takes. The
    /// enemy is placed at z 10 on the camera's centre line, so the shot fired straight away hits
    /// its body.
    /// </summary>
    [Theory]
    [InlineData("Ak47", 0, 8)]
    [InlineData("Uzi", 1, 4)]
    [InlineData("G3", 2, 10)]
    [InlineData("Sniper", 3, 100)]
    [InlineData("Pistol", 5, 5)]
    public void ABodyHitDamagesByGun(string name, int slot, int damage)
    {
        var level = StartLevel(name);
        var health = PlaceEnemy(level, 10).GetComponent<Health>();
        level.Nav.Fire();
        Run(1);
        Assert.Equal(100 - damage, health.HealthNumber);
        // For every row, Reload[slot].NumberTir is 29 after the one shot. A body hit leaves a
        // ParticleHealth object but no Particle, which only the head-shot test expects.
        Assert.Equal(29, level.Gun.Reload[slot].NumberTir);
        Assert.NotNull(GameObject.Find("ParticleHealth"));
        Assert.Null(GameObject.Find("Particle"));

        // Ending fire clears OkFire and leaves Olaviyat at 2.
        level.Nav.EndFire();
        Assert.False(level.Gun.OkFire);
        Assert.Equal(2, level.Anim.GetInteger("Olaviyat"));
    }

    [Fact]
    public void AHeadHitKillsAndCountsOnlyWhileItsBodyHasHealth()
    {
        var level = StartLevel("Ak47");
        var health = PlaceEnemy(level, 10).GetComponent<Health>();
        // Moving MakanCam[2] to a height of 2.3 sends the shot at the enemy's head. The frame run
        // before firing lets the new position take effect.
        level.Gun.MakanCam[2].transform.position = new Vector3(1, 2.3f, -3);
        Run(1);
        level.Nav.Fire();
        Run(1);
        Assert.True(health.HealthNumber < 1);
        Assert.Equal(1, PlayerPrefs.GetInt("HeadShoot"));
        Assert.NotNull(GameObject.Find("Particle"));

        // Ten more frames of held fire push NumberTir below 27, yet HeadShoot stays 1, because
        // later hits land on a body with no health left.
        Run(10);
        Assert.True(level.Gun.Reload[0].NumberTir < 27);
        Assert.Equal(1, PlayerPrefs.GetInt("HeadShoot"));
    }

    [Fact]
    public void AShotBarrelGoesOff()
    {
        var level = StartLevel("Ak47");
        // The barrel is moved onto the firing line at z 5. Two frames after the shot it has been
        // destroyed and an Explosion object exists.
        level.Barrel.transform.position = new Vector3(1, 0, 5);
        level.Nav.Fire();
        Run(2);
        Assert.True(level.Barrel == null);
        Assert.NotNull(GameObject.Find("Explosion"));
    }

    [Fact]
    public void AnEmptyMagazineReloadsAndNothingLeftStops()
    {
        var level = StartLevel("Ak47");
        var gun = level.Gun;
        // The magazine is empty with 10 in reserve, so firing is refused, Olaviyat goes to 7 and
        // the camera looks at MakanLookAtCharacter[2]. ReloadGunManage then moves all 10 rounds
        // in.
        gun.Reload[0] = new ReloadGun { NumberTir = 0, NumberKheshab = 10 };
        level.Nav.Fire();
        Run(1);
        Assert.False(gun.OkFire);
        Assert.Equal(7, level.Anim.GetInteger("Olaviyat"));
        Assert.Same(gun.MakanLookAtCharacter[2], level.Cam.MakanLookAt);
        gun.ReloadGunManage();
        Assert.Equal(10, gun.Reload[0].NumberTir);
        Assert.Equal(0, gun.Reload[0].NumberKheshab);

        // In cover with both the magazine and the reserve at 0, Fire clears FireSet, Olaviyat
        // stays 2 and the first muzzle flash stays off. A second Fire call changes nothing.
        level.Nav.ChangeCover();
        gun.Reload[0].NumberTir = 0;
        level.Nav.Fire();
        Run(1);
        Assert.False(level.Nav.FireSet);
        Assert.Equal(2, level.Anim.GetInteger("Olaviyat"));
        Assert.False(gun.ParticleMuzzle[0].activeSelf);
        level.Nav.Fire();
        Assert.Equal(2, level.Anim.GetInteger("Olaviyat"));
    }

    [Fact]
    public void ARocketHitsTheEnemyOrBlastsOnTheGround()
    {
        var level = StartLevel("Rpg");
        var health = PlaceEnemy(level, 10).GetComponent<Health>();
        // One rocket is loaded in slot 4. The fired Rocket carries TargetSide.Enemy in its
        // Olaviyat, and within 15 frames it has killed the enemy, exploded and been removed.
        level.Gun.Reload[4].NumberTir = 1;
        level.Nav.Fire();
        Run(1);
        Assert.Equal(ExplosionGun.TargetSide.Enemy, GameObject.Find("Rocket").GetComponent<ExplosionGun>().Olaviyat);
        Run(15);
        Assert.True(health.HealthNumber < 1);
        Assert.NotNull(GameObject.Find("Explosion"));
        Assert.Null(GameObject.Find("Rocket"));

        Host.Clear();
        level = StartLevel("Rpg");
        // A fresh level with the camera point turned down at (1, 0, 4), short of any enemy, so the
        // rocket explodes on the ground.
        level.Gun.MakanCam[0].transform.LookAt(new Vector3(1, 0, 4));
        level.Gun.Reload[4].NumberTir = 1;
        level.Nav.Fire();
        Run(1);
        Assert.NotNull(GameObject.Find("Rocket"));
        Run(15);
        Assert.NotNull(GameObject.Find("Explosion"));
        Assert.Null(GameObject.Find("Rocket"));
    }

    [Fact]
    public void AShotEndsItselfAfterItsLifetime()
    {
        var level = StartLevel("Rpg");
        // Tir[5] is spawned at (50, 50, 50), away from everything else in the scene. The Rocket
        // object is still there after 60 frames and gone by frame 75.
        Object.Instantiate(level.Gun.Tir[5], new Vector3(50, 50, 50), Quaternion.identity);
        Run(60);
        Assert.NotNull(GameObject.Find("Rocket"));
        Run(15);
        Assert.Null(GameObject.Find("Rocket"));
    }

    [Fact]
    public void ZoomTogglesOnlyInCoverAndNarrowsTheSniper()
    {
        var level = StartLevel("Ak47", "Sniper");
        var gun = level.Gun;
        // Out of cover, Zoom is refused and OkZoom stays false.
        gun.Zoom();
        Assert.False(gun.OkZoom);

        // In cover, Zoom turns on and points the camera at MakanLookAtCharacter[1]. A frame later
        // MakanCam[0] stands at MakanCam[1]'s position.
        level.Nav.ChangeCover();
        gun.Zoom();
        Assert.True(gun.OkZoom);
        Assert.Same(gun.MakanLookAtCharacter[1], level.Cam.MakanLookAt);
        Run(1);
        Assert.Equal(gun.MakanCam[1].transform.position, gun.MakanCam[0].transform.position);

        // Switching to the Sniper while zoomed narrows the field of view to 30, shows ZoomUI and
        // uses MakanCam[3]. Zooming again restores 60 and hides ZoomUI.
        gun.SwitchGun();
        Assert.Equal(30, level.Camera.fieldOfView);
        Assert.True(gun.ZoomUI.activeSelf);
        Run(1);
        Assert.Equal(gun.MakanCam[3].transform.position, gun.MakanCam[0].transform.position);
        gun.Zoom();
        Assert.Equal(60, level.Camera.fieldOfView);
        Assert.False(gun.ZoomUI.activeSelf);
        Assert.Same(gun.MakanLookAtCharacter[0], level.Cam.MakanLookAt);

        // Moving to spot 1 leaves cover, which blocks Zoom again.
        level.Nav.ChangePos(1);
        gun.Zoom();
        Assert.False(gun.OkZoom);
    }

    [Fact]
    public void ReloadPicksTheAnimationAndRefillsEachGun()
    {
        var level = StartLevel(Scenes.Guns);
        var gun = level.Gun;
        gun.Reload[0] = new ReloadGun { NumberTir = 30, NumberKheshab = 50 };
        // With NumberTir at 30 the reload animation does not start and Olaviyat stays 2. At 12 it
        // becomes 7, and with the player's box collider off it becomes 8.
        level.Anim.SetInteger("Olaviyat", 2);
        gun.AnimReloadGun();
        Assert.Equal(2, level.Anim.GetInteger("Olaviyat"));
        gun.Reload[0].NumberTir = 12;
        gun.AnimReloadGun();
        Assert.Equal(7, level.Anim.GetInteger("Olaviyat"));
        level.Player.GetComponent<BoxCollider>().enabled = false;
        gun.AnimReloadGun();
        Assert.Equal(8, level.Anim.GetInteger("Olaviyat"));

        // Each row is the reserve, then the expected NumberTir and NumberKheshab after reloading
        // from 12. With 50 in reserve the 18 missing are taken, leaving 32. With 25, 18 are taken,
        // leaving 7. With 10, all of it goes in for 22, leaving 0.
        foreach (var (reserve, tir, left) in new[] { (50, 30, 32), (25, 30, 7), (10, 22, 0) })
        {
            gun.Reload[0] = new ReloadGun { NumberTir = 12, NumberKheshab = reserve };
            gun.ReloadGunManage();
            Assert.Equal((tir, left), (gun.Reload[0].NumberTir, gun.Reload[0].NumberKheshab));
        }
        // From empty with 100 in reserve, each gun fills to its own size and keeps the rest. For
        // example, 60 for slot 1 leaves 40. SwitchGun moves on so that the next slot's Reload
        // entry is used.
        int[] magazine = { 30, 60, 40, 1, 1, 12 };
        for (int slot = 0; slot < Scenes.Guns.Length; slot++)
        {
            gun.Reload[slot] = new ReloadGun { NumberTir = 0, NumberKheshab = 100 };
            gun.ReloadGunManage();
            Assert.Equal((magazine[slot], 100 - magazine[slot]), (gun.Reload[slot].NumberTir, gun.Reload[slot].NumberKheshab));
            Assert.True(gun.OkStartReload);
            gun.SwitchGun();
        }
    }

    [Fact]
    public void AGrenadeIsThrownAndTheCameraRefocuses()
    {
        var level = StartLevel("Ak47");
        // Greande sets Olaviyat to 3, turns the player's box collider off and points the camera at
        // MakanLookAtCharacter[2].
        level.Nav.Greande();
        Assert.Equal(3, level.Anim.GetInteger("Olaviyat"));
        Assert.False(level.Player.GetComponent<BoxCollider>().enabled);
        Assert.Same(level.Gun.MakanLookAtCharacter[2], level.Cam.MakanLookAt);

        // GreandeStart sets the camera speed to 0 and creates GrenadeObject, which rises more than
        // 3 units within 25 frames.
        level.Player.SendMessage("GreandeStart");
        Assert.Equal(0, level.Cam.Speed);
        GameObject grenade = GameObject.Find("GrenadeObject");
        float start = grenade.transform.position.y;
        Run(25);
        Assert.True(grenade.transform.position.y > start + 3);
        // After 155 frames in all, the camera speed is 20, OkLook is off and the camera looks at
        // MakanLookAtCharacter[0] again. EndGreande then resets Olaviyat to 0.
        Run(130);
        Assert.Equal(20, level.Cam.Speed);
        Assert.False(level.Grenade.OkLook);
        Assert.Same(level.Gun.MakanLookAtCharacter[0], level.Cam.MakanLookAt);

        level.Player.SendMessage("EndGreande");
        Assert.Equal(0, level.Anim.GetInteger("Olaviyat"));
    }

    [Fact]
    public void AHitEnemyPausesAndADeadOneIsRemoved()
    {
        var level = StartLevel("Ak47");
        Run(1);
        GameObject enemy = PlaceEnemy(level, 10);
        var ai = enemy.GetComponent<AiEnemy>();
        var anim = enemy.GetComponent<Animator>();
        // Two frames after it is placed, the enemy has started firing.
        Run(2);
        Assert.True(ai.OkStartFire);

        // A hit of 30 before AnimNumber is set gives Olaviyat 4, stops firing and halts the
        // enemy's agent. Sixty frames later it fires again, and with AnimNumber at 1 the same hit
        // gives 5.
        enemy.SendMessage("HealthManage", 30f);
        Assert.Equal(4, anim.GetInteger("Olaviyat"));
        Assert.False(ai.OkStartFire);
        Assert.True(enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().isStopped);
        Run(60);
        Assert.True(ai.OkStartFire);
        ai.AnimNumber = 1;
        enemy.SendMessage("HealthManage", 30f);
        Assert.Equal(5, anim.GetInteger("Olaviyat"));

        // A killing hit counts one EnemyDead and sets the tag to Untagged, so FindWithTag no
        // longer finds the enemy. NumberCreateEnemy is 1, and two frames later AiEnemy and Health
        // are removed.
        enemy.SendMessage("HealthManage", 100f);
        Assert.Equal(1, PlayerPrefs.GetInt("EnemyDead"));
        Assert.Equal("Untagged", enemy.tag);
        Assert.Equal(7, anim.GetInteger("Olaviyat"));
        Assert.Equal(1, level.Create.NumberCreateEnemy);
        Run(2);
        Assert.Null(enemy.GetComponent<AiEnemy>());
        Assert.Null(enemy.GetComponent<Health>());
    }

    [Fact]
    public void APlayerHitBleedsAndADeadPlayerEndsTheLevelUnwon()
    {
        var level = StartLevel("Ak47");
        // A hit of 10 takes health to 90 and sets minAlpha to about 0.06. That value holds past
        // 150 frames and is back to 0 by frame 210, with OkStartDamage off.
        level.Player.SendMessage("HealthManage", 10f);
        Assert.Equal(90, level.Health.HealthNumber);
        Assert.Equal(0.06f, level.Health.DamageSet.minAlpha, 3);
        Run(150);
        Assert.Equal(0.06f, level.Health.DamageSet.minAlpha, 3);
        Run(60);
        Assert.Equal(0, level.Health.DamageSet.minAlpha);
        Assert.False(level.Health.OkStartDamage);

        // A lethal hit sets Olaviyat to 10 with layer 3 at full weight, disables movement and the
        // gun, and ends the game without OkSaveInFo. A frame later 1Emtiyaz and Level1 both still
        // read 0.
        level.Player.SendMessage("HealthManage", 100f);
        Assert.Equal(10, level.Anim.GetInteger("Olaviyat"));
        Assert.Equal(1, level.Anim.GetLayerWeight(3));
        Assert.False(level.Player.GetComponent<CtrlCharacter>().enabled || level.Gun.enabled);
        Assert.True(level.Create.OkEndGame);
        Assert.False(level.Create.OkSaveInFo);
        Run(1);
        Assert.Equal(0, PlayerPrefs.GetInt("1Emtiyaz"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level1"));
    }

    [Fact]
    public void AWonLevelSavesStarsAndProgressAndPlaysTheStars()
    {
        ChooseLevel("Ak47");
        var level = Scenes.BuildLevel();
        Run(1);
        // Forces the win state directly: no enemies are left to come and OkSaveInFo is set before
        // the timer starts.
        level.Create.NumberCreateEnemy = 0;
        level.Create.OkSaveInFo = true;
        level.Timer.OkStart();
        Run(1);
        // A frame later the end screen shows, 4 is saved as 1Emtiyaz and Level1 is 1.
        Assert.True(level.Timer.ShowEndGame.activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("1Emtiyaz"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        // The star animations start one after another: by frame 28 the second is on and the third
        // is not yet, and by frame 128 the fifth is on.
        Run(26);
        Assert.True(level.Timer.AnimPlay[1].enabled);
        Assert.False(level.Timer.AnimPlay[2].enabled);
        Run(100);
        Assert.True(level.Timer.AnimPlay[4].enabled);
    }

    /// <summary>
    /// Each row sets the health, the enemies still to come and whether one is left standing, then
    /// gives the stars the test expects. OkSaveInFo is never set here, and Level1 stays 0 in every
    /// row.
    /// </summary>
    [Theory]
    [InlineData(50, 0, false, 3)]
    [InlineData(100, 1, false, 2)]
    [InlineData(100, 2, false, 1)]
    [InlineData(100, 4, false, 0)]
    [InlineData(100, 0, true, 3)]
    public void PenaltiesLowerTheStarsWhichAreSavedOnlyWhenBetter(float health, int toCome, bool enemyLeft, int stars)
    {
        ChooseLevel("Ak47");
        PlayerPrefs.SetInt("1Emtiyaz", 2);
        var level = Scenes.BuildLevel();
        Run(1);
        level.Health.HealthNumber = health;
        level.Create.NumberCreateEnemy = toCome;
        if (enemyLeft) PlaceEnemy(level, 10);
        level.Timer.OkStart();
        Run(1);
        // 2 stars are saved beforehand, so rows expecting 2 or fewer all check for 2. For example,
        // the 0-star row still reads 2, so a worse result never lowers the saved value.
        Assert.Equal(System.Math.Max(2, stars), PlayerPrefs.GetInt("1Emtiyaz"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level1"));
    }
}

// Counts the finish message that the intro sends to its fade.
public class FinishCount : MonoBehaviour
{
    public int Calls;
    /// <summary>
    /// The fade's message reaches this method by its name, so it can stay private. The intro test
    /// expects exactly one call.
    /// </summary>
    void OkStartScript() { Calls++; }
}
