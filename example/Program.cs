// The engine's part: builds the objects of each scene, calls the scripts as Unity would and
// prints what the player would see.
using System;
using System.Linq;
using UnityEngine;

T Attach<T>() where T : MonoBehaviour, new() { return new GameObject().AddComponent<T>(); }
GameObject Inactive() { var o = new GameObject(); o.SetActive(false); return o; }

Console.WriteLine("== Main menu");
var menu = Attach<playgame>();
menu.SendMessage("Start");
menu.LeaderBoard();
menu.OnMouseDown();
Attach<playgame>().OnMouseDown2();
// OnMouseDown2 starts a coroutine that loads MainMenu after a wait of game time, so frames are
// stepped until that load happens.
while (Application.loadedLevelName != "MainMenu")
	MonoBehaviour.StepFrame(0.5f);

Console.WriteLine("== Level");
PlayerPrefs.SetString("selectedbus", "bus1");
var level = Attach<FireBeamScript>();
// Every public GameObject field gets an inactive object, so Show can list the ones Start switches
// on for the chosen bus.
var objects = typeof(FireBeamScript).GetFields().Where(f => f.FieldType == typeof(GameObject));
foreach (var field in objects)
	field.SetValue(level, Inactive());
// These are made after the MainMenu load cleared the scene, so Start finds both and counts two.
var enemies = new[] { new GameObject { tag = "Surrender" }, new GameObject { tag = "Surrender" } };
void Show() { Console.WriteLine(level.EnemyCount + " enemies; active: " + string.Join(" ", objects.Where(f => ((GameObject)f.GetValue(level)).activeSelf).Select(f => f.Name))); }
level.SendMessage("Start");
Show();
foreach (var enemy in enemies)
{
	// The stub's tag search skips inactive objects, so each pass finds one enemy fewer.
	enemy.SetActive(false);
	level.SendMessage("FixedUpdate");
	Show();
}
level.OnClick();

Console.WriteLine("== Pause menu");
var pause = Attach<resume>();
pause.pausemenu = new GameObject();
pause.levelname = "Level2";
pause.SendMessage("Start");
Time.timeScale = 0;
pause.OnMouseDown();
Console.WriteLine("Time scale " + Time.timeScale + ", pause menu open: " + pause.pausemenu.activeSelf);
pause.nextlevel();
PlayerPrefs.SetInt("totalscore", 40);
var restart = Attach<restartlevel>();
restart.SendMessage("Start");
restart.OnMouseDown();
Console.WriteLine("Saved level " + PlayerPrefs.GetString("savedlevel") + ", total score " + PlayerPrefs.GetInt("totalscore"));

Console.WriteLine("== Exit dialog");
var quit = Attach<quitdialogueopen>();
quit.exitdialoguebox = Inactive();
quit.SendMessage("Start");
// Input.before is only refreshed by StepFrame, so it is still empty and Update reads Escape as a
// fresh press.
Input.held.Add(KeyCode.Escape);
quit.SendMessage("Update");
Console.WriteLine("Exit dialog open: " + quit.exitdialoguebox.activeSelf);

Console.WriteLine("== Results");
// Social.Active survives level loads, so the menu's sign-in lets this report the score, cut to 3.
PlayerPrefs.SetFloat("Score", 3.7f);
Attach<uityadsshow>().SendMessage("Start");
