/*
 * Builds a small scene by hand (a hidden level-complete panel held by a Levels-tagged handler, a
 * Player-tagged collider, and food scripts that share one carried and one ground food object),
 * then sends the collider into the pickup and drop triggers, printing after each step which of the
 * watched objects are active.
 */
#:project ../src/Levels.csproj
// Plays the engine's part in the food level; what it prints comes from the scripts in src/.
using UnityEngine;

var panel = new GameObject("level-complete panel") { activeSelf = false };
new GameObject("levels") { tag = "Levels" }.AddComponent<LevelMasterHandler>().levelcompletepanel = panel;
var player = new GameObject("goat") { tag = "Player" }.AddComponent<Collider>();
var pickup = new GameObject("food").AddComponent<pickupfood>();
var drop = new GameObject("drop point") { activeSelf = false }.AddComponent<dropfood>();
pickup.foodongoat = drop.foodongoat = new GameObject("food on the goat") { activeSelf = false };
pickup.groundfood = drop.groundfood = new GameObject("ground food");
pickup.droppoint = drop.gameObject;

void Print(string step) => Console.WriteLine($"{step}: " + string.Join(", ",
    new[] { pickup.foodongoat, pickup.groundfood, pickup.droppoint, panel }.Where(o => o.activeSelf).Select(o => o.name)) + " shown");

Print("start");
pickup.gameObject.SendMessage("OnTriggerEnter", player);
Print("the goat walks into the food");
drop.gameObject.SendMessage("OnTriggerEnter", player);
Print("the goat walks into the drop point");
// Any pending Invoke that falls due within these 5 s runs here, since nothing else moves the
// clock.
Engine.Advance(5);
Print("5 s of game clock later");
