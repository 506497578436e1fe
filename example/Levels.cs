// The book's levels, built in code in place of Unity's scene files: each holds only the objects,
// components and field values that its scripts look up or read. Art and sound are blank
// placeholders. Times are short, so that every part of the book plays out within a minute.
using UnityEngine;

public static class Levels
{
    /// <summary>
    /// Each name is what Engine.Load takes and what the levels pass to one another as previous and
    /// next scene names, so the pages link back and forth as Intro, Scene2, Scene3, Scene6,
    /// Scene14, Scene19 and Outro, with MainMenu as Intro's previous; FoldPlayground and SceneStack
    /// stand apart from that chain.
    /// </summary>
    public static void Register()
    {
        Engine.AddLevel("MainMenu", MainMenu);
        Engine.AddLevel("Intro", Intro);
        Engine.AddLevel("Scene2", Scene2);
        Engine.AddLevel("Scene3", Scene3);
        Engine.AddLevel("Scene6", Scene6);
        Engine.AddLevel("Scene14", Scene14);
        Engine.AddLevel("Scene19", Scene19);
        Engine.AddLevel("Outro", Outro);
        Engine.AddLevel("FoldPlayground", PlaygroundLevel);
        Engine.AddLevel("SceneStack", SceneStack);
    }

    static void MainMenu()
    {
        // The number given to Fading is 0 for the menu and SceneStack, 1 for Intro, the page
        // number on each page and 20 for Outro.
        MainCamera(0);
        // Only the menu starts loopMenu; the book's levels start loopInBook through CarriedMusic,
        // and FoldPlayground and SceneStack have no music at all.
        GameMusic("loopMenu");
        // The RectTransform shares its object with SetBackgroundSize, and show prints its
        // sizeDelta as the size.
        NewObject("Background").AddComponent<RectTransform>().gameObject.AddComponent<SetBackgroundSize>();
        MainMenuController menu = NewObject("Menu").AddComponent<MainMenuController>();
        // Each button is a blank texture with only a name and a size: the paired choices are 300
        // by 200 and the two language buttons 140 by 100. Show lists a field by its name once the
        // engine has drawn its texture with alpha above 0.
        menu.read = Blank("read", 300, 200);
        menu.les = Blank("les", 300, 200);
        menu.music = Blank("music", 300, 200);
        menu.musicOff = Blank("musicOff", 300, 200);
        menu.musikk = Blank("musikk", 300, 200);
        menu.musikkAv = Blank("musikkAv", 300, 200);
        menu.voice = Blank("voice", 300, 200);
        menu.voiceOff = Blank("voiceOff", 300, 200);
        menu.forteller = Blank("forteller", 300, 200);
        menu.fortellerAv = Blank("fortellerAv", 300, 200);
        menu.english = Blank("english", 140, 100);
        menu.norsk = Blank("norsk", 140, 100);
    }

    static void Intro()
    {
        MainCamera(1);
        CarriedMusic();
        IntroController intro = NewObject("Intro").AddComponent<IntroController>();
        // The three pictures all stand at x 0 and y 0, with z 4, 6 and 8.
        intro.sprites = new GameObject[] { Picture("Intro1", 0, 0, 4), Picture("Intro2", 0, 0, 6), Picture("Intro3", 0, 0, 8) };
        intro.nextSceneName = "Scene2";
        intro.previousSceneName = "MainMenu";
    }

    static void Scene2()
    {
        // One narration clip of 3 seconds. Scene2 has no fold, so the camera that Page returns
        // goes unused.
        Page(2, "Intro", "Scene3", 3f);
        // This fill starts at alpha 0.8, where the other pages' fills start at 1.
        Fill("Fill", 0.8f);
        GameObject butterfly = NewObject("Butterfly");
        butterfly.AddComponent<Animator>();
        ButterflyController flight = butterfly.AddComponent<ButterflyController>();
        flight.speed = 1f;
        flight.startPos = new Vector3(-3f, 0f, -5f);
        flight.tempDest = new Vector3(0f, 0f, -5f);
        flight.endPos = new Vector3(2f, 1f, -8f);
    }

