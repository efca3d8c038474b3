// The two scenes, built in code in place of Unity's scene files: the objects the scripts look up,
// with the components and inspector values they read. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Host.LoadScene looks names up in this dictionary, so this must run before any scene is
    /// loaded; an unregistered name throws KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Host.Scenes["TitleScreen"] = TitleScreen;
        Host.Scenes["SampleScene"] = SampleScene;
    }

    static void TitleScreen()
    {
        GameObject play = Make("PlayButton", new Vector3(0, 1), null, 4, 1);
        play.AddComponent<PlayButton>();
        GameObject quit = Make("QuitButton", new Vector3(0, -1), null, 4, 1);
        quit.AddComponent<QuitButton>();
        MainMenu menu = Make("MainMenu", new Vector3()).AddComponent<MainMenu>();
        menu.playBox = play.GetComponent<BoxCollider2D>();
        menu.quitBox = quit.GetComponent<BoxCollider2D>();
    }

    static void SampleScene()
    {
        // Prefabs are assets, not part of the scene: an inactive holder keeps them from running.
        Transform prefabs = Make("Prefabs", new Vector3()).transform;
        // Every child then reports inactive in hierarchy, so Find, the collider scan and the Start
        // and Update calls skip the prefabs until they are copied.
        prefabs.gameObject.SetActive(false);

        GameObject person = Make("PersonObject", new Vector3(15, 2));
        person.AddComponent<AudioSource>();
        CharacterGenerator generator = person.AddComponent<CharacterGenerator>();
        generator.characterBases = Enum.GetValues<CharacterType>().Select(t => Customer(t, prefabs)).ToArray();
        generator.RightSound = new AudioClip { name = "right" };
        generator.WrongSound = new AudioClip { name = "wrong" };
        generator.LoseSound = new AudioClip { name = "lose" };

        ItemGenerator items = Make("ItemObject", new Vector3(0, -4)).AddComponent<ItemGenerator>();
        // Skip(1) leaves out the first value GetValues returns; the customers' item formula only
        // produces values from 1 to 49.
        items.itemList = Enum.GetValues<ItemType>().Skip(1).Select(t => Item(t, prefabs)).ToArray();
        items.selectedItems = new List<GameObject>();

        Make("TimerObject", new Vector3()).AddComponent<TimeScript>();
        FadeToBlack fade = Make("FadeToBlackCanvas", new Vector3()).AddComponent<FadeToBlack>();
        // Begins fully transparent (alpha 0) as a child of the fade object.
        fade.blackOutSquare = Make("BlackOutSquare", new Vector3(0, 0, -9), fade.transform);
        fade.blackOutSquare.AddComponent<Image>().color = new Color(0, 0, 0, 0);

        ClockDisplay clock = Make("clock", new Vector3(0, 7)).AddComponent<ClockDisplay>();
        // Sprite k is named after digit k, so the tests read the shown time straight from the
        // digit sprites' names.
        clock.numbers = Enumerable.Range(0, 10).Select(n => new Sprite { name = n.ToString() }).ToArray();
        for (int digit = 1; digit <= 4; digit++)
            Make(digit.ToString(), new Vector3(digit - 2.5f, 0), clock.transform, drawn: true);

        Button<NextButton>("NextButton", 9).sprites = Sprites("NextUp", "NextDown");
        Button<GiveButton>("GiveButton", 6).sprites = Sprites("GiveUp", "GiveDown");

        ScoreKeeper score = Make("ScoreKeeper", new Vector3()).AddComponent<ScoreKeeper>();
        // Markers strike1 to strike3 sit at x -9, -8 and -7 and stay hidden until shown.
        for (int strike = 1; strike <= 3; strike++)
            Make("strike" + strike, new Vector3(strike - 10, 7), score.transform, drawn: true).SetActive(false);
        // The lose screen is built under the inactive holder, so it stays hidden; its children sit
        // 5 lower in z than the screen itself, which puts them first when a press picks a
        // collider.
        score.loseScreen = Make("LoseScreen", new Vector3(), prefabs);
        GameObject total = Make("Score", new Vector3(0, 1, -5), score.loseScreen.transform);
        total.AddComponent<TextMesh>();
        total.AddComponent<MeshRenderer>();
        total.AddComponent<LoseScreenManager>();
        // The same component type goes on the score text and both buttons, with no field set here.
        Make("quitB", new Vector3(2, -1, -5), score.loseScreen.transform, 2, 1).AddComponent<LoseScreenManager>();
        Make("menuB", new Vector3(-2, -1, -5), score.loseScreen.transform, 2, 1).AddComponent<LoseScreenManager>();

        GameObject tray = Make("Tray", new Vector3(0, -7, -1), null, 4, 1.5f);
        // The tag is set explicitly because every GameObject starts as "Untagged".
        tray.tag = "Tray";
        DraggableTray draggable = tray.AddComponent<DraggableTray>();
        // The tests drag the tray to 5,-20 and find it at (0, -8, -1): kept between these limits,
        // with x unchanged.
        draggable.lowerLimit = -8;
        draggable.upperLimit = -6;
    }

    static GameObject Customer(CharacterType type, Transform prefabs)
    {
        GameObject customer = Make(type.ToString(), new Vector3(), prefabs, drawn: true);
        Character character = customer.AddComponent<Character>();
        character.type = type;
        character.potentialNames = new[] { type + "Al", type + "Jo" };
        // Three consecutive item values, wrapped into 1 to 49: a type whose number is 2 gets 7, 8
        // and 9, and one numbered 16 gets 49, 1 and 2.
        character.potentialItems = Enumerable.Range(0, 3).Select(k => (ItemType)(((int)type * 3 + k) % 49 + 1)).ToArray();
        character.dialogueLines = character.potentialItems.Select(item => "I lost my " + item + ".").ToArray();
        character.vocal = new AudioClip { name = type + "Voice" };
        // Speech floats 3 above the customer; its TextMesh is what the tests read as the name, a
        // newline and the line.
        GameObject speech = Make("Speech", new Vector3(0, 3), customer.transform);
        speech.AddComponent<TextMesh>();
        speech.AddComponent<MeshRenderer>();
        speech.AddComponent<TextDisplay>();
        // Behind the items (higher z), so an item on it can be picked up again.
        Make("ItemCollector", new Vector3(0, -2, 1), customer.transform, 2, 2).AddComponent<ItemCollector>();
        return customer;
    }

    static GameObject Item(ItemType type, Transform prefabs)
    {
        // Items are 1 by 1 and clickable; the tests check that the Nametag child, 0.8 above, shows
        // only while the item is held.
        GameObject item = Make(type.ToString(), new Vector3(), prefabs, 1, 1);
        item.AddComponent<Item>().type = type;
        GameObject nametag = Make("Nametag", new Vector3(0, 0.8f), item.transform);
        nametag.AddComponent<TextMesh>();
        nametag.AddComponent<MeshRenderer>();
        return item;
    }

    static T Button<T>(string name, float x) where T : Component, new()
    {
        GameObject button = Make(name, new Vector3(x, -1), null, 2, 1);
        button.AddComponent<AudioSource>();
        return button.AddComponent<T>();
    }

    static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToArray();

    // An object placed at a local position; with a width and height it is clickable. Clickable or
    // drawn objects show a blank sprite named after them.
    static GameObject Make(string name, Vector3 at, Transform parent = null, float width = 0, float height = 0, bool drawn = false)
    {
        // The constructor adds the object to Host.Objects, so it belongs to the running scene at
        // once.
        GameObject o = new GameObject(name);
        // Parenting comes first so that the position set next is relative to the parent.
        o.transform.SetParent(parent);
        o.transform.localPosition = at;
        if (drawn || width > 0)
            o.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        if (width > 0)
            o.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return o;
    }
}
