using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: as the engine does, it loads the first scene, "menu", runs its frames for two seconds
/// and then prints what the menu shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        MenuHandler handler = null;
        MenuManager manager = null;
        SceneManager.sceneLoaded += (scene, mode) => (handler, manager) = MenuScene.Build();
        SceneManager.LoadScene("menu");
        EngineHost.Run(2);

        GameObject[] panels = { handler.SettingsBg, handler.StoreBg, handler.ShopBg, handler.Loading, handler.RateObj, handler.LanguagePopUp };
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        Console.WriteLine("Cash: " + handler.TotalCash.text);
        Console.WriteLine("Menu character: " + manager.MenuChar.First(c => c.activeSelf).name);
        Console.WriteLine("Panels open: " + string.Join(", ", panels.Where(p => p.activeSelf).Select(p => p.name)));
        Console.WriteLine("First bonus popup open: " + manager.FirstBonus.activeSelf);
        Console.WriteLine("Sign-in button showing: " + (handler.SignInObj.activeSelf ? "sign in" : "sign out"));
        Console.WriteLine("Music: " + Audio.instance.MenuGamePlay.clip.name + (Audio.instance.MenuGamePlay.isPlaying ? ", playing" : ", stopped") + " at volume " + Audio.instance.MenuGamePlay.volume);
    }
}