    static void Scene3()
    {
        // Page returns the camera, which Fold needs for its FoldController; the three clips last
        // 2, 1.5 and 1 seconds.
        Fold(Page(3, "Scene2", "Scene6", 2f, 1.5f, 1f));
        Fill("Fill", 1f);
        // hasFill is set only here; Scene19 leaves it as it is, although it has fills too.
        FollowPathButterfly().hasFill = true;
    }

    static void Scene6()
    {
        Fold(Page(6, "Scene3", "Scene14", 3f, 2f));
        foreach (string name in new[] { "Bil-inni", "Bil-utenfor", "Dame", "Skilt-inni", "Skilt-utenfor", "Kasse-inni", "Kasse-utenfor", "Katt-inni" })
            Fill(name, 1f);
        ButterflyFollow6 butterfly = PathButterfly("Butterfly", 0f).AddComponent<ButterflyFollow6>();
        // Six flight times, one for each of the six stops that Stops makes from four shared stops
        // and two given ones. Scene14 passes one stop and so gets five times. The field is an int
        // array here and a float array in Scene14.
        butterfly.flytime = new int[] { 1, 1, 1, 1, 1, 1 };
        butterfly.characterScale = 0.2f;
        butterfly.colorButterfly = true;
        butterfly.myTexture = Blank("butterfly-coloured", 64, 64);
        // Stops also places the paths firstPath to sixthPath in the level, one node each, and
        // returns their nodes in order.
        butterfly.sameAsLastiTweenNodeInPath = Stops(new Vector3(2f, 2f, -5f), new Vector3(1f, 2f, -6f));
    }

    static void Scene14()
    {
        Fold(Page(14, "Scene6", "Scene19", 4f));
        foreach (string name in new[] { "rainbow-purple", "rainbow-green", "rainbow-yellow", "rainbow-red" })
            Fill(name, 1f);
        // A second butterfly at (-2, -2, -5). Its children stand at the origin, because a position
        // here is always a world one and the parent only groups them.
        GameObject other = NewObject("butterfly_s2", -2f, -2f, -5f);
        // Show on butterfly_s2 finds this ParticleSystem through the children and reports the
        // trail as on or off.
        NewObject("Trail", 0f, 0f, 0f, other).AddComponent<ParticleSystem>();
        NewObject("s2-body", 0f, 0f, 0f, other).AddComponent<MeshRenderer>().gameObject.AddComponent<CrossFade>();
        NewObject("s2-wings", 0f, 0f, 0f, other).AddComponent<SkinnedMeshRenderer>().gameObject.AddComponent<CrossFade>();
        ButterflyTexture shimmer = NewObject("s2-shimmer", 0f, 0f, 0f, other).AddComponent<MeshRenderer>().gameObject.AddComponent<ButterflyTexture>();
        shimmer.textures = new Texture[] { Blank("shimmer-1", 64, 64), Blank("shimmer-2", 64, 64) };
        StartTrailTrigger start = other.AddComponent<StartTrailTrigger>();
        // Both trail triggers sit on the same object, timed at 2 and 6 seconds.
        start.startTrailIn = 2f;
        start.myTexture = Blank("s2-trail", 64, 64);
        other.AddComponent<EndTrailTrigger>().endTrailIn = 6f;
        ButterflyScene14 butterfly = PathButterfly("Butterfly", 0f).AddComponent<ButterflyScene14>();
        butterfly.flytime = new float[] { 1f, 1f, 1f, 1f, 1f };
        butterfly.characterScale = 0.2f;
        butterfly.myTexture = Blank("s2-coloured", 64, 64);
        // One given stop makes five paths, the last of them fifthPath at (2, 2, -6).
        butterfly.sameAsLastiTweenNodeInPath = Stops(new Vector3(2f, 2f, -6f));
    }

    static void Scene19()
    {
        // Two seconds of narration and no fold; the next scene is Outro.
        Page(19, "Scene14", "Outro", 2f);
        Fill("LightFromBox", 1f);
        Fill("LightAtCharacters", 1f);
        NewObject("Magic").AddComponent<MagicColor>();
        ButterflyFollowPath butterfly = FollowPathButterfly();
        butterfly.lastScene = true;
        // The value is lastPath's last node, (6, 5, -9); FollowPathButterfly has already made
        // firstPath and secondPath.
        butterfly.sameAsLastiTweenNodeLastPath = Path("lastPath", new Vector3(4f, 3f, -8f), new Vector3(6f, 5f, -9f));
    }

