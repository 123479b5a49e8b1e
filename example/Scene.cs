using UnityEngine;

/// <summary>
/// The scene "APP" as the engine would load it: its root objects, built in the order their Awake
/// methods need (the save is loaded by ALLEVEX before the player and the managers read it).
/// </summary>
public static class Scene
{
    public static void Start()
    {
        EngineHost.SceneBuilder = Build;
        UnityEngine.SceneManagement.SceneManager.LoadScene("APP");
    }

    public static void Build(string sceneName)
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographic = true;

        // PropTimer.Awake reads the GameLoop and ALLEVEX beside it.
        GameObject root = new GameObject("GameRoot");
        root.AddComponent<GameLoop>();
        // The bullet sprites are set on ALLEVEX in the scene; the candy, pushing-ball and sword
        // bullets pick from them.
        ALLEVEX allevex = root.AddComponent<ALLEVEX>();
        allevex.candySprites = new[] { Resources.Load<Sprite>("Candy") };
        allevex.PushBalls = new[] { Resources.Load<Sprite>("PushBall") };
        allevex.SwordSprites = new[] { Resources.Load<Sprite>("Sword") };
        root.AddComponent<PropTimer>();

        // EnemySpawn.Start reads the five spawn points across the top of the screen.
        GameObject other = new GameObject("Other");
        GameObject brith = new GameObject("EnemyBrith");
        brith.transform.SetParent(other.transform);
        for (int i = 0; i < 5; i++)
        {
            GameObject point = new GameObject("Brith" + (i + 1));
            point.transform.SetParent(brith.transform);
            point.transform.position = new Vector3(-2.2f + 1.1f * i, 5.5f, 0);
        }

        // Bullets and enemies leaving the screen are recycled when they touch these borders.
        Wall(other, new Vector3(0, 6.5f, 0), new Vector2(9, 1));
        Wall(other, new Vector3(0, -6.5f, 0), new Vector2(9, 1));
        Wall(other, new Vector3(-3.5f, 0, 0), new Vector2(1, 14));
        Wall(other, new Vector3(3.5f, 0, 0), new Vector2(1, 14));
        // Enemies drifting sideways turn back at the screen's edges.
        Wall(other, new Vector3(-3.2f, 0, 0), new Vector2(0.6f, 14), "HorizontalReflect");
        Wall(other, new Vector3(3.2f, 0, 0), new Vector2(0.6f, 14), "HorizontalReflect");

        // The link weapon draws its line from the player through both planes; WeaponsManager.Awake
        // finds them by tag while they are active, so they exist before the player.
        GameObject plane = new GameObject("CyClycPlane");
        plane.tag = "CyClycPlane";
        plane.transform.position = new Vector3(-2.66f, 3, 0);
        GameObject plane2 = new GameObject("CyClycPlane2");
        plane2.tag = "CyClycPlane2";
        plane2.transform.position = new Vector3(-2.66f, -1, 0);
        // The orbit's offset is set before it wakes, as the scene's saved field would be.
        plane2.SetActive(false);
        plane2.AddComponent<Object2DCricleMove>().Offset = new Vector2(0, 3);
        plane2.SetActive(true);
        plane2.AddComponent<RadiationMonitoring2D>();
        plane2.AddComponent<CyClycPlaneLeft2>();

        new GameObject("EnemySpawn").AddComponent<EnemySpawn>();
        new GameObject("LevelManager").AddComponent<LevelManager>();
        new GameObject("OffOnlineEarningManager").AddComponent<OffOnlineEarningManager>();

        // PlayerBrith.Awake instantiates its prefab, so the field is set before it wakes.
        GameObject playerBrith = new GameObject("PlayerBrith");
        playerBrith.SetActive(false);
        playerBrith.AddComponent<PlayerBrith>().MyPlayerPrefab = Resources.Load<GameObject>("MyPlayer");
        playerBrith.SetActive(true);
    }

    static void Wall(GameObject parent, Vector3 position, Vector2 size, string tag = "RecycleObjectWall")
    {
        GameObject wall = new GameObject(tag);
        wall.tag = tag;
        wall.transform.SetParent(parent.transform);
        wall.transform.position = position;
        BoxCollider2D box = wall.AddComponent<BoxCollider2D>();
        box.size = size;
        box.isTrigger = true;
    }
}
