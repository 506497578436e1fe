/*
 * Plays the Outro: a tap flies the character from its start to its end while the outro pictures
 * come forward in turn, then the credits scroll, the music fades and the level returns to the main
 * menu.
 */
using UnityEngine;
using Xunit;

public class OutroTests : BookTest
{
    [Fact]
    public void OutroPicturesComeForwardAndTheCharacterFliesOnlyFromItsStart()
    {
        Load("Outro");
        Frame();
        // The tap comes after the first frame. The character passes x -3 within 1 s and rests at
        // its end point by about 2.2 s.
        Tap("Character");
        Run(1f);
        Assert.True(Find("Character").transform.position.x > -3f);
        Run(1.2f);
        Vector3 end = new Vector3(4f, 3f, -6f);
        Assert.True(Find("Character").transform.position == end);
        Assert.Equal(0f, Find("Outro1").transform.position.z, 3);
        Assert.True(Cover() > 0f);
        // A second tap leaves the character at its end point, while Outro1 is pushed back to z
        // -100, Outro2 comes forward and the outro butterfly is hidden.
        Tap("Character");
        Run(0.8f);
        Assert.True(Find("Character").transform.position == end);
        Assert.Equal(-100f, Find("Outro1").transform.position.z);
        Assert.True(Find("Outro2").transform.position.z < 4f);
        Assert.False(Get<MeshRenderer>("OutroButterfly-body").enabled || Get<SkinnedMeshRenderer>("OutroButterfly-wings").enabled);
        // About 2.8 s later Outro2 is pushed back as well and the credits have risen above y 1.
        Run(2.8f);
        Assert.Equal(-100f, Find("Outro2").transform.position.z);
        Assert.True(Find("Credits").transform.position.y > 1f);
    }

    [Fact]
    public void CreditsScrollFadeTheMusicAndEndInTheMenu()
    {
        Load("Outro");
        // At 10 s the credits are between y 4 and 5.4 and the music is at 0.1. The music is fading
        // by 11 s, and by 12 s the menu has loaded, with the music stop logged before it.
        Run(10f);
        Assert.InRange(Find("Credits").transform.position.y, 4f, 5.4f);
        Assert.Equal(0.1f, Get<AudioSource>("GameMusic").volume);
        Run(1f);
        Assert.True(Get<AudioSource>("GameMusic").volume < 0.09f);
        Assert.Equal("Outro", Level);
        Run(1f);
        Assert.Equal("MainMenu", Level);
        Assert.InRange(Engine.Log.IndexOf("[audio] GameMusic stops"), 0, Engine.Log.IndexOf("[level] MainMenu"));
    }
}
