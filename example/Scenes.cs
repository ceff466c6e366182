// The host's part of Unity that a scene file holds: builds in code the objects of scenes "Main"
// and "gameplay", with the scripts on them, their fields wired and their buttons' onClick set.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes in code. Objects are created in the order written, and that order decides
/// which object Host.Find returns for a shared name and the order in which scripts get Awake and
/// Start.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// At load only "loading" and "cam2" are shown among the panels. Every button object stays
    /// shown, because Button never hides one.
    /// </summary>
    public static void MainScene()
    {
        GameObject loading = Panel("loading", true);
        GameObject home = Panel("home", false);
        GameObject levelspanel = Panel("levelspanel", false);
        GameObject selectcar = Panel("selectcar", false);
        GameObject load = Panel("load", false);

        // The boot script sits on its own object; levelspanel is given to it twice, as levelspanel
        // and as levelselect, so both fields point at the same panel.
        Loading boot = new GameObject("Loading").AddComponent<Loading>();
        boot.loading = loading;
        boot.home = home;
        boot.levelspanel = levelspanel;
        boot.levelselect = levelspanel;
        boot.selectcar = selectcar;
        boot.cam = Panel("cam", false);
        boot.cam2 = Panel("cam2", true);
        // Each call creates a shown object with that name and wires its click to the script
        // method. The button is kept only where the returned value is stored.
        Button("Play", boot.Play);
        Button("Garage", boot.Garage);
        Button("more", boot.more);
        Button("rateus", boot.rateus);

        // Levelpanel and levelspanel are likewise the same object.
        Levels levels = new GameObject("Levels").AddComponent<Levels>();
        levels.Levelpanel = levelspanel;
        levels.levelspanel = levelspanel;
        levels.load = load;
        levels.home = home;
        Button("PanelActive", levels.PanelActive);
        Button("levelsBack", levels.Back);

        // UIManager sits on the hidden level panel, and the engine skips scripts on inactive
        // objects, so its Awake and Start wait until that panel is first shown.
        UIManager manager = levelspanel.AddComponent<UIManager>();
        manager.levelButtons = new Button[25];
        manager.lckedImage = new Image[25];
        // Creates 25 level buttons, "level1" to "level25", each bound by name to the Levels method
        // of the same name. CreateDelegate throws while the scene is built if no parameterless
        // method of that name exists.
        for (int i = 0; i < 25; i++)
        {
            string level = "level" + (i + 1);
            manager.levelButtons[i] = Button(level, (Action)Delegate.CreateDelegate(typeof(Action), levels, level));
            // Only the first level starts pressable here; any other unlocking is left to the
            // scripts at run time.
            manager.levelButtons[i].interactable = i == 0;
            // The lock images are separate objects named lock1 to lock25 and start shown, since
            // new objects are active.
            manager.lckedImage[i] = new GameObject("lock" + (i + 1)).AddComponent<Image>();
        }

        // The bus picker lives on the garage panel itself, with the yellow bus as the only bus
        // shown at load.
        RotateBus garage = selectcar.AddComponent<RotateBus>();
        garage.yellowbus = Panel("yellowbus", true);
        garage.redbus = Panel("redbus", false);
        garage.bluebus = Panel("bluebus", false);
        garage.notEnoughPanel = Panel("notEnoughPanel", false);
        garage.img1 = Panel("img1", false);
        garage.img2 = Panel("img2", false);
        garage.carselect = selectcar;
        garage.levelspanel = levelspanel;
        garage.home = home;
        // selectBtn is the only garage button stored, handed to the script.
        garage.selectBtn = Button("selectBtn", garage.Select);
        Button("Next", garage.Next);
        Button("prev", garage.prev);
        Button("carBack", garage.Back);
    }

    /// <summary>
    /// Only "cantrol" and "park1" are shown among the panels at load. The bus is the object Host
    /// finds by its "car" tag.
    /// </summary>
    public static void GameplayScene()
    {
        GameObject loading = Panel("loading", false);
        GameObject Pausepanel = Panel("Pausepanel", false);

        GameObject bus = new GameObject("bus");
        bus.tag = "car";
        trigger player = bus.AddComponent<trigger>();
        player.rb = bus.AddComponent<Rigidbody>();
        // The sound source is on the bus, so a played crash sound prints "sound: bus".
        player.crashh = bus.AddComponent<AudioSource>();
        player.loading = loading;
        player.levelcomplete = Panel("levelcomplete", false);
        player.levelfail = Panel("levelfail", false);
        player.cantrol = Panel("cantrol", true);
        player.crash = Panel("crash", false);
        player.message = Panel("message", false);
        player.park = Panel("park", false);
        player.park1 = Panel("park1", true);
        player.fwtext = new GameObject("fwtext").AddComponent<Text>();
        player.hittext = new GameObject("hittext").AddComponent<Text>();
        player.cubetext = new GameObject("cubetext").AddComponent<Text>();
        // The hint text starts disabled, so Host prints it as "off" until something enables it.
        player.cubetext.enabled = false;

        // Each zone gets a Collider so that enter and exit can pass it to the bus. Only the
        // obstacle has a Hit script and three materials, which start white.
        GameObject obstacle = Tagged("obstacle", "hit");
        obstacle.AddComponent<Hit>();
        obstacle.AddComponent<Renderer>().materials = new[] { new Material(), new Material(), new Material() };
        Tagged("parking", "park");
        Tagged("hintzone", "text");
        Tagged("barrier", "hit1");

        GameObject hint = new GameObject("tips");
        hint.AddComponent<Text>();
        hint.AddComponent<tips>();

        Controlmanager controls = new GameObject("Controlmanager").AddComponent<Controlmanager>();
        controls.Pausepanel = Pausepanel;
        controls.loding = loading;
        // Controlmanager gets the button objects rather than the Buttons.
        controls.pause = Button("pause", controls.Pause).gameObject;
        controls.resume = Button("resume", controls.Resume).gameObject;
        controls.restart = Button("restart", controls.Restart).gameObject;
        controls.home = Button("home", controls.Home).gameObject;
        controls.next = Button("next", controls.Next).gameObject;
        // A second "rateus", separate from the home screen's because the two are in different
        // scenes.
        Button("rateus", controls.rateus);
    }

    /// <summary>
    /// New objects start active, so passing false is what hides a panel.
    /// </summary>
    static GameObject Panel(string name, bool shown)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(shown);
        return panel;
    }

    static Button Button(string name, Action onClick)
    {
        Button button = new GameObject(name).AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }

    /// <summary>
    /// A tagged object with a Collider and no script, used as a trigger zone.
    /// </summary>
    static GameObject Tagged(string name, string tag)
    {
        GameObject zone = new GameObject(name);
        zone.tag = tag;
        zone.AddComponent<Collider>();
        return zone;
    }
}
