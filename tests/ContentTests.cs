/*
 * Runs the game's level scripts in a level scene and checks what each one does. Subject puts a
 * script on an object with the usual parts and fills its empty public fields by reflection through
 * Part. Fresh drops the scene, so the next Subject builds a new one. The tests then advance the
 * Engine by frames or seconds and use SendMessage in place of the physics engine's trigger and
 * collision calls. Results are read from GameControler's statics, from clone counts and from the
 * scripts' fields. EachRuns runs a list of scripts one by one and asserts once at the end, so a
 * failing script does not stop the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Level content: each script runs in a level scene from its start, through the messages the spawners send
/// and the trigger and collision calls the physics engine would make; then what each job is for is checked.</summary>
public class ContentTests : GameTest
{
    /// <summary>
    /// Subjects and the enemy prefab get all of these parts, and Part gives Transform fields an
    /// object that has them too.
    /// </summary>
    static readonly Type[] Common = { typeof(Rigidbody), typeof(SphereCollider), typeof(MeshRenderer), typeof(tk2dAnimatedSprite), typeof(AudioSource), typeof(Animation) };
    /// <summary>
    /// Subject builds this on first use and reuses it until Fresh clears it, so subjects made
    /// between two Fresh calls share one scene, its Player and its Data.
    /// </summary>
    LevelScene scene;

    /// <summary>An object for a scene field: a prefab for GameObject fields, an object with the usual parts otherwise.</summary>
    static object Part(Type t, string name, GameObject enemy)
    {
        // Every GameObject field gets the same enemy prefab, so a spawner makes objects named
        // "EnemyPrefab(Clone)", which is what Clones("EnemyPrefab") counts.
        if (t == typeof(GameObject)) return enemy;
        if (t == typeof(Transform)) return new GameObject(name, Common).transform;
        if (t == typeof(Collider)) return new GameObject(name).AddComponent<BoxCollider>();
        if (t == typeof(Renderer)) return new GameObject(name).AddComponent<MeshRenderer>();
        // Collider and Renderer are matched above this line so they get a BoxCollider or a
        // MeshRenderer instead of AddComponent being asked for the declared base type.
        if (typeof(Component).IsAssignableFrom(t)) return new GameObject(name).AddComponent(t);
        if (typeof(Texture).IsAssignableFrom(t)) return new Texture2D(name);
        if (t == typeof(AudioClip)) return new AudioClip(name, 0.1f);
        // Any other non-array type gives null. An array gives null too when its element type has
        // no part, and the recursive call here only tests for that. For example, a string[] field
        // gives null, and a Transform[] field named Points gives four transforms named Points0 to
        // Points3.
        if (!t.IsArray || Part(t.GetElementType(), name, enemy) == null) return null;
        var a = Array.CreateInstance(t.GetElementType(), 4);
        for (int i = 0; i < 4; i++) a.SetValue(Part(t.GetElementType(), name + i, enemy), i);
        return a;
    }

    /// <summary>The script on an object with the usual parts, its unset scene fields filled, in a level scene.</summary>
    MonoBehaviour Subject(string type, string tag = "Untagged")
    {
        scene ??= LevelScene.Build(5);
        // The prefab is found by name first, so a second Subject before the next Fresh reuses it
        // instead of making another.
        var enemy = GameObject.Find("EnemyPrefab") ?? LevelScene.Prefab("EnemyPrefab", Common.Append(typeof(Enemy1)).ToArray());
        var go = new GameObject(type, Common.Concat(new[] { typeof(GUITexture), typeof(GUIText), typeof(TextMesh), typeof(ParticleEmitter) }).ToArray()) { tag = tag };
        // Gravity is turned off so the subject is not pulled down during the seconds the tests
        // run.
        go.GetComponent<Rigidbody>().useGravity = false;
        // The script type is looked up by name in GameControler's assembly, so each name must be
        // an exact type name there.
        var b = (MonoBehaviour)go.AddComponent(typeof(GameControler).Assembly.GetType(type));
        // Only public instance fields that are null or hold an empty array are filled, so values
        // the script's own initializers set stay as they are. When Part has nothing for a type,
        // the current value is written back and the field does not change.
        foreach (var f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.GetValue(b) == null || f.GetValue(b) is Array a && a.Length == 0) f.SetValue(b, Part(f.FieldType, f.Name, enemy) ?? f.GetValue(b));
        return b;
    }

    /// <summary>What a script's own scene object holds beyond the usual parts.</summary>
    static void SceneParts(string name, MonoBehaviour b)
    {
        var go = b.gameObject;
        // Adds what a script needs beyond the usual parts, chosen by script name. Any name not
        // listed here gets nothing more.
        switch (name)
        {
            // Panke and FanFx get a BoxCollider in place of their SphereCollider.
            case "Panke": case "FanFx":
                UnityEngine.Object.DestroyImmediate(go.GetComponent<SphereCollider>());
                go.AddComponent<BoxCollider>();
                break;
            case "HingeHandle": go.AddComponent<HingeJoint>(); break;
            // EnemyBoomb gets a separate SurvivalControler object named "SurvaivalControler". The
            // later bomb case builds the same object by hand.
            case "EnemyBoomb": new GameObject("SurvaivalControler").AddComponent<SurvivalControler>(); break;
            case "SafineCow": new GameObject("Cow", typeof(Rigidbody)) { tag = "Cow" }; break;
            case "Camera_Set": ((Camera_Set)b).mainCamera = GameObject.Find("Main Camera"); break;
            case "CameraSet": go.AddComponent<Camera>(); break;
            case "Cow": go.AddComponent<Animator>(); break;
            case "Pig": go.AddComponent<CharacterController>(); break;
            case "SoundPlayer": go.AddComponent<AudioSource>(); break;
        }
    }

    void Fresh()
    {
        // The next Subject sees scene as null and builds a new scene.
        Engine.Reset();
        scene = null;
    }

    /// <summary>Runs each script from its start through a spawner's messages, shots and a fall on a flower; none may throw.</summary>
    void EachRuns(string names, Func<MonoBehaviour, bool> check = null, Action<string, MonoBehaviour> setup = null)
    {
        // Failures from every name are gathered here and asserted together at the end.
        var failures = new List<string>();
        foreach (var name in names.Split(' '))
        {
            Fresh();
            var b = Subject(name);
            SceneParts(name, b);
            // One frame runs before setup, so setup's messages reach a script that has already
            // started.
            Engine.RunFrames(1);
            setup?.Invoke(name, b);
            Engine.RunSeconds(1.5f);
            // DontRequireReceiver lets scripts that have no AddForces, OnTriggerEnter or
            // OnCollisionEnter method pass without an error.
            b.SendMessage("AddForces", new Vector3(0.1f, -0.1f, -3f), SendMessageOptions.DontRequireReceiver);
            Engine.RunSeconds(1);
            // Sends up to three shots tagged "Tir", 0.3 seconds apart. The loop stops once b is
            // destroyed, because a destroyed Unity object tests false.
            for (int i = 0; i < 3 && b; i++) { b.SendMessage("OnTriggerEnter", LevelScene.Tagged("Tir"), SendMessageOptions.DontRequireReceiver); Engine.RunSeconds(0.3f); }
            if (b) b.SendMessage("OnCollisionEnter", new Collision(LevelScene.Tagged("Flower")), SendMessageOptions.DontRequireReceiver);
            Engine.RunSeconds(3);
            if (check != null && !check(b)) failures.Add(name + " did not do its part");
            // Only errors that start with "Exception" count. Each is cut to its first two lines
            // and prefixed with the script name, and Distinct makes an exception thrown every
            // frame show up once.
            failures.AddRange(Engine.Errors.Where(e => e.StartsWith("Exception")).Select(e => name + ": " + string.Join(" | ", e.Split('\n').Take(2))).Distinct());
        }
        Assert.True(failures.Count == 0, string.Join("\n", failures));
    }

    /// <summary>
    /// Counts live instantiated copies by their "(Clone)" name. The prefab itself keeps its plain
    /// name and is not counted.
    /// </summary>
    static int Clones(string name) => UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == name + "(Clone)");

    [Fact]
    public void SpawnersSpawnTheirPrefabsAndSendTheirMessages()
    {
        // Each spawner must leave at least one enemy clone. Scripts with "Timer" in their names
        // also get a GenerateEnable message with the value shown.
        EachRuns("Generater Generater_First Generater_Onec Generater_S Generater_Timer Generater_BigTimer GeneraterBig_S GeneraterEnemyNew_S Side_Generator BonusGenerator BonusGenerator_S Lole Lole_S Creator FormGenerator FrogGenerator Hendone_Generator GhandilCreator",
            b => Clones("EnemyPrefab") > 0, (name, b) => { if (name.Contains("Timer")) b.SendMessage("GenerateEnable", name == "Generater_BigTimer" ? 1 : 5); });

        Fresh();
        var g = (Generater)Subject("Generater");
        // RandomGravity is zero, so the clone's private Force_X must equal Gravity.x exactly, 0.5.
        g.MaxTime = 3;
        g.Gravity = new Vector2(0.5f, 0);
        g.RandomGravity = Vector2.zero;
        g.MaxSpeed = -2;
        Engine.RunSeconds(2.5f);
        var enemy = GameObject.Find("EnemyPrefab(Clone)").GetComponent<Enemy1>();
        Assert.Equal(0.5f, (float)typeof(Enemy1).GetField("Force_X", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(enemy));
        // With MaxTime 3, GeneratFinal must still be false after 2.5 seconds and true after 4.5
        // seconds. At that point the enemy count must match the clones that exist.
        Assert.False(GameControler.GeneratFinal);
        Engine.RunSeconds(2);
        Assert.True(GameControler.GeneratFinal);
        Assert.Equal(Clones("EnemyPrefab"), GameControler.Enemys);

        foreach (var name in new[] { "Generater_S", "Generater_Timer", "Lole_S" })
        {
            Fresh();
            var survival = Subject(name);
            // DifficultTime is set by reflection. Speed must fall below 1 within 2.5 seconds.
            survival.GetType().GetField("DifficultTime").SetValue(survival, 1);
            Engine.RunSeconds(2.5f);
            Assert.True((float)survival.GetType().GetField("Speed").GetValue(survival) < 1, name + " did not speed up");
        }
    }

    [Fact]
    public void EnemiesDieByShotsWithScoreAndCoinsAndHurtOnFlowers()
    {
        EachRuns("Enemy1 EnemyGel EnemyGravity EnemyRed EnemyBig EnemyBig4 EnemyBoomb EnemyFat EnemyFoot EnemyEmit Safine SafineCow SafineGo EnemyRocket Rocket EnemyTof PigShoot EnemyBall ClockBombMaker ClockBomb Zanbor ZamborBomb Hendone Kado EJ4_Golole EJ_Buns DamegerFolow Boss1EnemyDestroyer Almas Coin CoinBig CoinFelesh");

        Fresh();
        var enemy = Subject("Enemy1");
        Engine.RunSeconds(0.1f);
        // Two shots must take the enemy count from 1 to 0, destroy the enemy and leave exactly one
        // Coin clone.
        Assert.Equal(1, GameControler.Enemys);
        enemy.SendMessage("OnTriggerEnter", LevelScene.Tagged("Tir"));
        enemy.SendMessage("OnTriggerEnter", LevelScene.Tagged("Tir"));
        Engine.RunFrames(1);
        Assert.Equal(0, GameControler.Enemys);
        Assert.False(enemy);
        Assert.Equal(1, Clones("Coin"));

        // There is no Fresh from here to the end of this test, so score, enemy count and coin
        // clones carry over from case to case. For example, the score goes from 2000 to 1500 after
        // the flower hit, to 1600 after the coin, and to 2100 after the bomb.
        var grounded = Subject("Enemy1");
        Engine.RunSeconds(0.1f);
        GameControler.Score = 2000;
        grounded.SendMessage("OnCollisionEnter", new Collision(LevelScene.Tagged("Flower")));
        Assert.Equal(1500, GameControler.Score);
        Assert.Equal(1, GameControler.Health);

        var coin = Subject("Coin");
        Engine.RunSeconds(0.1f);
        coin.SendMessage("OnTriggerEnter", LevelScene.Tagged("Player"));
        Assert.Equal(1, GameControler.LevelCoin);
        Assert.Equal(1600, GameControler.Score);

        new GameObject("SurvaivalControler").AddComponent<SurvivalControler>();
        var bomb = Subject("EnemyBoomb");
        Engine.RunSeconds(1.5f);
        Assert.Equal(1, GameControler.Enemys);
        for (int i = 0; i < 2; i++) bomb.SendMessage("OnTriggerEnter", LevelScene.Tagged("Tir"));
        Engine.RunFrames(2);
        // The bomb's two shots must add 500 to the score and raise the Coin clones from 1 to 6.
        // They must also give level 5 one "survival" medal star and set SurvivalControler.Faz to
        // 2.
        Assert.Equal(2100, GameControler.Score);
        Assert.Equal(0, GameControler.Enemys);
        Assert.Equal(6, Clones("Coin"));
        Assert.Equal(1, scene.Data.getLevelMedalStar(5, "survival"));
        Assert.Equal(2, SurvivalControler.Faz);

        int coins = Clones("Coin");
        var red = Subject("EnemyRed");
        Engine.RunSeconds(0.1f);
        red.SendMessage("OnTriggerEnter", LevelScene.Tagged("Tir"));
        red.SendMessage("OnTriggerEnter", LevelScene.Tagged("Tir"));
        Engine.RunFrames(1);
        Assert.Equal(0, GameControler.Enemys);
        Assert.Equal(coins + 1, Clones("Coin"));

        var fat = (EnemyFat)Subject("EnemyFat");
        Engine.RunSeconds(0.5f);
        // The player touches the EnemyFat before the two shots, and it must still end up
        // destroyed.
        fat.SendMessage("OnTriggerEnter", scene.Player.GetComponent<Collider>());
        fat.SendMessage("OnTriggerEnter", LevelScene.Tagged("Tir"));
        fat.SendMessage("OnTriggerEnter", LevelScene.Tagged("Tir"));
        Engine.RunFrames(2);
        Assert.False(fat);
        Assert.Equal(0, GameControler.Enemys);

        var maker = (ClockBombMaker)Subject("ClockBombMaker");
        maker.transform.position = new Vector3(0, 4, 0);
        // The stub sprite ends a clip with no length at once, so CBM_Damage is given 4 seconds so
        // it can still be the current clip after 3.5 seconds.
        maker.GetComponent<tk2dAnimatedSprite>().ClipLengths["CBM_Damage"] = 4;
        int bombs = Clones("EnemyPrefab");
        Assert.True(Engine.RunUntil(() => maker.animSprite.CurrentClip == "CBM_Open", 400));
        maker.SendMessage("OnTriggerEnter", LevelScene.Tagged("Tir"));
        maker.SendMessage("OnTriggerEnter", LevelScene.Tagged("Tir"));
        Engine.RunSeconds(3.5f);
        // Two shots while the maker is open must stop it from spawning for the next 3.5 seconds.
        Assert.Equal(bombs, Clones("EnemyPrefab"));
        Assert.Equal("CBM_Damage", maker.animSprite.CurrentClip);
    }

    [Fact]
    public void FatFootAndClockBombMakerStayInTheirSpawnersBand()
    {
        foreach (var name in new[] { "EnemyFat", "EnemyFoot", "ClockBombMaker" })
        {
            Fresh();
            // A subject is turned into a prefab and spawned by a GeneraterBig_S that stands at x
            // 3, outside the band from -1.5 to 1.5.
            var prefab = Engine.Prefab(Subject(name).gameObject);
            var spawner = new GameObject("Spawner").AddComponent<GeneraterBig_S>();
            spawner.transform.position = new Vector3(3, 5, 0);
            spawner.Prefab = prefab;
            spawner.Min_X = -1.5f; spawner.Max_X = 1.5f; spawner.Speed = 100;
            Assert.True(Engine.RunUntil(() => GameObject.Find(name + "(Clone)") != null, 100));
            var enemy = GameObject.Find(name + "(Clone)").transform;
            Engine.RunSeconds(2);
            // Engine.Frame runs in the loop's step, so the position is checked on 75 frames in a
            // row, starting with the frame the clone is found on.
            for (int i = 0; i < 75; i++, Engine.Frame())
                Assert.True(Mathf.Abs(enemy.position.x) <= 1.5f && enemy.position.y > 0, name + " left its band at " + enemy.position);
        }
    }

    [Fact]
    public void BossesTakeShotsSpawnTheirEnemiesAndHoldThePlayerForTheirEntrance()
    {
        EachRuns("EnemyJaint EnemyJaint2 EnemyJaint2_New EnemyJaint3 EnemyJaint3_Side EnemyJaint4 BossDemo DragonHelp");

        Fresh();
        var giant = (EnemyJaint)Subject("EnemyJaint");
        var feet = Subject("EnemyJaint2");
        var demo = (BossDemo)Subject("BossDemo");
        demo.MovePOS = new Vector3(0, 5, 0);
        Engine.RunSeconds(0.5f);
        // BossDemo must disable the player within 0.5 seconds and enable it again by 3.5 seconds,
        // ending above y 0.5.
        Assert.True(Player.PlayerDisable);
        giant.SendMessage("OnTriggerEnter", LevelScene.Tagged("Tir"));
        // Expects Health to start at 1000 and one shot to take off DamageRate.
        Assert.Equal(1000 - giant.DamageRate, giant.Health);
        Engine.RunSeconds(2);
        Assert.True(Clones("EnemyPrefab") >= 2);
        Engine.RunSeconds(1);
        Assert.False(Player.PlayerDisable);
        Assert.True(demo.transform.position.y > 0.5f);

        var eyes = Subject("EnemyJaint3").GetComponent<Animation>();
        // The clips get lengths so IsPlaying can hold. Pelk or Khor must start while EJ3_PreFire
        // is still playing.
        eyes.AddClip("EJ3_PreFire", 2); eyes.AddClip("EJ3_Pelk", 1); eyes.AddClip("EJ3_Khor", 1);
        Assert.True(Engine.RunUntil(() => eyes.IsPlaying("EJ3_PreFire"), 500));
        Assert.True(Engine.RunUntil(() => eyes.IsPlaying("EJ3_Pelk") || eyes.IsPlaying("EJ3_Khor"), 200));
        Assert.True(eyes.IsPlaying("EJ3_PreFire"));
    }

    [Fact]
    public void HazardsMoveAndSwitchTheirDamage()
    {
        EachRuns("Piston PistonDown Piston_LandEscap Laser DarkCloud IceRock IceRockTrigger Ghandil Gorz Lastic Lola HingeHandle Panke FanFx Trigger SpeedControl EnemyPusher Ghaltak Felesh ColliderDisable LightOn Moving_Object");

        Fresh();
        var piston = (Piston)Subject("Piston");
        // The piston must be near the top with TriggerE enabled after 5 frames, then reach the
        // bottom with TriggerE disabled.
        piston.MinY = -3; piston.MaxY = 3;
        Engine.RunFrames(5);
        Assert.True(piston.transform.position.y > 2.5f);
        Assert.True(piston.TriggerE.enabled);
        Assert.True(Engine.RunUntil(() => !piston.TriggerE.enabled, 500));
        Assert.True(piston.transform.position.y < -2.8f);

        var down = (PistonDown)Subject("PistonDown");
        down.MinY = -3; down.MaxY = 3;
        var across = (Piston_LandEscap)Subject("Piston_LandEscap");
        across.MinX = -3; across.MaxX = 3;
        // PistonDown must reach the bottom with its trigger's collider off, then the top.
        // Piston_LandEscap must reach the left, then the right with its collider on.
        Assert.True(Engine.RunUntil(() => down.transform.position.y < -2.8f && !down.Trigger.GetComponent<Collider>().enabled, 500));
        Assert.True(Engine.RunUntil(() => down.transform.position.y > 2.8f, 500));
        Assert.True(Engine.RunUntil(() => across.transform.position.x < -2.8f, 500));
        Assert.True(Engine.RunUntil(() => across.Trigger.GetComponent<Collider>().enabled && across.transform.position.x > 2.8f, 500));

        var arrow = (Felesh)Subject("Felesh");
        var back = (Felesh)Subject("Felesh");
        // The two Felesh are linked through OtherFlesh. Touching one must turn its own collider
        // off and the other's on.
        arrow.OtherFlesh = back.transform; back.OtherFlesh = arrow.transform;
        arrow.Point1.position = new Vector3(-4, 0, 0);
        arrow.Point2.position = new Vector3(4, 3, 0);
        Engine.RunFrames(2);
        var player = scene.Player.transform;
        arrow.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.InRange(player.position.x, -4, -3);
        Assert.False(arrow.GetComponent<Collider>().enabled);
        Assert.True(back.GetComponent<Collider>().enabled);
        // The player's own z is used in the target so only x and y are compared.
        Assert.True(Engine.RunUntil(() => (player.position - new Vector3(4, 3, player.position.z)).magnitude < 0.15f, 150));
        Engine.RunSeconds(1);
        // A precision of 0 rounds both values to whole degrees before they are compared.
        Assert.Equal(180, arrow.transform.eulerAngles.y, 0);
        back.Point1.position = new Vector3(4, 3, 0);
        back.Point2.position = new Vector3(-4, 0, 0);
        // With the points swapped, the second Felesh must carry the player back to (-4, 0) and
        // turn the first one's collider on again.
        back.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.True(Engine.RunUntil(() => (player.position - new Vector3(-4, 0, player.position.z)).magnitude < 0.15f, 150));
        Assert.True(arrow.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void TutorialsShowThemselvesAndGo()
    {
        EachRuns("HelpFinger ItemHelp SurvivalStartHelp JumpHelpSp MoveHelpSp EnemyHelpSp ItemHelpSp ItemHelpSp2 ShieldHelp CoinHelp");

        Fresh();
        var finger = (HelpFinger)Subject("HelpFinger");
        Engine.RunSeconds(1);
        // Fingers must be hidden at 1 second, shown at 2.5 seconds, and the HelpFinger destroyed
        // by 4.5 seconds.
        Assert.False(finger.Fingers.activeSelf);
        Engine.RunSeconds(1.5f);
        Assert.True(finger.Fingers.activeSelf);
        Engine.RunSeconds(2);
        Assert.False(finger);
        var item = (ItemHelp)Subject("ItemHelp");
        Engine.RunFrames(2);
        // ItemHelp must show FireHelp while BonusTornado is 1 and be destroyed one frame after it
        // goes back to 0.
        GameControler.BonusTornado = 1;
        Engine.RunFrames(1);
        Assert.True(item.FireHelp.activeSelf);
        GameControler.BonusTornado = 0;
        Engine.RunFrames(1);
        Assert.False(item);
    }

    [Fact]
    public void SceneryMovesScalesAndScrolls()
    {
        EachRuns("Camera_Set CameraSet CameraSwitch GUIScale GUI_Fullscreen GUI_Pos UVScroller_x UVScroller_y UVScroller_xy Shield_Effect score Destroyer FollowTest Crow Crow_An Frog GFrog Jumper Friend Cow Giyah Pig Shark SoundPlayer LaserScaner");

        Fresh();
        var scroll = Subject("UVScroller_x");
        var gone = (Destroyer)Subject("Destroyer");
        gone.Destroy_Time = 1;
        var follow = Subject("FollowTest");
        // DestroyImmediate removes the old player at once, so it is gone before the new bare
        // "Player" at (5, 0, 0) is made. FollowTest must then turn to within 20 degrees of 90
        // around z.
        UnityEngine.Object.DestroyImmediate(scene.Player.gameObject);
        new GameObject("Player").transform.position = new Vector3(5, 0, 0);
        Engine.RunSeconds(0.8f);
        Assert.True(scroll.GetComponent<Renderer>().material.mainTextureOffset.x > 0.05f);
        // With Destroy_Time 1, the Destroyer must still exist after 0.8 seconds and be gone after
        // 1.1 seconds.
        Assert.True(gone);
        Engine.RunSeconds(0.3f);
        Assert.False(gone);
        Engine.RunSeconds(3);
        Assert.InRange(Quaternion.Angle(follow.transform.rotation, Quaternion.Euler(0, 0, 90)), 0, 20);

        var crow = Subject("Crow_An");
        Engine.RunSeconds(1.1f);
        int blasts = Clones("EnemyPrefab");
        // A flower hit must make exactly one more enemy clone within one frame.
        crow.SendMessage("OnCollisionEnter", new Collision(LevelScene.Tagged("Flower")));
        Engine.RunFrames(1);
        Assert.Equal(blasts + 1, Clones("EnemyPrefab"));
    }
}
