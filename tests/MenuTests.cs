/*
 * Drives the main menu, the intro and a few behaviours shared across pages: page fade-in, the
 * screenshot key, music fading and background sizing. Clicks are given in GUI pixels on the
 * 2048×1536 screen that BookTest sets. Each Click runs one frame, and in that frame the first
 * GUI.Button whose mapped rect holds the point takes the click. Engine.DrawnAlpha reads which menu
 * textures the last frame drew and with what alpha, and that is how the tests see the menu's
 * current look.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : BookTest
{
    [Fact]
    public void MenuButtonsSwitchLanguageMusicAndNarration()
    {
        Load("MainMenu");
        Frame();
        MainMenuController menu = Get<MainMenuController>("Menu");
        AudioSource music = Get<AudioSource>("GameMusic");
        // The top-right click turns English off. The les, musikk and forteller textures are then
        // drawn and read is not.
        Click(1600, 50);
        Assert.False(SharedConstants.GetEnglish());
        Assert.True(Engine.DrawnAlpha(menu.les) > 0f && Engine.DrawnAlpha(menu.musikk) > 0f && Engine.DrawnAlpha(menu.forteller) > 0f);
        Assert.Equal(0f, Engine.DrawnAlpha(menu.read));
        // The same bottom position mutes the music in the clicking frame. The off texture is
        // checked after one more frame, so the GUI being read was drawn after the mute.
        Click(1000, 1400);
        Assert.True(music.mute);
        Frame();
        Assert.True(Engine.DrawnAlpha(menu.musikkAv) > 0f);
        Click(1000, 1400);
        Assert.False(music.mute);
        Click(1400, 1400);
        Assert.False(SharedConstants.GetVoice());
        Frame();
        Assert.True(Engine.DrawnAlpha(menu.fortellerAv) > 0f);
        // Switching back to English draws read, along with voiceOff, because the narration is
        // still off.
        Click(1450, 50);
        Assert.True(SharedConstants.GetEnglish());
        Assert.True(Engine.DrawnAlpha(menu.read) > 0f && Engine.DrawnAlpha(menu.voiceOff) > 0f);
        // In English the same positions toggle the voice and the music; the music button also
        // clears the shared music setting.
        Click(1400, 1400);
        Assert.True(SharedConstants.GetVoice());
        Click(1000, 1400);
        Assert.True(music.mute && !SharedConstants.GetMusic());
    }

    [Fact]
    public void MusicLeftOffMutesTheMenuMusicAtStart()
    {
        // Music is switched off before the level exists. The mute comes only with the first frame,
        // not at load.
        SharedConstants.SetMusic(false);
        Load("MainMenu");
        Assert.False(Get<AudioSource>("GameMusic").mute);
        Frame();
        Assert.True(Get<AudioSource>("GameMusic").mute);
    }

    [Fact]
    public void ReadFadesOutAndLoadsTheIntro()
    {
        // After the Read click, the next frame shows the cover and a lowered music volume. The
        // Intro loads between 0.6 s and 0.8 s later. IndexOf has to find the stop line before the
        // level line; -1, for a missing line, falls outside the range.
        Load("MainMenu");
        Run(1.5f);
        Assert.Equal(0f, Cover());
        Click(600, 1400);
        Frame();
        Assert.True(Cover() > 0f);
        Assert.True(Get<AudioSource>("GameMusic").volume < 0.1f);
        Run(0.6f);
        Assert.True(Cover() > 0.5f);
        Assert.Equal("MainMenu", Level);
        Assert.False(Heard("[audio] GameMusic stops"));
        Run(0.2f);
        Assert.Equal("Intro", Level);
        Assert.InRange(Engine.Log.IndexOf("[audio] GameMusic stops"), 0, Engine.Log.IndexOf("[level] Intro"));
    }

    [Fact]
    public void IntroPicturesComeForwardInTurnThenTheFirstPageLoads()
    {
        Load("Intro");
        Transform first = Find("Intro1").transform, second = Find("Intro2").transform;
        // At 2 s Intro1 has reached z 0 while Intro2 waits at z 6. By 4.1 s Intro1 has come
        // forward to (0, 0, -4) and grown, and by 4.7 s it is pushed back to -100 while Intro2
        // moves forward. Scene2 loads between 16.2 s and 16.7 s.
        Run(2f);
        Assert.Equal(0f, first.position.z, 2);
        Assert.Equal(6f, second.position.z);
        Run(2.1f);
        Assert.True(first.position == new Vector3(0f, 0f, -4f));
        Assert.True(first.localScale.x > 1.45f);
        Run(0.3f);
        Assert.True(Cover() > 0.2f);
        Run(0.3f);
        Assert.Equal(-100f, first.position.z);
        Assert.True(second.position.z < 6f);
        Run(11.5f);
        Assert.Equal("Intro", Level);
        Run(0.5f);
        Assert.Equal("Scene2", Level);
    }

    [Fact]
    public void BackspaceInTheIntroGoesBackToTheMenu()
    {
        Load("Intro");
        Frame();
        // The level changes within the key's own frame, because a pending load runs at the end of
        // Frame.
        Key(KeyCode.Backspace);
        Assert.Equal("MainMenu", Level);
    }

    [Fact]
    public void SceneFadesInAtGameStartFromSceneZeroOrBackButNotForward()
    {
        // A scene fades in when the previous scene is -1, 0 or a later page such as 6, but not
        // when coming forward from page 2. In every case the current scene becomes 3.
        foreach (int previous in new[] { -1, 0, 6, 2 })
        {
            SharedConstants.SetCurrentScene(previous);
            Load("Scene3");
            Frame();
            Assert.Equal(previous != 2, Cover() > 0.9f);
            Assert.Equal(3, SharedConstants.GetCurrentScene());
        }
    }

    [Fact]
    public void SWritesAScreenshotNamedAfterTheScene()
    {
        // The file is deleted before and after, so only this key press can create it in the
        // working directory.
        File.Delete("Screenshot-3.png");
        Load("Scene3");
        Frame();
        Key(KeyCode.S);
        Assert.True(File.Exists("Screenshot-3.png"));
        File.Delete("Screenshot-3.png");
    }

    [Fact]
    public void MusicFadesDownAndBackUpButGoesSilentGoingHome()
    {
        Load("MainMenu");
        Frame();
        AudioSource music = Get<AudioSource>("GameMusic");
        FadeMusic fade = Get<FadeMusic>("GameMusic");
        // BeginFade(-1) drops the volume below 0.05 within 0.1 s, and it is back at exactly 0.1 by
        // 0.5 s. GoingHome then takes it to about 0.05 after 1 s and to 0 by 2.5 s.
        fade.BeginFade(-1);
        Run(0.1f);
        Assert.True(music.volume < 0.05f);
        Run(0.4f);
        Assert.Equal(0.1f, music.volume);
        fade.GoingHome();
        Run(1f);
        Assert.Equal(0.05f, music.volume, 2);
        Run(1.5f);
        Assert.Equal(0f, music.volume);
    }

    [Fact]
    public void BackgroundTakesTheScreenSize()
    {
        // The screen size is set before Load; the BookTest constructor restores 2048×1536 for the
        // next test.
        Screen.width = 1024;
        Screen.height = 768;
        Load("MainMenu");
        Frame();
        Vector2 size = Get<RectTransform>("Background").sizeDelta;
        Assert.Equal(1024f, size.x);
        Assert.Equal(768f, size.y);
    }
}
