/*
 * Builds each scene by creating its objects and components directly. MainMenu makes a camera and
 * the menu behaviour. Level makes the camera, the player with its character models, the
 * GameManager, ten levels of cut scene and course with a controller under each, and the props,
 * then returns the manager. Wire fills each behaviour's still-empty public fields from the shared
 * table by field name, so Level must set that table before its first Wire call, and any field
 * assigned before wiring is kept.
 */
using System.Collections.Generic;
using TriviaQuizGame;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes as the engine would load them. Blank objects stand in for art:
/// what is shared or must carry a component is wired here, the rest is filled in by Host.Fill.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Maps field names to the objects those fields should get. It is null until Level first runs
    /// and is replaced on each Level call.
    /// </summary>
    static Dictionary<string, Object> shared;

    public static void MainMenu()
    {
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        var menu = new GameObject("MainMenu");
        menu.AddComponent<AudioSource>();
        Host.Fill(menu.AddComponent<mainmenu>());
    }

    public static GameManager Level()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        // VehicleCamera keeps the offset between this position and the player that it finds at its
        // Start, so this places the follow camera behind and above the player.
        camera.transform.position = new Vector3(0, 3, -6);
        // The corner marker finds the main camera before a cut scene turns it off.
        new GameObject("Corner").AddComponent<bord>().type = 1;
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Animator>();
        camera.AddComponent<VehicleCamera>().target = player.transform;
        var character = Child(player, "Character");
        Child(character, "Model0").AddComponent<Animator>();
        Child(character, "Model1").AddComponent<Animator>();
        // The character has only the children Model0 and Model1, so gameplay.count must be 0 or 1
        // here; with the default 0 the model is Model0.
        GameObject model = character.transform.GetChild(gameplay.count).gameObject;

        var manager = new GameObject("GameManager");
        var gm = manager.AddComponent<GameManager>();
        gm.MainCamera = camera;
        gm.Character = character;
        gm.cutScenes = manager.AddComponent<CutScenes>();
        gm.cutScenes.GM = gm;
        manager.AddComponent<watchvideo>();
        // Several names lead to the same object because the scripts name these fields differently.
        // "gamemanager" holds the object and "GM" the component; Wire turns an object into a
        // component when the field is of a component type.
        shared = new Dictionary<string, Object>
        {
            ["gamemanager"] = manager, ["GM"] = gm, ["player"] = player, ["playermain"] = player, ["playa"] = player,
            ["playercharacter"] = model, ["character"] = model, ["playerr"] = model,
        };
        // MainCamera and Character are already set, so Wire leaves them and fills only the
        // remaining null fields.
        Wire(gm);
        Wire(character.AddComponent<MyCharacter>());

        // Each level reaches its first child (the cut scene in 3 and 4) and that child's second
        // child (a marker); once the cut scene is gone the next child stands first.
        gm.levels = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            gm.levels[i] = new GameObject("Level" + (i + 1));
            // Every level starts off; GameManager.Start turns on only the saved one, levels[Level
            // - 1].
            gm.levels[i].SetActive(false);
            for (int j = 0; j < 2; j++)
            {
                GameObject part = Child(gm.levels[i], j == 0 ? "CutScene" : "Course");
                // The cut scene starts off and the course on, and each gets Stage then Marker, so
                // Marker is child 1 of each part.
                part.SetActive(j != 0);
                Child(part, "Stage");
                Child(part, "Marker").SetActive(false);
            }
        }
        // The cut scenes of levels 3 and 4 carry their cameras, after the stage and the marker.
        for (int i = 2; i < 4; i++)
        {
            // Child 0 is the CutScene part; the cameras added below take its children 2 to 6,
            // after Stage and Marker.
            GameObject cut = gm.levels[i].transform.GetChild(0).gameObject;
            CutCamera<BackUpMove>(cut).Target = player.transform;
            CutCamera<CamBack>(cut).target = player.transform;
            CutCamera<TCam1>(cut);
            CutCamera<TCam2Forward>(cut);
            CutCamera<TCam2Backward>(cut);
        }

        var registration = Wire(Controller<level1regestration>(gm, 1));
        registration.interviewseat.position = new Vector3(4, 0, 8);
        var interview = Wire(Controller<lvl2interview>(gm, 2));
        var race = Controller<lvl3race>(gm, 3);
        // The stamina bar is made and assigned before Wire(race), so wiring keeps it instead of
        // giving a blank.
        race.staminabar = Child(race.gameObject, "Staminabar");
        race.staminabar.SetActive(false);
        Wire(race.staminabar.AddComponent<Staminabar>());
        Wire(race);

        var shooting = Controller<lvl8shooting>(gm, 8);
        shooting.shootingcam = new GameObject("ShootingCamera").AddComponent<Camera>();
        shooting.shootingcam.gameObject.SetActive(false);
        shooting.gun = Child(shooting.shootingcam.gameObject, "Gun");
        shooting.gun.SetActive(false);
        shooting.gun.AddComponent<AudioSource>();
        var rifle = shooting.gun.AddComponent<Shooting>();
        var bullet = new GameObject("Bullet");
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<BulletScript>();
        // The rifle gets its bullet and muzzle through Host.Prefab rather than as the objects
        // built here.
        rifle.bullet = Host.Prefab(bullet);
        var muzzle = new GameObject("Muzzle");
        muzzle.AddComponent<destroy>();
        rifle.muzzle = Host.Prefab(muzzle);
        var aim = player.AddComponent<touchhandler>();
        // The aiming handler sits on the player, off at first, and is pointed at the shooting
        // camera's object.
        aim.enabled = false;
        aim.cam = shooting.shootingcam.gameObject;
        Wire(aim);
        Wire(shooting);

        var ending = Controller<lvl10ending>(gm, 10);
        ending.endingcam = new GameObject("EndingCamera").AddComponent<Camera>();
        ending.endingcam.gameObject.SetActive(false);
        Wire(ending.endingcam.gameObject.AddComponent<SuccessCamera>());
        Wire(ending);

        // Person is built last because its fields point at each level controller's object; these
        // are set before Wire(person), so wiring leaves them.
        var person = player.AddComponent<Person>();
        person.register = registration.gameObject;
        person.lvl2interview = interview.gameObject;
        person.lvl3race = race.gameObject;
        person.lvl4obs = Wire(Controller<lvl4obstacle>(gm, 4)).gameObject;
        person.lvl5pt = Wire(Controller<lvl5pt>(gm, 5)).gameObject;
        person.lvl6exercise = Wire(Controller<lvl6exercise>(gm, 6)).gameObject;
        person.lvl7boxing = Wire(Controller<lvl7boxing>(gm, 7)).gameObject;
        person.lvl8shooting = shooting.gameObject;
        person.lvl9boxing = Wire(Controller<lvl9boxing>(gm, 9)).gameObject;
        person.lvl10ending = ending.gameObject;
        Wire(person);

        // The "Door" tag lets GameObject.FindGameObjectWithTag("Door") find this object while it
        // is active.
        var door = new GameObject("Door") { tag = "Door" };
        door.AddComponent<Animator>();
        door.AddComponent<DoorScript>();
        var ground = new GameObject("Terrain");
        var terrain = ground.AddComponent<Terrain>();
        terrain.terrainData = new TerrainData(4, 4);
        // Weight 1 on layer 0 in every one of the 4 by 4 cells: the terrain starts fully on its
        // first texture layer.
        var splat = new float[4, 4, 4];
        for (int y = 0; y < 4; y++)
            for (int x = 0; x < 4; x++)
                splat[y, x, 0] = 1;
        terrain.terrainData.SetAlphamaps(0, 0, splat);
        var changer = ground.AddComponent<TerrainTextureChanger>();
        changer.terrain = terrain;
        Wire(changer);
        var banner = new GameObject("Banner");
        banner.AddComponent<Image>();
        banner.AddComponent<TQGAnimateColors>().colorList = new Color[] { new Color(1, 0, 0, 1), new Color(0, 0, 1, 1) };
        var title = new GameObject("Title");
        title.AddComponent<Text>().text = "Recruit training";
        title.AddComponent<showText>();
        return gm;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        // Parenting makes the child inactive in the hierarchy whenever its parent is, as
        // activeInHierarchy checks the parent chain.
        child.transform.parent = parent.transform;
        return child;
    }

    // A level's controller sits under its level, so its buttons are live only in that level.
    static T Controller<T>(GameManager gm, int level) where T : MonoBehaviour, new()
    {
        // The child is named after the type, so lvl3race (level 3) ends up under levels[2],
        // "Level3".
        return Child(gm.levels[level - 1], typeof(T).Name).AddComponent<T>();
    }

    static T CutCamera<T>(GameObject cut) where T : MonoBehaviour, new()
    {
        // Each cut-scene camera is a child named after its script, carrying a Camera and the
        // script.
        GameObject camera = Child(cut, typeof(T).Name);
        camera.AddComponent<Camera>();
        return camera.AddComponent<T>();
    }

    // Fields named for a shared object get it (or its component of the field's type); the rest
    // are filled with blanks.
    static T Wire<T>(T behaviour) where T : MonoBehaviour
    {
        // GetFields with no arguments gives public fields only, so private fields are never
        // touched here.
        foreach (var field in behaviour.GetType().GetFields())
        {
            // A field that already holds a value, or whose name is not a key in shared, is
            // skipped.
            if (field.GetValue(behaviour) != null || !shared.TryGetValue(field.Name, out Object value)) continue;
            // A field of a component type named for a shared object gets that object's component
            // of the field's type; for example, an Animator field named player would get the
            // player's Animator.
            if (value is GameObject o && typeof(Component).IsAssignableFrom(field.FieldType))
                value = o.GetComponent(field.FieldType);
            // If the object lacks such a component the value is null, which fails the type check,
            // so the field stays empty for Host.Fill.
            if (field.FieldType.IsInstanceOfType(value)) field.SetValue(behaviour, value);
        }
        Host.Fill(behaviour);
        return behaviour;
    }
}