    static void Outro()
    {
        MainCamera(20);
        CarriedMusic();
        // This is Outro's own firstPath. Its last node, (4, 3, -6), goes to the butterfly below.
        Vector3 end = Path("firstPath", new Vector3(2f, 2f, -5f), new Vector3(4f, 3f, -6f));
        OutroController character = NewObject("Character", -3f, -2f, -5f).AddComponent<OutroController>();
        character.sprites = new GameObject[] { Picture("Outro1", 0f, 0f, 4f), Picture("Outro2", 0f, 0f, 4f) };
        // The position is read after NewObject has placed the character, so it is (-3, -2, -5).
        character.sameAsStartPosition = character.transform.position;
        character.flytime = 2;
        character.characterScale = 0.2f;
        GameObject credits = NewObject("Credits", 0f, 1f, 0f);
        Credits scroll = credits.AddComponent<Credits>();
        scroll.scrollTime = 6;
        // This lies at y 5.5, between the credits path's nodes at y 4 and y 7; the credits object
        // starts at y 1.
        scroll.fadeOutMusicAt = new Vector3(0f, 5.5f, 0f);
        scroll.sameAsLastNodeInPath = Path("creditsPath", new Vector3(0f, 4f, 0f), new Vector3(0f, 7f, 0f));
        // The text sprite sits in a child, while ChooseCredits on the parent gets two sprites that
        // carry names only.
        NewObject("CreditsText", 0f, 1f, 0f, credits).AddComponent<SpriteRenderer>();
        ChooseCredits language = credits.AddComponent<ChooseCredits>();
        language.englishCredits = new Sprite { name = "credits-en" };
        language.norskCredits = new Sprite { name = "credits-no" };
        ButterflyOutro butterfly = PathButterfly("OutroButterfly", -4f).AddComponent<ButterflyOutro>();
        butterfly.flytime = 3;
        butterfly.sameAsLastiTweenNodeFirstPath = end;
    }

