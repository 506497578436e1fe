/*
 * Plays the book's pages, Scene2, Scene3, Scene6, Scene14 and Scene19, in frames of 1/30 s and
 * checks when fills, recolouring, trails and folds begin, where butterflies come to rest and which
 * level loads next. Most checks come in pairs of runs that bracket a moment: the first asserts the
 * event has not happened yet and the second that it has. Taps and clicks hold for a single frame,
 * since the engine clears them at the end of each Frame. Times are counted from the Load that
 * starts each test.
 */
using UnityEngine;
using Xunit;

public class ButterflyTests : BookTest
{
    [Fact]
    public void SimpleButterflyFillsOnTheWayAndStopsAtItsEnd()
    {
        Load("Scene2");
        // The two runs bracket the fill's start between 2.9 s and 3.1 s after the load; the
        // butterfly's move flag turns on in the same window.
        Run(2.9f);
        Assert.False(Get<Animator>("Fill").GetBool("start"));
        Run(0.2f);
        Assert.True(Get<Animator>("Fill").GetBool("start"));
        Assert.True(Get<Animator>("Butterfly").GetBool("move"));
        // After 6.9 s in all, the butterfly is at its end point. Vector3 == here is approximate,
        // to within 1e-5, so small float drift still passes.
        Run(3.8f);
        Transform butterfly = Find("Butterfly").transform;
        Assert.True(butterfly.position == new Vector3(2f, 1f, -8f));
        Assert.Equal(1.6f, butterfly.localScale.x, 3);
        Assert.False(Get<Animator>("Butterfly").GetBool("move"));
    }

    [Fact]
    public void SimpleButterflyOnOtherPagesFliesStraightAndOffThePagesStays()
    {
        Load("Scene2");
        // The page number is set after Load builds the level but before the first Frame, so it is
        // in place before any Start or Update runs.
        Get<Fading>("Main Camera").sceneNumber = 5;
        // On page 5 the butterfly reaches the same end point, but the fill never starts.
        Run(6.1f);
        Assert.True(Find("Butterfly").transform.position == new Vector3(2f, 1f, -8f));
        Assert.False(Get<Animator>("Fill").GetBool("start"));
        Load("Scene2");
        Get<Fading>("Main Camera").sceneNumber = 20;
        Run(1f);
        // With page 20 the butterfly is still at (-3, 0, -5) after a second.
        Assert.True(Find("Butterfly").transform.position == new Vector3(-3f, 0f, -5f));
    }

    [Fact]
    public void PathButterflyColoursSettlesAndATapFoldsThePage()
    {
        Load("Scene3");
        // Timeline: fly_cycle plays at 1 s, the fill has started by 2.2 s, the body texture is
        // coloured by 3.3 s, and by 4.4 s the butterfly has settled and plays blafre.
        Run(1f);
        Assert.Equal("fly_cycle", Get<Animation>("Butterfly").playing);
        Run(1.2f);
        Assert.True(Get<Animator>("Fill").GetBool("start"));
        Run(1.1f);
        Assert.Equal("butterfly-coloured", Texture("Butterfly-body"));
        Run(1.1f);
        Assert.True(Find("Butterfly").transform.position == new Vector3(2f, 0.5f, -7f));
        Assert.Equal("blafre", Get<Animation>("Butterfly").playing);
        // A tap just after settling does not start the fold. A tap one second later fades the
        // voice out, hides the body and wings, and starts both the morph and the fold.
        Tap("Butterfly");
        Assert.Null(Get<Animation>("Fold").playing);
        Run(1f);
        Tap("Butterfly");
        Assert.True(Get<VoiceController>("Main Camera").fadeOut);
        Assert.False(Get<MeshRenderer>("Butterfly-body").enabled || Get<SkinnedMeshRenderer>("Butterfly-wings").enabled);
        Assert.True(Get<MegaMorph>("Fold").animate);
        Assert.Equal("fold", Get<Animation>("Fold").playing);
        // Clearing playing and tapping again shows that a third tap does not restart the fold.
        Get<Animation>("Fold").playing = null;
        Tap("Butterfly");
        Assert.Null(Get<Animation>("Fold").playing);
        // The next page loads between 1.4 s and 2.6 s after the fold begins, counting the one
        // frame that each Tap runs.
        Run(1.4f);
        Assert.Equal("Scene3", Level);
        Run(1.2f);
        Assert.Equal("Scene6", Level);
    }

    [Fact]
    public void PathButterflyWithOnePathSettlesAtItsFirstStop()
    {
        Load("Scene3");
        // The flag is set before any Start runs, so from its first frame the butterfly follows
        // only its first path.
        Get<ButterflyFollowPath>("Butterfly").onlyOnePath = true;
        Run(3.5f);
        Assert.True(Find("Butterfly").transform.position == new Vector3(0f, 2f, -6f));
        Assert.Equal("blafre", Get<Animation>("Butterfly").playing);
    }

    [Fact]
    public void LastPageButterflyRecoloursLateAndATapFliesItToTheOutro()
    {
        Load("Scene19");
        // A tap at about 5.3 s sets the butterfly flying. The cover starts fading in within 2.2 s,
        // and the Outro loads between 2.2 s and 3.0 s after the tap.
        Run(5.3f);
        Tap("Butterfly");
        Assert.Equal("fly_cycle", Get<Animation>("Butterfly").playing);
        Run(2.2f);
        Assert.True(Cover() > 0f);
        Assert.Equal("Scene19", Level);
        Run(0.8f);
        Assert.Equal("Outro", Level);
        // Without a tap, the body has no main texture at 14.5 s and has its coloured texture by
        // 15.3 s.
        Load("Scene19");
        Run(14.5f);
        Assert.Null(Texture("Butterfly-body"));
        Run(0.8f);
        Assert.Equal("butterfly-coloured", Texture("Butterfly-body"));
    }

