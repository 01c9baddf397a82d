/*
 * Builds the example scene for FrameDriver to run: a camera that carries the main game script, a
 * scaled Tiles root, a UI canvas, a settings canvas and a song shop. It fills the scripts' fields
 * with these objects and with prefabs kept under an inactive Prefabs root. Node, Press, Label and
 * Tile are the building blocks. Node parents a new object without moving it, Press adds Image and
 * Button, and Label adds Text. Build runs each time FrameDriver loads or reloads, and each run
 * assigns Game and Buttons afresh, so both point at the current scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Builds the objects that the game's scene holds, named and wired as the scripts' fields and
// GameObject.Find calls need, with the values a scene would hold. Buttons names each scene button
// and the handler its click runs.
public static class Scene
{
    /// <summary>
    /// The main game script. Build sets it again on every rebuild.
    /// </summary>
    public static DebeseliskurisValdoViska Game;
    /// <summary>
    /// Keys are typed commands. The button entry is the object whose reachability Program checks,
    /// and press is the handler that runs in place of its click.
    /// </summary>
    public static Dictionary<string, (GameObject button, Action press)> Buttons;

    public static void Build()
    {
        GameObject camera = Node("Main Camera", null);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        // The game script sits on the camera, which is also the object that
        // songs.PagrindiniojiKameruze points at.
        Game = camera.AddComponent<DebeseliskurisValdoViska>();

        // Prefabs is inactive, so its children never start, update, show or take touches.
        // Instantiate gives a copy no parent and keeps its own activeSelf, so copies of these
        // active roots are active.
        GameObject prefabs = Node("Prefabs", null, false);
        // The short prefab is the tile root itself. The long prefab is a plain root with the tile
        // as its child.
        Game.Plyta = Tile("Plyta", prefabs, false);
        Game.PlytaIlga = Node("PlytaIlga", prefabs);
        Tile("LongTile", Game.PlytaIlga, true);
        Game.KurYraLavaPerIks = new float[] { -205, -68, 68, 205 };
        // One row step of 137.26 units is 2.45 world units, the camera's climb for each new row.
        Game.TiesiogUajus = Node("Tiles", null);
        // blocksRaycasts starts true. Turning it off makes Reachable reject every tile under
        // Tiles.
        Game.TiesiogUajus.AddComponent<CanvasGroup>();
        // x and y share the factor 2.45 / 137.26 ≈ 0.01785, so a local offset of 205 is about 3.66
        // world units.
        Game.TiesiogUajus.transform.localScale = new Vector3(2.45f / 137.26f, 2.45f / 137.26f, 1);

        GameObject ui = Node("Canvas", null);
        ui.AddComponent<Canvas>();
        Game.EinantisUiKurTaskai = Node("InGame", ui);
        Game.KiekSurinktaPlytu = Label("TextInGame", Game.EinantisUiKurTaskai, "0");
        Game.KiekSurinktaPlytu.gameObject.AddComponent<Animator>();
        Game.PradziojeEsantiTextukas = Label("TapToStart", ui, "Tap a tile to start").gameObject;
        // The death panel starts inactive, so its texts and RestartButton are neither printed nor
        // reachable until something activates it.
        Game.LeUILeDead = Node("DeathPanel", ui, false);
        Game.MirteisTextela = Label("Score", Game.LeUILeDead, "");
        Game.MirtiesBestTextelas = Label("Best", Game.LeUILeDead, "");
        GameObject restart = Press("RestartButton", Game.LeUILeDead);
        Game.DeLeSoundDeLeDead = new AudioClip { name = "Death" };
        // The message panel starts active, so "A new version is out" appears in the first printout
        // and its two buttons are reachable.
        Game.LeMessageeLentele = Node("MessagePanel", ui);
        Label("Message", Game.LeMessageeLentele, "A new version is out");
        GameObject update = Press("UpdateButton", Game.LeMessageeLentele);
        Game.ButtonaKaiIseina = Press("ExitButton", Game.LeMessageeLentele);
        GameObject chooseSong = Press("ChooseSongButton", ui);
        Game.MusicPrasidedaSiuoLaiku = 2.5f;
        Game.IlgosPlytosMode = true;

        // The first clip is what the Music source holds at start. The same array also becomes the
        // song shop's local list.
        AudioClip[] local = { Clip("First Light - The Tilers"), Clip("Rain Steps - Mia Keys"), Clip("Night Run") };
        Game.MuzikaDeLePlayero = Node("Music", null);
        Game.MuzikaDeLePlayero.AddComponent<AudioSource>().clip = local[0];

        GameObject settingsCanvas = Node("TheSettingsCanvas", null);
        settingsCanvas.AddComponent<Canvas>();
        var settings = settingsCanvas.AddComponent<NustatymuKontrolierius>();
        settings.TextaiIKurNukreipiaMygtukeliai = new[] { "Privacy policy", "More games" };
        // These addresses pair by index with the two link texts above.
        settings.TheUrlsWeNeed = new[] { "", "https://example.com/more-games" };
        // The link prefab lives under inactive Prefabs. Its Link child is the script's SimpleText.
        settings.Butonas = Press("LinkButton", prefabs);
        settings.Butonas.AddComponent<NustatymuygtukuScriptas>().SimpleText = Label("Link", settings.Butonas, "");
        GameObject openSettings = Press("SettingsButton", settingsCanvas);
        // The panel has its own Canvas. Disabling it hides the panel and its links from Shown,
        // while SettingsButton on the outer canvas stays visible.
        settings.SonguShopasLeCanvasas = Node("SettingsPanel", settingsCanvas);
        settings.SonguShopasLeCanvasas.AddComponent<Canvas>();
        settings.KontetnasHa = Node("Links", settings.SonguShopasLeCanvasas);
        GameObject closeSettings = Press("CloseButton", settings.SonguShopasLeCanvasas);

        var songs = Node("Songs", null).AddComponent<ChaChaKontrolierius>();
        songs.LeMuzikosDainuzes = local;
        songs.LeMuzikaFromTheInterneto = new[] { Clip("Blue Hour - Net Trio"), Clip("Far Away - Cloud Choir") };
        songs.DainuzesBatonas = Press("SongButton", prefabs);
        var song = songs.DainuzesBatonas.AddComponent<BatonoKurShopescriptas>();
        // The labels are children of the prefab. Instantiate remaps fields that point inside the
        // copied hierarchy, so each copied song button points at its own labels, lock and logo.
        song.letextforthelesong = Label("Song", songs.DainuzesBatonas, "");
        song.letextfortheleartist = Label("Artist", songs.DainuzesBatonas, "");
        song.DeLeCounteroLeTextano = Label("Counter", songs.DainuzesBatonas, "");
        song.AtrankintaUzrakintaOBj = Label("Lock", songs.DainuzesBatonas, "locked").gameObject;
        song.zeimagedelelogo = Node("Logo", songs.DainuzesBatonas).AddComponent<Image>();
        song.UzraktoSpalvilijonas = new Color(1, 0.8f, 0.2f, 1);
        songs.DainuziuPagrinidnisKanvasas = Node("SongShopCanvas", null);
        songs.DainuziuPagrinidnisKanvasas.AddComponent<Canvas>();
        songs.KontentasIrFsio = Node("SongList", songs.DainuziuPagrinidnisKanvasas);
        // The shop shares the game's Music object and the ChooseSongButton that the songs command
        // checks.
        songs.LeMuzikoLePlayero = Game.MuzikaDeLePlayero;
        songs.PagrindiniojiKameruze = camera;
        songs.PasirinktSuknistaDainaBatonas = chooseSong;

        // The songs lambda captures this local rather than reading the static Game when it runs,
        // so it stays tied to the script made by this Build.
        DebeseliskurisValdoViska game = Game;
        Buttons = new Dictionary<string, (GameObject button, Action press)>
        {
            { "restart", (restart, game.PradekimeZaidimaIsNaujo) },
            { "songs", (chooseSong, () => { game.AtidaromeSong(); game.PradekimeZaidimaIsNaujo(); }) },
            { "settings", (openSettings, settings.AtidarykSetingus) },
            { "close", (closeSettings, settings.Uzdaryksetingsus) },
            { "update", (update, game.KaDaroSitasMessageMygtukas) },
            { "later", (Game.ButtonaKaiIseina, game.IseinameIsMessageCanvaso) },
        };
    }

    // A tile prefab; the long tile's script sits on a child of the placed root, since holding sets
    // its own y to 0. Its fill starts below -260, the lowest of the three hold scores.
    static GameObject Tile(string name, GameObject parent, bool isLong)
    {
        // Press makes the tile a button, so Reachable also checks the tile's Image and Button
        // flags.
        GameObject tile = Press(name, parent);
        tile.AddComponent<Animator>();
        var script = tile.AddComponent<Debeselisvienas>();
        script.ArSiPlytaYraIlga = isLong;
        script.IdKurisKazkaDaroSvarbaus = isLong ? 0 : 1;
        script.DeLeColorForLongTile = new Color(0.2f, 0.6f, 1, 1);
        script.MirtiesTaskeliuzeliukas = Node("DeathPoint", tile);
        script.LeBatonLeSprite = Node("Sprite", tile);
        script.LeBatonLeSprite.AddComponent<Image>();
        script.LeBatonLeSprite.AddComponent<Animator>();
        // Inactive, so the fill is neither shown nor run until something activates it.
        script.LeAnimationDeLeLongPlyta = Node("Fill", tile, false);
        script.LeAnimationDeLeLongPlyta.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -300);
        return tile;
    }

    static GameObject Node(string name, GameObject parent, bool active = true)
    {
        var node = new GameObject(name);
        // The stub's SetParent only sets the parent, so a new node starts at local position 0,0,0
        // with scale 1.
        node.transform.SetParent(parent == null ? null : parent.transform, false);
        // Only activeSelf is set. An active node under an inactive parent is still not
        // activeInHierarchy.
        node.SetActive(active);
        return node;
    }

    static GameObject Press(string name, GameObject parent)
    {
        GameObject button = Node(name, parent);
        button.AddComponent<Image>();
        button.AddComponent<Button>();
        return button;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        // The node's name is the Text's name, which Show prints first, as in "TapToStart: Tap a
        // tile to start".
        Text label = Node(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static AudioClip Clip(string name)
    {
        // A clip carries only a name, which the stub's AudioSource prints when it plays.
        return new AudioClip { name = name };
    }
}
