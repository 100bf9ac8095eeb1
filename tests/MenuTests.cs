/*
 * Checks first-run registration, the name and volume loaders, the graphics-quality switch and
 * quitting against what they save in PlayerPrefs and show on screen. Menu objects come from
 * Scenes.BuildMenu or Make. One Run frame lets their start-up code read the saved values.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void RegisterSavesThePlayerAndOpensTheMenu()
    {
        var menu = Scenes.BuildMenu();
        Run(1);
        Assert.True(menu.Panels[0].activeSelf);
        menu.Volume.AudioSlider.value = 0.2f;
        menu.Register.NameSet.text = "Sara";

        // Registration ignores the slider's 0.2 and saves volume 1 and money 5000. It also starts
        // the music and hides the first panel in favour of the other three.
        menu.Register.RegisterSet();

        Assert.Equal("Sara", PlayerPrefs.GetString("Name"));
        Assert.Equal(5000, PlayerPrefs.GetFloat("Money"));
        Assert.Equal(1, PlayerPrefs.GetFloat("AudioVolume"));
        Assert.Equal("OkRegister", PlayerPrefs.GetString("Register"));
        Assert.Equal("OkStart", PlayerPrefs.GetString("Amozesh"));
        Assert.Equal(1, menu.Volume.AudioSlider.value);
        Assert.True(menu.Music.isPlaying);
        Assert.False(menu.Panels[0].activeSelf);
        Assert.True(menu.Panels[1].activeSelf && menu.Panels[2].activeSelf && menu.Panels[3].activeSelf);
    }

    [Fact]
    public void LoadNameShowsTheSavedName()
    {
        PlayerPrefs.SetString("Name", "Sara");
        var load = Make<LoadName>();
        load.ShowName = load.gameObject.AddComponent<Text>();
        Run(1);
        Assert.Equal("Sara", load.ShowName.text);
    }

    [Fact]
    public void VolumeIsStoredOnceThenFollowsTheSlider()
    {
        var volume = Make<AudioVolume>();
        volume.AudioSlider = volume.gameObject.AddComponent<Slider>();
        // The first frame stores volume 1 when none is saved. After Host.Clear, which leaves
        // PlayerPrefs in place, a new slider starts from the saved 0.4.
        Run(1);
        Assert.Equal(1, PlayerPrefs.GetFloat("AudioVolume"));
        Assert.Equal(1, volume.AudioSlider.value);

        volume.AudioSlider.value = 0.4f;
        volume.ChangedAudio();
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("AudioVolume"));
        Assert.Equal(0.4f, AudioListener.volume);

        Host.Clear();
        var later = Make<AudioVolume>();
        later.AudioSlider = later.gameObject.AddComponent<Slider>();
        Run(1);
        Assert.Equal(0.4f, later.AudioSlider.value);
    }

    [Theory]
    [InlineData("Aly", false, true)]
    [InlineData("Motavaset", true, false)]
    [InlineData("Zayif", true, false)]
    [InlineData("Other", false, false)]
    public void QualityTurnsTheOptimizedObjectOnOrOff(string quality, bool before, bool after)
    {
        // Aly ends with the object on after starting off. Motavaset and Zayif end with it off
        // after starting on, and Other ends off.
        Make<Graphic>().ChangeQuality(quality);
        var manage = Make<ManageGraphic>();
        manage.ObjectOptimize = new[] { new GameObject("Optimize") };
        manage.ObjectOptimize[0].SetActive(before);
        Run(1);
        Assert.Equal(quality, PlayerPrefs.GetString("QualityGame"));
        Assert.Equal(after, manage.ObjectOptimize[0].activeSelf);
    }

    [Fact]
    public void QuitEndsTheRun()
    {
        PlayerPrefs.SetString("Name", "Sara");
        // After quitting, HasQuit is set and LoadName shows an empty text instead of the saved
        // Name.
        Make<QuitGame>().QuitManager();
        var load = Make<LoadName>();
        load.ShowName = load.gameObject.AddComponent<Text>();
        Run(1);
        Assert.True(Application.HasQuit);
        Assert.Equal("", load.ShowName.text);
    }
}