    [Fact]
    public void SixStopButterflyColoursEachStopAndATapFolds()
    {
        Load("Scene6");
        // The stops colour in turn: Bil-inni by 1.3 s, Bil-utenfor between 1.3 s and 1.8 s, and
        // all eight sprites at full alpha by 7.3 s.
        Run(1.3f);
        Assert.True(Alpha("Bil-inni") > 0f);
        Assert.Equal(0f, Alpha("Bil-utenfor"));
        Assert.Equal(0f, Alpha("Dame"));
        Run(0.5f);
        Assert.True(Alpha("Bil-utenfor") > 0f);
        Run(5.5f);
        foreach (string name in new[] { "Bil-inni", "Bil-utenfor", "Dame", "Skilt-inni", "Skilt-utenfor", "Kasse-inni", "Kasse-utenfor", "Katt-inni" })
            Assert.Equal(1f, Alpha(name));
        Assert.Equal("blafre", Get<Animation>("Butterfly").playing);
        Tap("Butterfly");
        Assert.Equal("fold", Get<Animation>("Fold").playing);
        Run(2.7f);
        Assert.Equal("Scene14", Level);
    }

    [Fact]
    public void RainbowButterflyColoursTheBandsAndTheOtherButterfly()
    {
        // The purple, green and yellow bands show by 3.5 s, and red only between 3.5 s and 5.5 s,
        // when the second butterfly's body is also coloured.
        Load("Scene14");
        Run(3.5f);
        Assert.True(Alpha("rainbow-purple") > 0f && Alpha("rainbow-green") > 0f && Alpha("rainbow-yellow") > 0f);
        Assert.Equal(0f, Alpha("rainbow-red"));
        Run(2f);
        Assert.True(Alpha("rainbow-red") > 0f);
        Assert.Equal("s2-coloured", Texture("s2-body"));
        Assert.Equal("blafre", Get<Animation>("Butterfly").playing);
        Run(1f);
        Tap("Butterfly");
        Assert.Equal("fold", Get<Animation>("Fold").playing);
        Run(2.7f);
        Assert.Equal("Scene19", Level);
    }

    [Fact]
    public void MagicLightsFillAfterFourteenSeconds()
    {
        Load("Scene19");
        // LightFromBox shows between 13.9 s and 14.2 s, and LightAtCharacters between 14.2 s and
        // 14.7 s.
        Run(13.9f);
        Assert.Equal(0f, Alpha("LightFromBox"));
        Run(0.3f);
        Assert.True(Alpha("LightFromBox") > 0f);
        Assert.Equal(0f, Alpha("LightAtCharacters"));
        Run(0.5f);
        Assert.True(Alpha("LightAtCharacters") > 0f);
    }

    [Fact]
    public void FillStopsAtTheAuthoredAlphaAndResetRewinds()
    {
        Load("Scene2");
        Frame();
        FillColor fill = Get<FillColor>("Fill");
        Assert.Equal(0f, Alpha("Fill"));
        fill.FillTest();
        Run(0.5f);
        Assert.InRange(Alpha("Fill"), 0.1f, 0.7f);
        Run(0.5f);
        // The fill stops at an alpha of exactly 0.8, since Assert.Equal on floats with no
        // precision argument compares them exactly. It stands about halfway up after 0.5 s.
        Assert.Equal(0.8f, Alpha("Fill"));
        FillColor.Fill();
        // Reset clears the start flag and puts the animator back in notShowWater.
        fill.Reset();
        Assert.False(Get<Animator>("Fill").GetBool("start"));
        Assert.Equal("notShowWater", Get<Animator>("Fill").state);
    }

    [Fact]
    public void TrailStartsWithItsTextureAndEnds()
    {
        // Emission is off after the first frame, on by about 2.1 s, and off again by about 6.1 s.
        // The body shows the s2-trail texture at about 3.3 s.
        Load("Scene14");
        Frame();
        ParticleSystem trail = Get<ParticleSystem>("Trail");
        Assert.False(trail.enableEmission);
        Run(2.1f);
        Assert.True(trail.enableEmission);
        Run(1.2f);
        Assert.Equal("s2-trail", Texture("s2-body"));
        Run(2.8f);
        Assert.False(trail.enableEmission);
    }

    [Fact]
    public void ButterflyTextureFadesInSwapsAndFadesOut()
    {
        Load("Scene14");
        Frame();
        Material material = Get<Renderer>("s2-shimmer").material;
        Assert.Equal("shimmer-1", Texture("s2-shimmer"));
        // BeginFade(1) brings the material alpha to about half in 0.5 s. By 1.1 s the texture has
        // swapped to shimmer-2 with the alpha below full, and by 2.1 s the alpha is 0.
        Get<ButterflyTexture>("s2-shimmer").BeginFade(1);
        Run(0.5f);
        Assert.InRange(material.color.a, 0.4f, 0.6f);
        Run(0.6f);
        Assert.Equal("shimmer-2", Texture("s2-shimmer"));
        Assert.InRange(material.color.a, 0.5f, 0.99f);
        Run(1f);
        Assert.Equal(0f, material.color.a);
    }
}
