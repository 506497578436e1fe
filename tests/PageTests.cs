/*
 * Exercises the picture-book pages through the BookTest helpers: each test loads a scene, advances
 * frames or seconds, feeds keys, taps, clicks or pinches, and then checks the logged audio,
 * sprites, transforms, cover fade or loaded level. The language and voice settings are set through
 * SharedConstants and carry over between scenes within a test. Timed asserts come in pairs placed
 * just before and just after an expected moment, so each one pins an event to a small time window.
 */
using UnityEngine;
using Xunit;

public class PageTests : BookTest
{
    [Fact]
    public void NarrationPlaysEachClipAfterTheLastAndFadesOut()
    {
        // Worked timing: clip 1 starts on the first frame, clip 2 between 2.9 and 3.1 seconds, and
        // clip 3 between 5.4 (2.9+0.2+2.3) and 5.6 seconds.
        Load("Scene3");
        Frame();
        Assert.True(Heard("[audio] Main Camera plays page3-english-1"));
        Run(2.9f);
        Assert.False(Heard("[audio] Main Camera plays page3-english-2"));
        Run(0.2f);
        Assert.True(Heard("[audio] Main Camera plays page3-english-2"));
        Run(2.3f);
        Assert.False(Heard("[audio] Main Camera plays page3-english-3"));
        Run(0.2f);
        Assert.True(Heard("[audio] Main Camera plays page3-english-3"));
        // Once fadeOut is set, the volume must reach exactly zero within 1.2 seconds.
        Get<VoiceController>("Main Camera").fadeOut = true;
        Run(1.2f);
        Assert.Equal(0f, Get<AudioSource>("Main Camera").volume);
    }

    [Fact]
    public void SecondClipOverlapsOnlyOnPage21InEnglish()
    {
        // Norwegian is checked first, so the loop ends with English still selected for the
        // flag-free check after it.
        foreach (bool english in new[] { false, true })
        {
            SharedConstants.SetEnglish(english);
            Load("Scene6");
            Get<VoiceController>("Main Camera").ePage21 = true;
            Frame();
            // With ePage21 set, the second English clip is already playing at 2.4 seconds, and the
            // Norwegian one is not.
            Run(2.4f);
            Assert.Equal(english, Heard(english ? "[audio] Main Camera plays page6-english-2" : "[audio] Main Camera plays page6-norsk-2"));
        }
        // The log is cleared so clips heard in the loop can't satisfy the checks below.
        Engine.Log.Clear();
        Load("Scene6");
        Frame();
        // Without the flag, clip 2 starts between 3.9 and 4.1 seconds.
        Run(3.9f);
        Assert.False(Heard("[audio] Main Camera plays page6-english-2"));
        Run(0.2f);
        Assert.True(Heard("[audio] Main Camera plays page6-english-2"));
    }

    [Fact]
    public void NarrationFollowsTheLanguageAndIsSilentWhenOff()
    {
        SharedConstants.SetEnglish(false);
        Load("Scene2");
        Run(5f);
        Assert.True(Heard("[audio] Main Camera plays page2-norsk-1"));
        // The Norwegian page has only one narration line from the camera in five seconds.
        Assert.Single(Engine.Log.FindAll(line => line.StartsWith("[audio] Main Camera")));
        SharedConstants.SetVoice(false);
        Load("Scene3");
        Run(6f);
        // With the voice off, no page3 line may appear at all, whatever the language.
        Assert.DoesNotContain(Engine.Log, line => line.Contains("page3"));
    }

    [Fact]
    public void PageTextCreditsAndFoldShowTheChosenLanguage()
    {
        foreach (bool english in new[] { true, false })
        {
            SharedConstants.SetEnglish(english);
            Load("Scene3");
            Frame();
            Assert.Equal(english ? "page3-text-en" : "page3-text-no", Get<SpriteRenderer>("Text").sprite.name);
            // Texture returns a name for Fold, while the page text and credits are checked by
            // sprite name.
            Assert.Equal(english ? "fold-en" : "fold-no", Texture("Fold"));
            Load("Outro");
            Frame();
            Assert.Equal(english ? "credits-en" : "credits-no", Get<SpriteRenderer>("CreditsText").sprite.name);
        }
    }

    [Fact]
    public void SpaceOrATapOnTheButterflyTurnsThePage()
    {
        Load("Scene2");
        Frame();
        Key(KeyCode.Space);
        Frame();
        // Space hides both the text and the page sprite at once, and NextPage starts moving below
        // x 30.
        Assert.False(Get<SpriteRenderer>("Text").enabled || Get<SpriteRenderer>("Page2").enabled);
        Assert.True(Find("NextPage").transform.position.x < 30f);
        Run(0.9f);
        // The next scene loads between 0.9 and 1.1 seconds after the key.
        Assert.Equal("Scene2", Level);
        Run(0.2f);
        Assert.Equal("Scene3", Level);
        Load("Scene2");
        Run(1f);
        Tap("Butterfly");
        // A tap pushes the butterfly back beyond z -99.
        Assert.True(Find("Butterfly").transform.position.z < -99f);
        Run(1.1f);
        Assert.Equal("Scene3", Level);
    }

    [Fact]
    public void NextPageAlreadyAtTheOriginLoadsAtOnce()
    {
        Load("Scene2");
        // When NextPage already sits at the origin, a single frame is enough to load the next
        // page.
        Find("NextPage").transform.position = Vector3.zero;
        Frame();
        Assert.Equal("Scene3", Level);
    }

