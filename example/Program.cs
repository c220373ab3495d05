// The console start: loads the main menu as the engine does at launch, then hands each line of standard
// input to the loaded scene and prints what the log shows that was not printed yet.
using System;
using UnityEngine.SceneManagement;

Game.Register();
SceneManager.LoadScene(0);
Game.Settle();
Console.Write(Game.NewText());
string line;
while ((line = Console.ReadLine()) != null)
{
    Game.Enter(line);
    Console.Write(Game.NewText());
}
