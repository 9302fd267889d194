using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part for the first scene, "menu": its objects, created with the game's own
/// classes as the scene holds them. Each object's fields are set while it is inactive, so its
/// scripts wake up with them, as they do when the engine loads a scene.
/// </summary>
public static class MenuScene
{
    public static GameObject Obj(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.transform.parent = parent;
        return go;
    }

    public static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    static AudioClip[] Clips(string name, int count)
    {
        AudioClip[] clips = new AudioClip[count];
        for (int i = 0; i < count; i++)
        {
            clips[i] = Clip(name + i);
        }
        return clips;
    }

    public static Audio BuildAudio()
    {
        GameObject go = Obj("Audio");
        Audio audio = go.AddComponent<Audio>();
        audio.MenuGamePlay = go.AddComponent<AudioSource>();
        audio.Conversation = go.AddComponent<AudioSource>();
        audio.ButtonClick = go.AddComponent<AudioSource>();
        audio.VehicleSound = go.AddComponent<AudioSource>();
        audio.PublicScreaming = go.AddComponent<AudioSource>();
        audio.MenuPlayerExpressions = go.AddComponent<AudioSource>();
        audio.Menu = Clip("Menu");
        audio.GamePlay = Clip("GamePlay");
        audio.ButtonClip = Clip("ButtonClip");
        audio.PublicScreamingClip = Clip("PublicScreaming");
        audio.CameraPosChangeClip = Clip("CameraPosChange");
        audio.PlayerScreaming = Clip("PlayerScreaming");
        audio.PlayerSafe = Clip("PlayerSafe");
        audio.GlassBrake = Clip("GlassBrake");
        audio.AllVehicleClips = Clips("Vehicle", 8);
        audio.ConvoClips = Clips("Convo", 5);
        audio.MenuPlayerClips = Clips("Expression", 4);
        go.SetActive(true);
        return audio;
    }

    public static GameObject Panel(string name, Transform parent, bool active = false)
    {
        GameObject go = Obj(name, parent);
        go.SetActive(active);
        return go;
    }

    public static (MenuHandler Handler, MenuManager Manager) Build()
    {
        BuildAudio();
        GameObject canvas = Obj("Canvas");
        MenuHandler handler = canvas.AddComponent<MenuHandler>();
        handler.SettingsBg = Panel("SettingsBg", canvas.transform);
        handler.StoreBg = Panel("StoreBg", canvas.transform);
        handler.ShopBg = Panel("ShopBg", canvas.transform);
        handler.Loading = Panel("Loading", canvas.transform);
        handler.RateObj = Panel("RateObj", canvas.transform);
        handler.RateButton = Panel("RateButton", canvas.transform, true);
        handler.RateButton.AddComponent<Button>();
        handler.LanguagePopUp = Panel("LanguagePopUp", canvas.transform);
        handler.TotalCash = Panel("TotalCash", canvas.transform, true).AddComponent<Text>();
        handler.SignInObj = Panel("SignIn", canvas.transform, true);
        handler.SignOutObj = Panel("SignOut", canvas.transform, true);
        canvas.SetActive(true);

        GameObject menu = Obj("MenuManager");
        MenuManager manager = menu.AddComponent<MenuManager>();
        manager.MenuChar = new[] { Panel("Rose", null), Panel("Max", null), Panel("Salesman", null) };
        manager.FirstBonus = Panel("FirstBonus", canvas.transform);
        manager.FirstBonus.AddComponent<FirstBonus>().anims = new[] { Panel("ClaimButton", manager.FirstBonus.transform, true) };
        manager.anims = new[] { handler.RateButton, handler.SignInObj };
        menu.SetActive(true);
        return (handler, manager);
    }
}
