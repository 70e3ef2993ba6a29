// The game's scene, built in code as Unity would load it: the objects, components and field
// values that the scripts look up or are wired with, and placeholder sprites with no pixels.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class GameScene
{
    public static void Start()
    {
        // Engine.Load runs a registered builder with Engine.loading set, so no Awake fires while
        // Build wires objects together; afterwards Awake reaches each active tree. AddScene
        // replaces any builder already stored under this name.
        Engine.AddScene("Game", Build);
        SceneManager.LoadScene("Game");
    }

    static GameObject New(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.SetParent(parent);
        o.transform.localPosition = new Vector3(x, y, 0);
        // While Engine.Load runs the builder, the Engine.AwakeTree call inside SetActive returns
        // at once, and the one inside AddComponent does the same, so nothing here triggers Awake
        // mid-build.
        o.SetActive(active);
        return o;
    }

    static T New<T>(string name, Transform parent = null, float x = 0, float y = 0) where T : Component, new() =>
        New(name, parent, x, y).AddComponent<T>();

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = New<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Builds name1 to name4 at local x 1 to 4, and with firstOnly only the first starts active.
    /// Row("SelectedRibbon", panel, true) gives SelectedRibbon1 shown and SelectedRibbon2 to 4
    /// hidden, while the Buy rows start with all four shown.
    /// </summary>
    static GameObject[] Row(string name, Transform parent, bool firstOnly) =>
        Enumerable.Range(1, 4).Select(i => New(name + i, parent, i, 0, !firstOnly || i == 1)).ToArray();

    /// <summary>
    /// A body part. Arrow and BallLauncher compare the struck collider's object against the AllBody
    /// lists filled with these parts. The Rigidbody2D is kinematic, which Program's show prints as
    /// still, and the hinge starts disabled.
    /// </summary>
    static GameObject Part(string name, Transform parent, float x, float y)
    {
        GameObject part = New<BoxCollider2D>(name, parent, x, y).gameObject;
        part.AddComponent<Rigidbody2D>().isKinematic = true;
        part.AddComponent<HingeJoint2D>().enabled = false;
        return part;
    }

    static void Build()
    {
        // Templates live under this inactive root, so their own behaviours never get Awake, Start
        // or Update. A copy from Object.Instantiate has no parent and keeps the template's own
        // active flag, which is true here, so it is active unless it is placed under a hidden
        // parent.
        Transform prefabs = New("Prefabs", active: false).transform;
        GameObject playerArrow = New<Arrow>("PlayerArrow", prefabs).gameObject;
        playerArrow.AddComponent<BoxCollider2D>();
        GameObject enemyArrow = EnemyArrow(prefabs);
        GameObject enemy = Enemy(prefabs, enemyArrow);
        Sprite[] heads = Enumerable.Range(1, 4).Select(i => new Sprite("Ribbon" + i)).ToArray();
        Sprite[] blades = Enumerable.Range(1, 4).Select(i => new Sprite("Blade" + i)).ToArray();

        GameManager game = New("GameManager").AddComponent<GameManager>();
        game.gameObject.AddComponent<Image>();
        Transform menu = New("Menu").transform;
        game.arrowImage = New("ArrowImage", menu);
        game.bladeImage = New("BladeImage", menu);
        game.totalCash = Label("TotalCash", menu);
        game.highScore = Label("HighScore", menu);
        game.twoPlayer = new[] { New("PreviewArrow", menu), New("PreviewBlade", menu) };
        game.settingPanel = New("SettingPanel", active: false);
        game.soundBtn = new[] { New("SoundOn", game.settingPanel.transform), New("SoundOff", game.settingPanel.transform, active: false) };
        game.musicBtn = new[] { New("MusicOn", game.settingPanel.transform), New("MusicOff", game.settingPanel.transform, active: false) };
        game.musicSound = New<AudioSource>("Music").gameObject;
        game.leaderboardPanel = New("LeaderboardPanel", active: false);
        game.pausePanel = New("PausePanel", active: false);
        game.particalSystem = new[] { New("Effect1", active: false), New("Effect2", active: false) };
        game.cavasSetting = New<Canvas>("CanvasSetting").gameObject;
        // The lost panel is also ui.PaneLost. The two labels under it are the ones
        // Uimanager.OnLost fills, so they appear together with the panel.
        GameObject lost = New("PaneLost", active: false);
        game.gameoverScore = Label("GameoverScore", lost.transform);
        game.gameoverBest = Label("GameoverBest", lost.transform);
        // The HUD, the controls and both players all start hidden. The HUD holds the score label
        // that Uimanager.UpdateScore rewrites.
        GameObject hud = New("HUD", active: false);
        game.gameObjectToEnable = new[] { hud, New("Controls", active: false),
            Player("ArrowPlayer", false, playerArrow, heads, blades), Player("BladePlayer", true, playerArrow, heads, blades) };

        Uimanager ui = New<Uimanager>("Uimanager");
        ui.PaneLost = lost;
        ui.menu = menu.gameObject;
        ui.positionplayer = New("PlayerPosition", null, -6, -2).transform;
        ui.scoreText = Label("Score", hud.transform, "0");

        GameObject shopPanel = New("ShopPanel", active: false);
        game.shopPanel = shopPanel;
        // ShopManger sits on the hidden panel, so Engine.AwakeTree and Engine.Frame both skip it:
        // its Awake and Start wait until the panel is first shown.
        ShopManger shop = shopPanel.AddComponent<ShopManger>();
        shop.ribbonBtn = new[] { New("RibbonTabOn", shopPanel.transform), New("RibbonTabOff", shopPanel.transform) };
        shop.bladeBtn = new[] { New("BladeTabOn", shopPanel.transform), New("BladeTabOff", shopPanel.transform) };
        shop.ribbonPanel = New("RibbonPanel", shopPanel.transform);
        shop.bladePanel = New("BladePanel", shopPanel.transform);
        shop.price = new[] { 0, 100, 200, 300 };
        shop.ribbonBuy = Row("BuyRibbon", shop.ribbonPanel.transform, false);
        shop.ribbonSelect = Row("SelectedRibbon", shop.ribbonPanel.transform, true);
        shop.bladeBuy = Row("BuyBlade", shop.bladePanel.transform, false);
        shop.bladeSelect = Row("SelectedBlade", shop.bladePanel.transform, true);

        SoundManager sound = New<SoundManager>("SoundManager");
        foreach (string kind in new[] { "Archy", "wall", "hit", "score" })
        {
            Transform group = New(kind, sound.transform).transform;
            New<AudioSource>(kind + " 1", group);
            New<AudioSource>(kind + " 2", group);
        }
        sound.HP = New<AudioSource>("HP", sound.transform);
        sound.killAll = New<AudioSource>("killAll", sound.transform);
        sound.newBest = New<AudioSource>("newBest", sound.transform);

        ManagerEnamy enemies = New<ManagerEnamy>("ManagerEnamy");
        for (int i = 0; i < 6; i++)
        {
            // Six spawn points in two rows of three: x = 2 + (i % 3) × 2.5 and y = -2 + (i / 3,
            // whole numbers) × 3. So Spawn1 to Spawn3 sit at (2, -2), (4.5, -2), (7, -2) and
            // Spawn4 to Spawn6 at (2, 1), (4.5, 1), (7, 1).
            New("Spawn" + (i + 1), enemies.transform, 2 + i % 3 * 2.5f, -2 + i / 3 * 3);
        }
        enemies.enamy = enemy;
        enemies.enamyMove = New("EnemyMove", prefabs);
        enemies.enamyMovePosition = New("MovePosition", null, 8, 4).transform;

        New<AdsManager>("AdsManager");
        Manageritem items = New<Manageritem>("Manageritem");
        // The kill-all pickup starts hidden, and Manageritem.ShowItemKillAll moves and shows it. A
        // player arrow must strike this object for Arrow to call KillAll.
        items.itemKillAll = New("ItemKillAll", items.transform, active: false);
        items.itemKillAll.AddComponent<BoxCollider2D>();
        // The scene floor. It is the only top-level object named Ground, which is how Program's
        // hit ground tells it apart from each enemy's own Ground child.
        New<BoxCollider2D>("Ground", null, 0, -4.5f);
    }

    static GameObject Player(string name, bool blade, GameObject arrowPrefab, Sprite[] heads, Sprite[] blades)
    {
        GameObject player = New(name, active: false);
        Controil controil = player.AddComponent<Controil>();
        controil.playerMain = New<Animator>("Rig", player.transform).gameObject;
        controil.bladePlayerBool = blade;
        controil.headSprite = heads;
        controil.bladeSprite = blades;
        GameObject head = Part("Head", player.transform, 0, 1);
        head.AddComponent<SpriteRenderer>();
        // BallLauncher kills the player only when the struck object is in this list, and Program's
        // hit player targets the entry named Body.
        controil.AllBody = new List<GameObject> { head, Part("Body", player.transform, 0, 0) };
        GameObject bow = New("Bow", player.transform, 0.5f, 0.3f);
        bow.AddComponent<EdgeCollider2D>().enabled = false;
        controil.parent = bow.transform;
        controil.cung = bow;
        controil.taget = New("Aim", bow.transform, 1, 0).transform;
        controil.parenachy = New("Nock", bow.transform).transform;
        controil.arrchy = Object.Instantiate(arrowPrefab);
        controil.arrchy.name = "PlayerArrow";
        controil.arrchy.transform.SetParent(controil.parenachy);
        // SetParent keeps the world position, so the offset along the nock has to be set after it,
        // not before.
        controil.arrchy.transform.localPosition = new Vector3(0.3f, 0, 0);
        controil.arrchypreabfab = arrowPrefab;
        controil.ob = New("String", bow.transform).transform;
        controil.PointCheck = New("PointCheck", player.transform).transform;
        // BallLauncher aims every enemy arrow at this point, half a unit above the player's root.
        // That is (0, 0.5) in world terms while the root stays at the origin where it is built.
        controil.tagetPosition = New("TargetPoint", player.transform, 0, 0.5f).transform;
        controil.diePart = new[] { New("Arm", player.transform, 0.3f, 0.3f) };
        if (blade)
        {
            controil.bladeObject = New<SpriteRenderer>("Blade", player.transform, 0.4f, 0).gameObject;
        }
        return player;
    }

    static GameObject EnemyArrow(Transform parent)
    {
        GameObject arrow = New("EnemyArrow", parent);
        arrow.AddComponent<Rigidbody2D>();
        arrow.AddComponent<BallLauncher>();
        New<BoxCollider2D>("Tip", arrow.transform, -0.4f, 0).enabled = false;
        return arrow;
    }

    /// <summary>
    /// When this template is copied with Object.Instantiate, references in component fields that
    /// point inside it are remapped to the copy's own objects. One that points outside, like the
    /// arrow template set as preab, stays shared by all copies.
    /// </summary>
    static GameObject Enemy(Transform prefabs, GameObject arrowPrefab)
    {
        GameObject enemy = New("Enemy", prefabs);
        // The animator and EnamyShoot start disabled. Engine.AwakeTree still calls Awake on a
        // disabled behaviour once its copy is active, but Engine.Frame gives it no Start or Update
        // until it is enabled.
        enemy.AddComponent<Animator>().enabled = false;
        EnamyShoot shoot = enemy.AddComponent<EnamyShoot>();
        shoot.enabled = false;
        enemy.AddComponent<ShieldAdjustment>();
        New<Canvas>("Canvas", enemy.transform, 0, 1.6f).gameObject.SetActive(false);
        shoot.shield = New("Shield", enemy.transform, -0.8f, 0);
        shoot.groud = New<BoxCollider2D>("Ground", enemy.transform, 0, -1).gameObject;
        // Arrow walks up from the struck collider to this root's EnamyShoot and then needs the
        // struck object to be in this list, so only Body and Head kill an enemy.
        shoot.AllBody = new List<GameObject> { Part("Body", enemy.transform, 0, 0), Part("Head", enemy.transform, 0, 0.8f) };
        New<EnamyHandCheck>("Hand", enemy.transform, -0.3f, 0.2f).gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        GameObject bow = New("Bow", enemy.transform, -0.5f, 0.2f);
        bow.AddComponent<EdgeCollider2D>().enabled = false;
        shoot.parent = bow;
        shoot.cung = bow;
        GameObject line = New("Line", bow.transform);
        Canhcung canhcung = line.AddComponent<Canhcung>();
        canhcung.enabled = false;
        canhcung.lineRenderer = line.AddComponent<LineRenderer>();
        canhcung.tagetdich = New("BowTop", bow.transform, 0, 0.5f);
        canhcung.taget = New("String", bow.transform, 0.235f, 0.026f);
        canhcung.taget2 = New("BowBottom", bow.transform, 0, -0.5f);
        shoot.tagetkeocung = canhcung.taget.transform;
        shoot.showarchy = line;
        shoot.archy = Object.Instantiate(arrowPrefab);
        shoot.archy.name = "EnemyArrow";
        shoot.archy.transform.SetParent(bow.transform);
        shoot.archy.transform.localPosition = new Vector3(0.235f, 0.026f, 0);
        shoot.preab = arrowPrefab;
        shoot.hpEffct = new List<GameObject> { New("HP", enemy.transform, active: false) };
        shoot.recoveryRate = 60;
        return enemy;
    }
}