    static void PlaygroundLevel()
    {
        // A bare camera, with no Fading, voice or music.
        NewObject("Main Camera").AddComponent<Camera>();
        FoldPlayground playground = NewObject("FoldPlayground").AddComponent<FoldPlayground>();
        // Eight fold objects are made. Each has a child mesh holding a MegaMorph and an Animation
        // whose clip runs from fold0 to fold7. Fold below puts these components on the fold object
        // itself instead, and FoldController's search through children finds either layout.
        playground.foldMeshes = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            playground.foldMeshes[i] = NewObject("Fold" + i);
            GameObject mesh = NewObject("Fold" + i + "-mesh", 0f, 0f, 0f, playground.foldMeshes[i]);
            mesh.AddComponent<MegaMorph>();
            mesh.AddComponent<Animation>().clip = "fold" + i;
        }
    }

    static void SceneStack()
    {
        MainCamera(0);
        SceneController stack = NewObject("Scenes").AddComponent<SceneController>();
        // Four pictures, all at the origin.
        stack.scenes = new GameObject[] { Picture("Stack0", 0f, 0f, 0f), Picture("Stack1", 0f, 0f, 0f), Picture("Stack2", 0f, 0f, 0f), Picture("Stack3", 0f, 0f, 0f) };
        // Fill returns the FillColor. Its object is moved under the second picture, so searches
        // through Stack1's children reach it.
        Fill("Stack1-fill", 1f).transform.parent = stack.scenes[1].transform;
    }

    /// <summary>
    /// What every page has: the camera with narration and zoom, GFX with the page text and the next
    /// page standing at (30, 0, 0), the HUD and GameMusic. Returns the camera.
    /// </summary>
    static GameObject Page(int sceneNumber, string previousSceneName, string nextSceneName, params float[] clipLengths)
    {
        GameObject camera = MainCamera(sceneNumber);
        camera.AddComponent<AudioSource>();
        VoiceController voice = camera.AddComponent<VoiceController>();
        // Both languages get one clip per length, numbered from 1. For example, Page(3, ..., 2f,
        // 1.5f, 1f) makes page3-english-1 of 2 seconds up to page3-english-3 of 1 second, and
        // page3-norsk-1 to -3 alike.
        voice.englishClips = new AudioClip[clipLengths.Length];
        voice.norskeKlipp = new AudioClip[clipLengths.Length];
        for (int i = 0; i < clipLengths.Length; i++)
        {
            voice.englishClips[i] = new AudioClip("page" + sceneNumber + "-english-" + (i + 1), clipLengths[i]);
            voice.norskeKlipp[i] = new AudioClip("page" + sceneNumber + "-norsk-" + (i + 1), clipLengths[i]);
        }
        camera.AddComponent<PinchZoom>();
        GameObject gfx = NewObject("GFX");
        SceneTransition transition = gfx.AddComponent<SceneTransition>();
        // The next page waits 30 units to the right, and the slide speed is also 30.
        transition.nextScene = Picture("NextPage", 30f, 0f, 0f);
        transition.speed = 30f;
        transition.nextSceneName = nextSceneName;
        transition.previousSceneName = previousSceneName;
        GameObject text = NewObject("Text", 0f, 0f, 0f, gfx);
        text.AddComponent<SpriteRenderer>();
        TextController words = text.AddComponent<TextController>();
        // TextInChild is the Text object itself, which holds the SpriteRenderer.
        words.TextInChild = text;
        words.englishText = new Sprite { name = "page" + sceneNumber + "-text-en" };
        words.norskText = new Sprite { name = "page" + sceneNumber + "-text-no" };
        // The page's picture is made first and then moved under GFX, which has the same effect as
        // passing GFX as the parent.
        Picture("Page" + sceneNumber, 0f, 0f, 0f).transform.parent = gfx.transform;
        inGameHUD hud = NewObject("HUD").AddComponent<inGameHUD>();
        hud.prev = Blank("prev", 150, 150);
        hud.home = Blank("home", 150, 150);
        CarriedMusic();
        return camera;
    }

    /// <summary>The page's fold mesh, which FoldController on the camera folds.</summary>
    static void Fold(GameObject camera)
    {
        GameObject fold = NewObject("Fold");
        fold.AddComponent<MeshRenderer>();
        FoldImageController image = fold.AddComponent<FoldImageController>();
        image.english = Blank("fold-en", 1024, 768);
        image.norsk = Blank("fold-no", 1024, 768);
        fold.AddComponent<MegaMorph>();
        // StartFolding plays this clip and sets the morph animating, then turns the page after
        // foldTime, here 1.5 seconds.
        fold.AddComponent<Animation>().clip = "fold";
        FoldController folding = camera.AddComponent<FoldController>();
        folding.foldMesh = fold;
        folding.foldTime = 1.5f;
    }

    static GameObject MainCamera(int sceneNumber)
    {
        // The camera of every level but FoldPlayground comes from here. Its 2 by 2 cover texture
        // is what show reports as the cover alpha.
        GameObject camera = NewObject("Main Camera");
        camera.AddComponent<Camera>();
        Fading fading = camera.AddComponent<Fading>();
        fading.sceneNumber = sceneNumber;
        fading.fadingTexture = Blank("cover", 2, 2);
        return camera;
    }

    static AudioSource GameMusic(string clipName)
    {
        GameObject music = NewObject("GameMusic");
        AudioSource source = music.AddComponent<AudioSource>();
        // A 60-second clip. Since a component takes its object's name, Play prints "[audio]
        // GameMusic plays" and then the clip name.
        source.clip = new AudioClip(clipName, 60f);
        source.Play();
        music.AddComponent<FadeMusic>();
        return source;
    }

    /// <summary>In Unity the menu's GameMusic goes on into the book, muted or not as it was left.</summary>
    static void CarriedMusic()
    {
        // Mute is set after Play, so the play line is printed even when music is off; a true from
        // GetMusic leaves the music unmuted.
        GameMusic("loopInBook").mute = !SharedConstants.GetMusic();
    }

    /// <summary>A butterfly with the animation and the meshes that the path scripts hide and recolour.</summary>
    static GameObject PathButterfly(string name, float x)
    {
        // The children stand at the same point, (x, 0, -5), because positions are world ones.
        GameObject butterfly = NewObject(name, x, 0f, -5f);
        butterfly.AddComponent<Animation>();
        NewObject(name + "-body", x, 0f, -5f, butterfly).AddComponent<MeshRenderer>().gameObject.AddComponent<CrossFade>();
        NewObject(name + "-wings", x, 0f, -5f, butterfly).AddComponent<SkinnedMeshRenderer>().gameObject.AddComponent<CrossFade>();
        return butterfly;
    }

    /// <summary>The path butterfly of Scene3 and Scene19: it flies firstPath and secondPath and recolours itself.</summary>
    static ButterflyFollowPath FollowPathButterfly()
    {
        ButterflyFollowPath butterfly = PathButterfly("Butterfly", -4f).AddComponent<ButterflyFollowPath>();
        butterfly.flytime = 2;
        butterfly.colorButterfly = true;
        butterfly.myTexture = Blank("butterfly-coloured", 64, 64);
        butterfly.characterScale = 0.2f;
        // The last nodes kept are (0, 2, -6) and (2, 0.5, -7).
        butterfly.sameAsLastiTweenNodeFirstPath = Path("firstPath", new Vector3(-2f, 1f, -5f), new Vector3(0f, 2f, -6f));
        butterfly.sameAsLastiTweenNodeSecondPath = Path("secondPath", new Vector3(1f, 1f, -6f), new Vector3(2f, 0.5f, -7f));
        return butterfly;
    }

    /// <summary>
    /// The stops of Scene6's and Scene14's butterflies: four shared ones, then the given ones, each
    /// the one node of its path (firstPath onwards).
    /// </summary>
    static Vector3[] Stops(params Vector3[] last)
    {
        // There are six names, so at most two stops may be given on top of the four shared ones.
        string[] names = { "firstPath", "secondPath", "thirdPath", "fourthPath", "fifthPath", "sixthPath" };
        Vector3[] stops = new Vector3[4 + last.Length];
        // The four shared stops fill indices 0 to 3, and the given ones follow from index 4.
        new[] { new Vector3(1f, 1f, -5f), new Vector3(2f, 1f, -5f), new Vector3(3f, 1f, -5f), new Vector3(3f, 2f, -5f) }.CopyTo(stops, 0);
        last.CopyTo(stops, 4);
        // Each stop becomes a path of one node, named in order. With Scene6's two stops, sixthPath
        // holds (1, 2, -6).
        for (int i = 0; i < stops.Length; i++)
            Path(names[i], stops[i]);
        return stops;
    }

    /// <summary>An iTweenPath; returns its last node, which the butterfly scripts compare with.</summary>
    static Vector3 Path(string name, params Vector3[] nodes)
    {
        iTweenPath path = NewObject(name).AddComponent<iTweenPath>();
        path.pathName = name;
        path.nodes = nodes;
        // With a single node, that node itself comes back; nodes must hold at least one.
        return nodes[nodes.Length - 1];
    }

    static FillColor Fill(string name, float alpha)
    {
        GameObject fill = NewObject(name);
        // Only the alpha differs between fills; red, green and blue stay at 1.
        fill.AddComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, alpha);
        fill.AddComponent<Animator>();
        return fill.AddComponent<FillColor>();
    }

    static GameObject Picture(string name, float x, float y, float z)
    {
        GameObject picture = NewObject(name, x, y, z);
        // The sprite takes the object's name, which show prints as the sprite.
        picture.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return picture;
    }

    static Texture2D Blank(string name, int width, int height)
    {
        // The texture holds only a name and a size, no pixels.
        return new Texture2D(width, height) { name = name };
    }

    static GameObject NewObject(string name, float x = 0f, float y = 0f, float z = 0f, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        // The position is always a world one; a parent only adds the object to that parent's
        // children.
        go.transform.position = new Vector3(x, y, z);
        if (parent != null)
            go.transform.parent = parent.transform;
        return go;
    }
}
