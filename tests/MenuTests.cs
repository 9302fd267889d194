/*
 * Tests of the menu scene: the persistent audio object and its sound setting, the menu buttons,
 * the one-time first bonus, and how language changes wrap text. The constructor hooks scene
 * loading so that each load of "menu" builds the scene's objects through MenuScene.Build and keeps
 * the handler and manager pair in menu. LoadMenu starts a load, advances two frames and returns
 * that pair. Each test starts from the fresh state World sets up, and checks service calls through
 * the captured console with Logged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : World
{
    (MenuHandler Handler, MenuManager Manager) menu;

    public MenuTests()
    {
        // Any scene other than "menu" leaves the stored pair untouched, so loading
        // VehicleSelection from the play button does not clear menu.
        SceneManager.sceneLoaded += (scene, mode) => menu = scene.name == "menu" ? MenuScene.Build() : menu;
    }

    (MenuHandler Handler, MenuManager Manager) LoadMenu()
    {
        SceneManager.LoadScene("menu");
        // Two frames run before menu is read, so the load hook and the built objects' setup have
        // happened by then.
        Frames(2);
        return menu;
    }

    [Fact]
    public void AudioSeedsTheSettingPlaysWhatIsAskedAndSurvivesSceneLoads()
    {
        Audio audio = MenuScene.BuildAudio();
        Frames();
        // No sound setting is stored yet, and one frame after BuildAudio the setting is expected
        // to be seeded to 1 with the listener at full volume.
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
        Assert.Equal(1, AudioListener.volume);

        audio.BGMusic(audio.Menu);
        audio.OnButtonClick(audio.ButtonClip);
        audio.Conservation(2);
        audio.VehicleSoundPlay(5);
        Assert.True(audio.MenuGamePlay.isPlaying);
        Assert.Equal("ButtonClip", audio.ButtonClick.clip.name);
        Assert.Equal("Convo2", audio.Conversation.clip.name);
        Assert.Equal("Vehicle5", audio.VehicleSound.clip.name);
        // Each expression method picks a fixed clip: UWillBePaid gives Expression3 and Huhuhu
        // gives Expression1.
        MenuCharaExpr expressions = World.Obj("Rose").AddComponent<MenuCharaExpr>();
        expressions.UWillBePaid();
        Assert.Equal("Expression3", audio.MenuPlayerExpressions.clip.name);
        expressions.Huhuhu();
        Assert.Equal("Expression1", audio.MenuPlayerExpressions.clip.name);

        Audio copy = null;
        // A second Audio is built on the next scene load. The first must stay as Audio.instance,
        // and the copy must test false through Unity's object bool, meaning it was destroyed.
        SceneManager.sceneLoaded += (scene, mode) => copy = MenuScene.BuildAudio();
        SceneManager.LoadScene("VehicleSelection");
        Frames(2);
        Assert.Same(audio, Audio.instance);
        Assert.True(audio);
        Assert.False(copy);
    }

    [Fact]
    public void SoundOffSilencesTheListenerAndPlaysNoClip()
    {
        // The setting is stored as off before the audio exists, so the listener is silenced and no
        // clip is started or assigned.
        PlayerPrefs.SetInt("Audio", 0);
        Audio audio = MenuScene.BuildAudio();
        Frames();
        Assert.Equal(0, AudioListener.volume);
        audio.BGMusic(audio.Menu);
        audio.Expression(2);
        Assert.False(audio.MenuGamePlay.isPlaying);
        Assert.Null(audio.MenuPlayerExpressions.clip);
    }

    [Fact]
    public void MenuShowsCashCharacterMusicAndBonusAndItsButtonsDoTheirPart()
    {
        CostsManager.AddCash(1234);
        // The sign-in state is read before the menu loads, so the sign-out toggle can be checked
        // against it.
        bool signedIn = PlayGameServicesHandler.Instance.IsSignedIn();
        var (handler, manager) = LoadMenu();

        Assert.Equal("1234", handler.TotalCash.text);
        Assert.Single(manager.MenuChar, c => c.activeSelf);
        Assert.Equal("Menu", Audio.instance.MenuGamePlay.clip.name);
        Assert.Equal(0.4f, Audio.instance.MenuGamePlay.volume);
        Assert.True(manager.FirstBonus.activeSelf);
        Assert.True(handler.RateButton.GetComponent<Button>().interactable);
        Assert.Equal(signedIn, handler.SignOutObj.activeSelf);

        handler.OnGplusButtonClick();
        Assert.Equal(!signedIn, handler.SignOutObj.activeSelf);
        Assert.Equal(signedIn, handler.SignInObj.activeSelf);
        // The second click flips the sign-in state back.
        handler.OnGplusButtonClick();

        handler.SettingsClick();
        handler.StoreClick();
        handler.ShopClick();
        handler.MenuRate();
        // Each of the four clicks opens its own panel, and all four are expected open together.
        Assert.True(handler.SettingsBg.activeSelf && handler.StoreBg.activeSelf && handler.ShopBg.activeSelf && handler.RateObj.activeSelf);
        handler.AcheivementsClick();
        handler.LeaderBoardClick();
        handler.OnMoreGamesClick();
        Assert.True(Logged("achievements shown") && Logged("leaderboard shown") && Logged("more games"));

        // Play shows the loading panel and mutes the music at once. The scene switch is seen one
        // frame later.
        handler.PlayButtonClick();
        Assert.True(handler.Loading.activeSelf);
        Assert.True(Audio.instance.MenuGamePlay.mute);
        Frames();
        Assert.Equal("VehicleSelection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RatedPlayerGetsADisabledRateButtonAndNoBonusOnceClaimed()
    {
        // The stored bonus flag and the rated flag are set before the load. IsRated lives on a
        // singleton that World does not reset, so the finally block restores it for later tests.
        PlayerPrefs.SetInt("FirstBonus", 1);
        AdsManager.Instance.IsRated = true;
        try
        {
            var (handler, manager) = LoadMenu();
            Assert.False(handler.RateButton.GetComponent<Button>().interactable);
            Assert.False(manager.FirstBonus.activeSelf);
            Assert.True(handler.LanguagePopUp.activeSelf);
        }
        finally
        {
            AdsManager.Instance.IsRated = false;
        }
    }

    [Fact]
    public void FirstBonusPaysTwoHundredOnceAndGivesTheLanguagePopupBack()
    {
        var (handler, manager) = LoadMenu();
        Assert.False(handler.LanguagePopUp.activeSelf);

        // A single claim pays 200, updates the cash label, logs a toast and achievement 0, stores
        // the flag, hides the bonus and brings the language popup back.
        manager.FirstBonus.GetComponent<FirstBonus>().OnCliaimClick();
        Assert.Equal(200, Cash);
        Assert.Equal("200", handler.TotalCash.text);
        Assert.True(Logged("Toast: 200 Cash Added Successfully"));
        Assert.True(Logged("achievement unlocked: 0"));
        Assert.Equal(1, PlayerPrefs.GetInt("FirstBonus"));
        Assert.False(manager.FirstBonus.activeSelf);
        Assert.True(handler.LanguagePopUp.activeSelf);

        // Reloading the menu checks that the claim persisted: the bonus stays hidden and the cash
        // is still 200.
        LoadMenu();
        Assert.False(menu.Manager.FirstBonus.activeSelf);
        Assert.Equal("200", menu.Handler.TotalCash.text);
    }

    [Fact]
    public void LanguageChangeBreaksAnEvenTextAtItsMiddleWord()
    {
        GameObject sign = World.Obj("Sign");
        sign.AddComponent<TextMesh>();
        // Four words split evenly: two on the first line and two on the second, each word written
        // with a leading space.
        sign.AddComponent<TextObserver>().OnLanguageChanged("Hello big wide world");
        Assert.Equal(" Hello big\n wide world", sign.GetComponent<TextMesh>().text);
    }

    [Fact]
    public void LanguageChangeBreaksAnOddTextBeforeItsMiddleWord()
    {
        GameObject sign = World.Obj("Sign");
        sign.AddComponent<TextMesh>();
        // Five words: the break falls after two words, which is half of five rounded down, so the
        // middle word "three" starts the second line.
        sign.AddComponent<TextObserver>().OnLanguageChanged("one two three four five");
        Assert.Equal(" one two\n three four five", sign.GetComponent<TextMesh>().text);
    }
}
