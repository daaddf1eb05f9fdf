/*
 * Checks the short-lived effects, the audio manager, the HUD counters, the text-spacing mesh
 * effect, the shake detector and the swimming fish. Each test runs frames and reads scales, alpha,
 * positions and AudioSource state. Pooled effects are created through their pool singletons and
 * found again as "(Clone)" children of the Pool_Comp named for them. This lets a test watch the
 * same object leave and re-enter its pool.
 */
using System.Collections.Generic;
using System.Linq;
using JalveTia.Comp;
using JalveTia.Pool;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests
{
    [Fact]
    public void EffectsGrowFadeAndGoBackToTheirPools()
    {
        Game.Load();
        GameObject cage = Game.Road.itemList[0].GetComponent<Item>().diamonds;
        LongZiPool._instance.Create(cage);
        LongZiPoolItem burst = Singletons.Get<Pool_Comp>("LongZi").transform.Find("LongZiBurst(Clone)").GetComponent<LongZiPoolItem>();
        // After 9 frames the burst is still out, grown to 1.45 with alpha already below zero, and
        // the next frame sends it back.
        Engine.Frames(9);
        Assert.True(burst.gameObject.activeSelf);
        Assert.Equal(1.45f, burst.transform.localScale.x, 3);
        Assert.True(burst.obj[0].GetComponent<Renderer>().material.color.a < 0);
        Engine.Frame();
        Assert.False(burst.gameObject.activeSelf);

        ShootingPool._instance.Create();
        ShootingItem shot = Singletons.Get<Pool_Comp>("Pool_Shooting").transform.Find("Shot(Clone)").GetComponent<ShootingItem>();
        Assert.Equal(1, shot.audioSource.pitch);
        // The shot object is still active after 59 frames and gone after 60.
        Engine.Frames(59);
        Assert.True(shot.gameObject.activeSelf);
        Engine.Frame();
        Assert.False(shot.gameObject.activeSelf);

        BigTeXiaoPool._instance.Create(cage);
        Pagoda flash = Singletons.Get<Pool_Comp>("Pool_BigTeXiao").transform.Find("BigTeXiao(Clone)").GetComponent<Pagoda>();
        Assert.Equal(cage.transform.position, flash.transform.position);
        Engine.Frames(10);
        // Alpha falls from 1 by 0.05 a frame, reaching 0.5 after 10 frames. Because a reused
        // effect restarts at full alpha, one frame later it reads 0.95.
        Assert.Equal(0.5f, flash.GetComponent<MeshRenderer>().material.color.a, 3);
        Assert.Equal(2.6f, flash.transform.localScale.x, 3);
        Game.RunUntil(() => !flash.gameObject.activeSelf, 12);
        // The faded effect goes back to its pool, and the next hit shows it again from full alpha.
        BigTeXiaoPool._instance.Create(cage);
        Engine.Frame();
        Assert.True(flash.gameObject.activeSelf);
        Assert.Equal(0.95f, flash.GetComponent<MeshRenderer>().material.color.a, 3);

        test hit = Object.FindObjectOfType<test>();
        hit.Change();
        // The hit effect grows in x from 2.5, the scale Change sets, to 3.5 in five frames while
        // alpha falls to 0.75. Calling Change again once it has hidden reactivates it at that
        // start scale.
        Engine.Frames(5);
        Assert.Equal(0.75f, hit.GetComponent<MeshRenderer>().material.color.a, 3);
        Assert.Equal(3.5f, hit.transform.localScale.x, 3);
        Game.RunUntil(() => !hit.gameObject.activeSelf, 20);
        hit.Change();
        Assert.True(hit.gameObject.activeSelf);
        Assert.Equal(new Vector3(2.5f, 0.5f, 1.5f), hit.transform.localScale);
    }

    [Fact]
    public void SoundsPlayOnTheirSourcesUnlessSoundIsOff()
    {
        Game.Load();
        AudioManager audio = AudioManager.Instance;
        AudioSource[] sources = audio.gameObject.GetComponents<AudioSource>();
        audio.PlayAudioEffect("Obstacle");
        audio.PlayAudioSourceBox3("Box3");
        audio.PlayAudioSourceSui("Sui");
        // Sources by index: 0 plays the BG track, 1 effects and MaxScore, 2 Box3 and 3 Sui.
        Assert.Equal(new[] { "Obstacle", "Box3", "Sui" }, new[] { sources[1].clip.name, sources[2].clip.name, sources[3].clip.name });
        Assert.True(sources[2].isPlaying);
        audio.PlayAudioMaxScore("MaxScore");
        Assert.Equal("MaxScore", sources[1].clip.name);

        // With soundBool true no effect source starts. The sources are stopped first so earlier
        // plays don't count.
        UserData._instance.soundBool = true;
        foreach (AudioSource source in sources)
        {
            source.Stop();
        }
        audio.PlayAudioEffect("Obstacle");
        audio.PlayAudioSourceBox3("Box3");
        audio.PlayAudioSourceSui("Sui");
        Assert.All(sources, source => Assert.False(source.isPlaying));

        audio.PlayBGAudio("BG");
        Assert.True(sources[0].isPlaying);
        audio.BGAudioPause();
        Assert.False(sources[0].isPlaying);
        audio.BGAudioUnPause();
        Assert.True(sources[0].isPlaying);
        // After SoptBGAudio, unpausing does not restart the music, unlike after BGAudioPause.
        audio.SoptBGAudio();
        audio.BGAudioUnPause();
        Assert.False(sources[0].isPlaying);

        // reduce lowers the music volume over frames, to 0.83 after 10. Setting Music and Sound to
        // 1 disables the sources only on the next frame, and music then does not start.
        audio.reduce = true;
        Engine.Frames(10);
        Assert.Equal(0.83f, sources[0].volume, 3);
        audio.Voluation("Music", 1);
        audio.Voluation("Sound", 1);
        Assert.True(sources[0].enabled);
        Engine.Frame();
        Assert.False(sources[0].enabled);
        Assert.False(sources[1].enabled);
        audio.PlayBGAudio("BG");
        Assert.False(sources[0].isPlaying);
    }

    [Fact]
    public void TheHudShowsGemsAndFramesPerSecond()
    {
        Game.Load();
        Assert.Equal("90", Object.FindObjectOfType<Diamonds>().DiamondsNum.text);
        UI._instance.FPS.SetActive(true);
        Text fps = UI._instance.FPS.GetComponent<ShowFPS>().FPS;
        Engine.Frames(30);
        // The FPS text reads 0.00 for the first 30 frames and is refreshed within 3 more to a
        // value in 59..63.
        Assert.Equal("0.00", fps.text);
        Game.RunUntil(() => fps.text != "0.00", 3);
        Assert.InRange(float.Parse(fps.text), 59, 63);
    }

    [Fact]
    public void TextSpacingSpreadsEachLineOnItsOwn()
    {
        Game.Load();
        TextSpacing spacing = Object.FindObjectOfType<TextSpacing>();
        spacing.GetComponent<Text>().text = "ab\ncd";
        spacing._textSpacing = 2;
        VertexHelper vh = new VertexHelper();
        for (int i = 0; i < 5; i++)
        {
            UIVertex v = new UIVertex { position = new Vector3(i * 10, 0, 0) };
            vh.AddUIVertexQuad(new[] { v, v, v, v });
        }
        spacing.ModifyMesh(vh);
        List<UIVertex> stream = new List<UIVertex>();
        vh.GetUIVertexStream(stream);
        // Five quads a, b, newline, c, d start at x 0, 10, 20, 30, 40, and index 6k is quad k's
        // first vertex in the stream. With spacing 2, each quad moves by 2 times its place in its
        // line. That gives 0, 12, 24 on the first line (the newline quad included) and 30, 42 on
        // the second.
        Assert.Equal(new float[] { 0, 12, 24, 30, 42 }, new[] { 0, 6, 12, 18, 24 }.Select(i => stream[i].position.x));
        // All six stream vertices of quad 1 move together.
        Assert.All(stream.GetRange(6, 6), v => Assert.Equal(12, v.position.x));
    }

    [Fact]
    public void AJumpInAccelerationCountsAShakeAtMostOnceASecond()
    {
        Game.Load();
        mobileShake shake = Object.FindObjectOfType<mobileShake>();
        // After 60 frames, a jump to 0.5 in y counts one shake and one vibration. A second jump
        // two frames later is not counted.
        Engine.Frames(60);
        Input.acceleration = new Vector3(0, 0.5f, 0);
        Engine.Frame();
        Assert.Equal(1, shake.shakeTime);
        Assert.Equal(1, Handheld.vibrations);
        Input.acceleration = Vector3.zero;
        Engine.Frame();
        Input.acceleration = new Vector3(0, 0.5f, 0);
        Engine.Frame();
        Assert.Equal(1, shake.shakeTime);
    }

    [Fact]
    public void TheFishSwimsToEachEndAndTurns()
    {
        // Loading with start false skips the first frame, so distance is set before the fish's
        // first update.
        Game.Load(start: false);
        Yu fish = Object.FindObjectOfType<Yu>();
        fish.distance = 1;
        Engine.Frames(55);
        Assert.InRange(fish.transform.localPosition.x, -1, -0.9f);
        // With distance 1 the fish swims between x -1 and 1. It turns 180 degrees one frame after
        // reaching -1 and back to identity one frame after reaching 1.
        Game.RunUntil(() => fish.transform.localPosition.x == -1, 10);
        Engine.Frame();
        Assert.Equal(Quaternion.Euler(0, 180, 0), fish.transform.localRotation);
        Game.RunUntil(() => fish.transform.localPosition.x == 1, 130);
        Engine.Frame();
        Assert.Equal(Quaternion.identity, fish.transform.localRotation);
    }
}