    [Fact]
    public void BackspaceOrTheBackButtonFadesAndGoesBack()
    {
        foreach (bool button in new[] { false, true })
        {
            Load("Scene6");
            Frame();
            if (button)
                Click(280, 70);
            else
                Key(KeyCode.Backspace);
            Run(0.7f);
            // At 0.7 seconds the cover is over half opaque, and the scene changes by 0.9 seconds.
            Assert.True(Cover() > 0.5f);
            // Only the button sets fadeOut on the narration, while Backspace does not.
            Assert.Equal(button, Get<VoiceController>("Main Camera").fadeOut);
            Assert.Equal("Scene6", Level);
            Run(0.2f);
            Assert.Equal("Scene3", Level);
        }
    }

    [Fact]
    public void HomeButtonFadesTheMusicOutAndLoadsTheMenu()
    {
        Load("Scene6");
        Frame();
        GameObject music = Find("GameMusic");
        Click(1718, 80);
        Run(0.7f);
        Assert.True(Cover() > 0.5f);
        // The music must fall below 0.07 volume within the same 0.7 seconds as the cover.
        Assert.True(music.GetComponent<AudioSource>().volume < 0.07f);
        Assert.Equal("Scene6", Level);
        Run(0.2f);
        Assert.Equal("MainMenu", Level);
    }

    [Fact]
    public void SpaceAndBackspaceRestackTheScenes()
    {
        Load("SceneStack");
        Frame();
        Transform[] scenes = { Find("Stack0").transform, Find("Stack1").transform, Find("Stack2").transform, Find("Stack3").transform };
        Assert.Equal(2f, scenes[2].position.z);
        Key(KeyCode.Backspace);
        Run(1f);
        Assert.Equal(0, SceneController.currentScene);
        Get<Animator>("Stack1-fill").Play("showWater");
        Key(KeyCode.Space);
        // Space resets the fill animator at once, before any time passes.
        Assert.Equal("notShowWater", Get<Animator>("Stack1-fill").state);
        Run(1.1f);
        // After the move, Stack1 sits in front at z 0, and Stack0 is behind all the others at z 3.
        Assert.Equal(3f, scenes[0].position.z);
        Assert.Equal(0f, scenes[1].position.z);
        Assert.Equal(1f, scenes[2].position.z);
        Key(KeyCode.Space);
        Key(KeyCode.Space);
        Key(KeyCode.Space);
        // Three presses from scene 1 end at 3, not 4.
        Assert.Equal(3, SceneController.currentScene);
        Key(KeyCode.Backspace);
        Run(0.4f);
        Assert.True(Cover() > 0.3f);
        // Going back waits for the cover: still scene 3 at 0.4 seconds, scene 2 at 0.6 seconds,
        // and clear again by 1.7 seconds.
        Assert.Equal(3, SceneController.currentScene);
        Run(0.2f);
        Assert.Equal(2, SceneController.currentScene);
        Assert.Equal(0f, scenes[2].position.z);
        Run(1.1f);
        Assert.Equal(0f, Cover());
        Key(KeyCode.Backspace);
        Run(0.6f);
        Key(KeyCode.Backspace);
        Key(KeyCode.Backspace);
        Run(0.6f);
        // Three presses from scene 2 end at 0, not below it.
        Assert.Equal(0, SceneController.currentScene);
    }

    [Fact]
    public void PinchingZoomsWithinTheClamps()
    {
        Load("Scene3");
        Frame();
        Camera camera = Camera.main;
        Program.Pinch(-20f);
        Frame();
        // Worked number: a pinch of -20 widens the field of view by 10 degrees, and +20 narrows it
        // back to 60.
        Assert.Equal(70f, camera.fieldOfView, 3);
        Program.Pinch(20f);
        Frame();
        Assert.Equal(60f, camera.fieldOfView, 3);
        Program.Pinch(-300f);
        Frame();
        // A large pinch stops at the 179.9 degree cap.
        Assert.Equal(179.9f, camera.fieldOfView, 3);
        camera.isOrthoGraphic = true;
        Program.Pinch(-20f);
        Frame();
        Assert.Equal(15f, camera.orthographicSize, 3);
        Program.Pinch(1000f);
        Frame();
        // The orthographic size stops at its 0.1 floor.
        Assert.Equal(0.1f, camera.orthographicSize, 3);
    }

    [Fact]
    public void FoldKeysStartTheirFoldsAndOReloads()
    {
        Load("FoldPlayground");
        Frame();
        Key(KeyCode.Q);
        Key(KeyCode.I);
        Run(0.5f);
        foreach (int i in new[] { 0, 7 })
        {
            Assert.True(Get<MegaMorph>("Fold" + i + "-mesh").animtime > 0.4f);
            Assert.Equal("fold" + i, Get<Animation>("Fold" + i + "-mesh").playing);
        }
        // A fold whose key wasn't pressed stays still.
        Assert.False(Get<MegaMorph>("Fold3-mesh").animate);
        Key(KeyCode.O);
        // O stops the morph and clears the playing clip on the very same call.
        Assert.False(Get<MegaMorph>("Fold0-mesh").animate);
        Assert.Null(Get<Animation>("Fold0-mesh").playing);
    }
}
