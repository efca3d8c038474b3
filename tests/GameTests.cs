// Plays the game from the example's start: its scenes loaded through the host, its typed
// commands turned into mouse and key input, frames stepped. One class, so the tests run in turn.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every test; ScoreKeeper's
    /// counters, Quitting and the log are static and would otherwise carry over, and loading the
    /// title scene destroys the last test's objects.
    /// </summary>
    public GameTests()
    {
        Scenes.Register();
        ScoreKeeper.strikes = ScoreKeeper.correct = 0;
        Host.Quitting = false;
        Host.Log.Clear();
        Host.LoadScene("TitleScreen");
    }

    static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Program.Do(command);
    }

    /// <summary>
    /// GameObject.Find gives null when no active object has the name, so a missing object fails
    /// with a NullReferenceException.
    /// </summary>
    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static Character Customer => Find<CharacterGenerator>("PersonObject").GetComponentInChildren<Character>();
    /// <summary>
    /// Destroyed items compare equal to null and are dropped.
    /// </summary>
    static GameObject[] Items => Find<ItemGenerator>("ItemObject").selectedItems.Where(i => i != null).ToArray();
    /// <summary>
    /// First throws when every held item is the customer's missing one.
    /// </summary>
    static string Wrong => Items.First(i => i.GetComponent<Item>().type != Customer.missingItem).name;
    /// <summary>
    /// Reads the sprites of digits "1" to "4", for example "0130".
    /// </summary>
    static string Clock => string.Concat(Enumerable.Range(1, 4).Select(n => Find<SpriteRenderer>(n.ToString()).sprite.name));

    // Plays until the first customer stands at the counter and has said his line.
    static Character AtCounter()
    {
        Do("click PlayButton", "click NextButton", "wait 200");
        return Customer;
    }

    [Fact]
    public void PlayLoadsTheCounterAndQuitEndsTheRun()
    {
        Do("click PlayButton");
        Assert.NotNull(GameObject.Find("PersonObject"));
        Assert.Null(GameObject.Find("PlayButton"));
        Host.LoadScene("TitleScreen");
        Do("click QuitButton");
        Assert.True(Host.Quitting);
    }

    [Fact]
    public void NextBringsACustomerWhoStopsAndSaysHisLineThenSendsHimOn()
    {
        Character first = AtCounter();
        Assert.Equal(0, first.transform.position.x, 1);
        Assert.Equal(first.characterName + ": \n" + first.dialogueLine, Find<TextMesh>("Speech").text);
        Do("click NextButton", "wait 30");
        Assert.True(first.transform.position.x < -4);
        // Find gives null once Speech is destroyed or inactive.
        Assert.Null(GameObject.Find("Speech"));
        Do("wait 200");
        Assert.NotEqual(first.characterName, Customer.characterName);
        Assert.Equal(0, Customer.transform.position.x, 1);
        Assert.NotNull(GameObject.Find("Speech"));
    }

    [Fact]
    public void EachDistinctCustomerHasHisItemOnTheCounterWithANametagWhileHeld()
    {
        Do("click PlayButton", "wait 1");
        Character[] line = Find<CharacterGenerator>("PersonObject").currentLine.Select(p => p.GetComponent<Character>()).ToArray();
        Assert.Equal(10, line.Select(c => c.characterName).Distinct().Count());
        // Both sides are sorted, so each customer's missing item must be on the counter, in any
        // order.
        Assert.Equal(line.Select(c => c.missingItem).OrderBy(t => t), Items.Select(i => i.GetComponent<Item>().type).OrderBy(t => t));
        GameObject item = Items[0];
        Assert.Null(GameObject.Find("Nametag"));
        // Pressed through the host without a release, so the item stays held over the next frames.
        Input.mousePosition = item.transform.position;
        Host.Press();
        Do("wait 2");
        Assert.Equal(item.name, Find<TextMesh>("Nametag").text);
        Host.Release();
        Do("wait 2");
        Assert.Null(GameObject.Find("Nametag"));
    }

    [Fact]
    public void AnItemRidesTheTrayHeldBetweenItsLimitsAndSnapsToTheCollector()
    {
        AtCounter();
        GameObject item = GameObject.Find(Wrong);
        // The item is first dropped at 1,-7 on the tray, then the tray is dragged up to its upper
        // limit of -6, carrying the item.
        Do($"drag {item.name} 1,-7", "drag Tray 0,-6");
        Assert.Equal(-6, item.transform.position.y, 3);
        // Dragging past the lower limit stops the tray at y -8, and x stays 0 though the pointer
        // went to 5.
        Do("drag Tray 5,-20");
        Assert.Equal(new Vector3(0, -8, -1), Find<Transform>("Tray").position);
        Assert.Equal(-8, item.transform.position.y, 3);
        // One more frame lets the collector take the item.
        Do($"drag {item.name} ItemCollector", "wait 1");
        Assert.Same(item, Find<ItemCollector>("ItemCollector").slotItem);
        // Compared as Vector2, so z is ignored.
        Assert.Equal((Vector2)Find<Transform>("ItemCollector").position, (Vector2)item.transform.position);
    }

    [Fact]
    public void TheNeededItemScoresIsTakenAndTheCustomerWalksOn()
    {
        Character customer = AtCounter();
        GameObject item = GameObject.Find(customer.missingItem.ToString());
        Do($"drag {item.name} ItemCollector", "click GiveButton", "wait 10");
        Assert.Equal((0, 1), (ScoreKeeper.strikes, ScoreKeeper.correct));
        // The overloaded == makes a destroyed item equal null; Assert.Null would test the
        // reference, which is still set.
        Assert.True(item == null);
        Assert.Contains("SOUND right", Host.Log);
        Assert.True(customer.transform.position.x < -1);
    }

    [Fact]
    public void AWrongItemIsAStrikeAndStaysAndNoItemAfterItIsPickedOffChangesNothing()
    {
        Character customer = AtCounter();
        string wrong = Wrong;
        Do($"drag {wrong} ItemCollector", "click GiveButton", "wait 30");
        Assert.Equal((1, 0), (ScoreKeeper.strikes, ScoreKeeper.correct));
        Assert.Contains("SOUND wrong", Host.Log);
        Assert.Equal(0, customer.transform.position.x, 1);
        // Dragging the item off the collector empties its slot.
        Do($"drag {wrong} 3,-2");
        Assert.Null(Find<ItemCollector>("ItemCollector").slotItem);
        // Giving with an empty slot only logs NO ITEM: no strike, no point, and the customer
        // stays.
        Do("click GiveButton", "wait 30");
        Assert.Contains("NO ITEM", Host.Log);
        Assert.Equal((1, 0), (ScoreKeeper.strikes, ScoreKeeper.correct));
        Assert.True(GameObject.Find(wrong) != null);
        Assert.Equal(0, customer.transform.position.x, 1);
    }

    [Fact]
    public void TheFourthStrikeShowsTheScoreAndTheMenuButtonResetsBothScores()
    {
        Character first = AtCounter();
        // One correct give comes first, so the final score reads 1; 220 frames bring the next
        // customer.
        Do($"drag {first.missingItem} ItemCollector", "click GiveButton", "wait 220");
        Do($"drag {Wrong} ItemCollector");
        // The first three strikes each show a marker but do not lose.
        for (int strike = 1; strike <= 3; strike++)
        {
            Do("click GiveButton");
            Assert.NotNull(GameObject.Find("strike" + strike));
        }
        Assert.DoesNotContain("SOUND lose", Host.Log);
        Do("click GiveButton", "wait 2");
        Assert.Contains("SOUND lose", Host.Log);
        Assert.Equal("1", Find<TextMesh>("Score").text);
        Do("click menuB");
        Assert.Equal((0, 0), (ScoreKeeper.strikes, ScoreKeeper.correct));
        Assert.NotNull(GameObject.Find("PlayButton"));
    }

    [Fact]
    public void TheLoseScreenQuitButtonEndsTheRun()
    {
        ScoreKeeper.strikes = 4;
        Do("click PlayButton", "wait 2", "click quitB");
        Assert.True(Host.Quitting);
    }

    [Fact]
    public void TheClockCountsDownAndAtZeroTheDayEndsWithNewItems()
    {
        Do("click PlayButton");
        // Time.deltaTime is a fixed 1/60 in the stub, so 60 frames are one second of game time.
        Assert.Equal("0130", Clock);
        Do("wait 60");
        Assert.Equal("0129", Clock);
        GameObject[] before = Items;
        TimeScript time = Find<TimeScript>("TimerObject");
        // 5400 frames are 90 seconds of stub time, enough to end the first day.
        Do("wait 5400");
        Assert.Equal(1, time.CurrentDay);
        Assert.All(before, item => Assert.True(item == null));
        Assert.Equal(10, Items.Length);
        Assert.StartsWith("01", Clock);
        // The black square is not fully opaque at this point.
        Assert.True(Find<Image>("BlackOutSquare").color.a < 1);
    }

    [Fact]
    public void TheDayEndsWhenTheLastCustomerHasWalkedOff()
    {
        Do("click PlayButton", "click NextButton");
        // Ten customers, each given 210 frames before Next sends him on.
        for (int customer = 0; customer < 10; customer++)
            Do("wait 210", "click NextButton");
        Do("wait 110");
        Assert.Contains("LINE ENDED", Host.Log);
        Assert.Equal(1, Find<TimeScript>("TimerObject").CurrentDay);
    }
}
