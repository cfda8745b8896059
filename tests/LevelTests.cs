/*
 * Every test runs on a new instance, so the field initializers run first and in order: EmptyScene
 * clears the static Engine, one object is made per level script, and the constructor then wires up
 * what those scripts use. Tests act as the engine would, sending messages by name, calling button
 * methods directly and moving the clock with Engine.Advance, then check which objects are active.
 * Because Engine and StaticClass are static, the tests rely on xUnit running one class's tests one
 * at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Plays the engine's part on one scene of every script; a job's test enters its trigger twice.
public class LevelTests
{
    /// <summary>
    /// Keep this as the first field, because Reset clears the scene and running it after the fields
    /// below would drop their objects.
    /// </summary>
    readonly GameObject panel = EmptyScene();
    readonly Releasethegoats goats = Add<Releasethegoats>();
    readonly pickupfood food = Add<pickupfood>();
    readonly dropfood drop = Add<dropfood>();
    readonly pickupbomb bomb = Add<pickupbomb>();
    readonly throwbomb target = Add<throwbomb>();
    readonly targetcarshandler cars = Add<targetcarshandler>();

    public LevelTests()
    {
        StaticClass.levelIndex = StaticClass.targetcars = StaticClass.carsdestroyed = 0;
        // Tagged Levels and active, so a lookup by that tag can reach the handler that shows the
        // hidden panel.
        new GameObject("levels") { tag = "Levels" }.AddComponent<LevelMasterHandler>().levelcompletepanel = panel;
        (goats.gate = Obj()).AddComponent<Animator>();
        goats.goatstorelease = new GameObject[6];
        for (int i = 0; i < 6; i++)
            (goats.goatstorelease[i] = Obj()).AddComponent<Animator>();
        food.foodongoat = drop.foodongoat = Obj(false);
        food.groundfood = drop.groundfood = Obj();
        food.droppoint = Obj(false);
        // Gives the bomb one active child, which the bomb test expects to be hidden when read back
        // through GetChild(0).
        Obj().transform.parent = bomb.transform;
        bomb.pickupbtn = Obj(false);
        bomb.mobileControls = Obj();
        bomb.goatbumb = target.goatbumb = Obj(false);
        target.throwbtn = Obj(false);
        // The name lets the copy made by the stub's Instantiate be found as thrown(Clone).
        target.throwingbumb = Obj(name: "thrown");
        cars.carstodestroy = 3;
        (cars.targettoshow = Obj()).AddComponent<Text>();
        cars.targettoshow.transform.parent = Obj(false).transform;
    }

    static GameObject EmptyScene() { Engine.Reset(); return Obj(false); }

    static GameObject Obj(bool active = true, string name = null) => new GameObject(name) { activeSelf = active };

    static T Add<T>() where T : MonoBehaviour, new() => Obj().AddComponent<T>();

    static void Send(MonoBehaviour script, string message) => script.gameObject.SendMessage(message);

    /// <summary>
    /// The colliding object is new on each call and carries only a Collider with the given tag.
    /// </summary>
    static void Enter(MonoBehaviour trigger, string tag = "Player") =>
        trigger.gameObject.SendMessage("OnTriggerEnter", new GameObject(tag) { tag = tag }.AddComponent<Collider>());

    static void Shown(bool shown, params GameObject[] objects) => Assert.All(objects, o => Assert.Equal(shown, o.activeSelf));

    // No win before the delay, and the level-complete panel once it has passed.
    void WinAfter(float seconds)
    {
        // Times count from the current clock, so the win must have been scheduled just now; for
        // example, WinAfter(5) checks at 4.9 s and again at 5.1 s.
        Engine.Advance(seconds - 0.1f);
        Shown(false, panel);
        Engine.Advance(0.2f);
        Shown(true, panel);
    }

    [Fact]
    public void GoatsAreReleasedOnLevel6()
    {
        StaticClass.levelIndex = 6;
        Enter(goats);
        Assert.True(goats.gate.GetComponent<Animator>().enabled);
        Assert.All(goats.goatstorelease, goat => Assert.True(goat.GetComponent<Animator>().GetBool("run")));
        WinAfter(4);
    }

    [Fact]
    public void PlayerPicksUpAndDropsTheFood()
    {
        Enter(food);
        Shown(true, food.foodongoat, food.droppoint);
        Shown(false, food.groundfood);
        Enter(drop);
        Enter(food);
        Shown(false, drop.foodongoat);
        Shown(true, drop.groundfood);
        WinAfter(5);
        // The carried food is shown again by hand to check that a second entry into the drop no
        // longer hides it.
        drop.foodongoat.SetActive(true);
        Enter(drop);
        Shown(true, drop.foodongoat);
    }

    [Fact]
    public void PlayerPicksUpTheBombWithTheButton()
    {
        Enter(bomb);
        Shown(true, bomb.pickupbtn);
        Shown(false, bomb.mobileControls);
        // The button press is made as a direct call, and the trigger is then entered again before
        // anything is checked.
        bomb.pickup();
        Enter(bomb);
        Shown(false, bomb.transform.GetChild(0).gameObject, bomb.pickupbtn);
        Shown(true, bomb.goatbumb);
        WinAfter(2);
    }

    [Fact]
    public void PlayerThrowsTheCarriedBomb()
    {
        StaticClass.levelIndex = 3;
        // A non-zero position stops the clone check below from passing just because two default
        // positions are equal.
        target.transform.position = new Vector3 { x = 1 };
        Send(target, "Start");
        Shown(true, target.goatbumb);
        Enter(target);
        Shown(true, target.throwbtn);
        target.throwthebumb();
        Enter(target);
        Assert.Equal(target.transform.position, GameObject.Find("thrown(Clone)").transform.position);
        Shown(false, target.goatbumb, target.throwbtn);
        WinAfter(5);
    }

    [Fact]
    public void DestroyingTheTargetCarsWins()
    {
        StaticClass.levelIndex = 4;
        Send(cars, "Start");
        Assert.Equal(3, StaticClass.targetcars);
        Shown(true, cars.targettoshow.transform.parent.gameObject);
        // Meets the carstodestroy goal of 3 by setting the shared count directly.
        StaticClass.carsdestroyed = 3;
        Send(cars, "Update");
        Assert.Equal("3", cars.targettoshow.GetComponent<Text>().text);
        WinAfter(5);
        Assert.Equal(0, StaticClass.carsdestroyed);
    }

    [Fact]
    public void Level2CarriesTheBombAndWinsOnEntryWithNoThrow()
    {
        StaticClass.levelIndex = 2;
        Send(target, "Start");
        Shown(true, target.goatbumb);
        Enter(target);
        Shown(false, target.throwbtn);
        WinAfter(2);
    }

    [Fact]
    public void Level5HidesTheThrowAndWinsNothing()
    {
        StaticClass.levelIndex = 5;
        var throwbumb = Obj(name: "Throwbumb");
        target.throwbtn.SetActive(true);
        Send(target, "Start");
        Shown(false, throwbumb, target.throwbtn, target.goatbumb);
        Send(cars, "Start");
        StaticClass.carsdestroyed = 3;
        Send(cars, "Update");
        Enter(goats);
        // Entering the goats again after switching to level 6 is still expected to leave the gate
        // disabled.
        StaticClass.levelIndex = 6;
        Enter(goats);
        Assert.False(goats.gate.GetComponent<Animator>().enabled);
        // Ten seconds is past every delay used in these tests, the longest being 5 s.
        Engine.Advance(10);
        Shown(false, panel);
    }

    [Fact]
    public void ColliderNotTaggedPlayerDoesNothing()
    {
        StaticClass.levelIndex = 6;
        foreach (var trigger in new MonoBehaviour[] { goats, food, drop, bomb, target })
            Enter(trigger, "Untagged");
        Assert.False(goats.gate.GetComponent<Animator>().enabled);
        Shown(false, food.foodongoat, bomb.pickupbtn, target.throwbtn);
        Engine.Advance(10);
        Shown(false, panel);
    }
}
