// The start: the engine's part for one play-through, with the real scripts in the scenes of
// Scenes.cs. Everything printed is what a script set on the screen or in its data.
//   dotnet run --project example -- NAME CODE
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

if (args.Length != 2)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- NAME CODE");
    return 1;
}
void Show(string line) => Console.WriteLine("> " + line);

Scenes.Register();
SceneManager.LoadScene("SignIn");
Host.Frame(2);
var signIn = GameObject.Find("SignIn").GetComponent<MyNewKB_05>();
signIn.OpenKeyboard();
Host.Type(args[0]);
Host.Press("return");
Host.Frame();
signIn.OpenKeyboardPW();
Host.Type(args[1]);
Host.Press("return");
Host.Frame();
Show("Sign-in: " + signIn.MyLoginAlert.text);
signIn.SetErica();

SceneManager.LoadScene("Intro");
Host.Frame(2);
var menu = GameObject.Find("Menu").GetComponent<RangeGameManager>();
menu.PlayNovice();
Show("Rank: " + menu.PlayingRank.GetComponent<UnityEngine.UI.Text>().text + ", level buttons open: 1 " + menu.Level1But.activeSelf
    + ", 2 " + menu.Level2But.activeSelf + ", 3 " + menu.Level3But.activeSelf);
menu.loadLevel1Game();
Host.Frame(2);
Show("Scene: " + SceneManager.GetActiveScene().name);

var range = Scenes.Current;
for (int shot = 1; shot <= 3; shot++)
{
    range.Shooting.GetingArrow();
    range.Shooting.Aiming();
    Host.Frame(80);
    range.Bow.Fire();
    range.Shooting.ShootNow();
    Host.Frame(50);
    Show($"Shot {shot}: {range.Cone.RangeValue.text}; last shot {range.Score.MyLastShotScore.text}, best shot {range.Score.MyBestShotScore.text}, "
        + $"level total {range.Score.MyTotalLevelScore.text}, best level total {range.Score.MyYourBestSessionScore.text}, "
        + $"arrows left {range.Bow.TotalArrowsLeft.text}, to the next badge {range.Progress.DeltaToBadgeText.text}");
}

Application.Quit();
Show("Quit: saved in " + Application.persistentDataPath);
return 0;
