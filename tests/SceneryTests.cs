/*
 * Checks scenery, camera, colour and text scripts by building objects or loading a level, then
 * stepping frames with Host.Frame or Host.Run. It then compares positions, animator flags, terrain
 * splat weights, colours and text. Timed expectations assume 60 frames a second, the same rate
 * Play.Until counts with.
 */
using System;
using TriviaQuizGame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests : Play
{
    [Fact]
    public void BordStandsInTheCornerOfItsType()
    {
        // bord places itself from the main camera. Type 1 goes to the lower-left corner and type 2
        // to the lower-right, both at depth 8, and any other type stays where it was put.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        var left = new GameObject("left").AddComponent<bord>();
        left.type = 1;
        var right = new GameObject("right").AddComponent<bord>();
        right.type = 2;
        var other = new GameObject("other").AddComponent<bord>();
        other.transform.position = new Vector3(1, 2, 3);
        Host.Frame();
        // Half-height at depth 8 with a 60° vertical field of view is 8·tan 30° ≈ 4.62. Scaling by
        // the 1280×720 aspect gives a half-width of ≈ 8.21.
        float h = 8 * MathF.Tan(MathF.PI / 6), w = h * 1280 / 720;
        Near(new Vector3(-w, -h, 8), left.transform.position);
        Near(new Vector3(w, -h, 8), right.transform.position);
        Near(new Vector3(1, 2, 3), other.transform.position);
    }

    [Fact]
    public void DoorOpensWhileThePlayerStaysAndClosesForASecond()
    {
        Level(5);
        Animator door = GameObject.FindGameObjectWithTag("Door").GetComponent<Animator>();
        // Staying in the trigger sets openDoor. Leaving clears it and sets closeDoor, which clears
        // again after one second.
        Meet("Door", "OnTriggerStay");
        Assert.True(door.GetBool("openDoor"));
        Meet("Door", "OnTriggerExit");
        Assert.True(!door.GetBool("openDoor") && door.GetBool("closeDoor"));
        Host.Run(1f);
        Assert.False(door.GetBool("closeDoor"));
    }

    [Fact]
    public void CamerasFollowMoveTurnAndOrbit()
    {
        // Level 3's cut scene shows the cameras it carries, the player their target.
        GameManager gm = Level(3);
        // Both cameras start at z = -10 so that their movement is measured from a known point.
        var backUp = Host.Find<BackUpMove>();
        backUp.transform.position = new Vector3(0, 0, -10);
        var camBack = Host.Find<CamBack>();
        camBack.transform.position = new Vector3(0, 0, -10);
        Transform spin = Host.Find<TCam1>().transform, forward = Host.Find<TCam2Forward>().transform, backward = Host.Find<TCam2Backward>().transform;
        spin.rotation = Quaternion.Euler(0, 0, 0);
        Vector3 forwardStart = forward.position, backwardStart = backward.position;
        // After two seconds BackUpMove has not moved. One more second moves it back about 0.5, and
        // the forward and backward cameras have gone 3 units along z in opposite directions.
        Host.Run(2f);
        Assert.Equal(-10f, backUp.transform.position.z, 0.01f);
        Host.Run(1f);
        Assert.True(backUp.transform.position.z < -10.4f && backUp.transform.position.z > -10.6f);
        Assert.True(camBack.transform.position.x > 2.5f);
        Vector3 toPlayer = Player.transform.position - camBack.transform.position;
        // CamBack faces the player, so its forward vector scaled by the distance equals the vector
        // to the player.
        Near(toPlayer, camBack.transform.forward * toPlayer.magnitude);
        Assert.Equal(300f, spin.eulerAngles.y, 0.5f);
        Near(new Vector3(0, 0, 3), forward.position - forwardStart);
        Near(new Vector3(0, 0, -3), backward.position - backwardStart);

        Until(() => gm.MainCamera.activeSelf);
        Transform main = gm.MainCamera.transform;
        Player.transform.position = new Vector3(5, 0, 0);
        Host.Frame();
        // The vehicle camera sits at offset (0, 3, -6) from its target and looks at it. 6.7082 is
        // √45, the length of (0, -3, 6).
        Near(new Vector3(5, 3, -6), main.position);
        Near(new Vector3(0, -3, 6), main.forward * 6.7082f);
        // With no target the camera stays where it was.
        main.GetComponent<VehicleCamera>().target = null;
        Player.transform.position = new Vector3(9, 0, 0);
        Host.Frame();
        Near(new Vector3(5, 3, -6), main.position);

        var orbit = new GameObject("orbit").AddComponent<SuccessCamera>();
        orbit.GM = gm;
        orbit.transform.position = new Vector3(9, 0, -4);
        Host.Run(3f);
        // SuccessCamera orbits the player at (9, 0, 0) with radius 4. After three seconds it has
        // turned 120°, reaching about (5.54, 0, 2).
        Near(new Vector3(9 - 4 * MathF.Sin(MathF.PI * 2 / 3), 0, -4 * MathF.Cos(MathF.PI * 2 / 3)), orbit.transform.position);
    }

    /// <summary>
    /// Reads the 4×4 alphamap block at the origin, indexed [y, x, layer].
    /// </summary>
    static float[,,] Splat(Terrain terrain) => terrain.terrainData.GetAlphamaps(0, 0, 4, 4);

    [Fact]
    public void TerrainKeysMoveSplatWeightBetweenLayers()
    {
        Level(5);
        Terrain terrain = Host.Find<Terrain>();
        // Each key is held for one frame and then released. P leaves cell [1, 2] entirely in layer
        // 3, and J, N and O make cell [0, 0] full in layers 2, 1 and 0.
        Host.Key(KeyCode.P, true);
        Host.Frame();
        Host.Key(KeyCode.P, false);
        Assert.Equal(new[] { 0f, 0f, 0f, 1f }, new[] { Splat(terrain)[1, 2, 0], Splat(terrain)[1, 2, 1], Splat(terrain)[1, 2, 2], Splat(terrain)[1, 2, 3] });
        Host.Key(KeyCode.C, false);
        Host.Frame();
        Assert.Equal(1f, Splat(terrain)[3, 3, 0]);
        Host.Key(KeyCode.J, true);
        Host.Frame();
        Host.Key(KeyCode.J, false);
        Assert.Equal(1f, Splat(terrain)[0, 0, 2]);
        Host.Key(KeyCode.N, true);
        Host.Frame();
        Host.Key(KeyCode.N, false);
        Assert.Equal(1f, Splat(terrain)[0, 0, 1]);
        Host.Key(KeyCode.O, true);
        Host.Frame();
        Host.Key(KeyCode.O, false);
        Assert.Equal(1f, Splat(terrain)[0, 0, 0]);

        // A mixed cell is written so Space's effect is visible. After one frame layer 0's 0.6
        // reads in layer 3, layer 0 reads 0, and layer 1 keeps 0.1. A second frame with Space
        // still held leaves layer 3 at 0.6.
        float[,,] map = Splat(terrain);
        map[2, 1, 0] = 0.6f;
        map[2, 1, 1] = 0.1f;
        map[2, 1, 3] = 0.3f;
        terrain.terrainData.SetAlphamaps(0, 0, map);
        Host.Key(KeyCode.Space, true);
        Host.Frame();
        Assert.Equal(new[] { 0f, 0.1f, 0.6f }, new[] { Splat(terrain)[2, 1, 0], Splat(terrain)[2, 1, 1], Splat(terrain)[2, 1, 3] });
        Host.Frame();
        Assert.Equal(0.6f, Splat(terrain)[2, 1, 3]);
    }

    [Fact]
    public void ColoursMoveTowardTheListColourLoopOrHold()
    {
        var banner = new GameObject("banner");
        Image image = banner.AddComponent<Image>();
        TextMesh mesh = banner.AddComponent<TextMesh>();
        SpriteRenderer sprite = banner.AddComponent<SpriteRenderer>();
        var colors = banner.AddComponent<TQGAnimateColors>();
        // The list runs from red to blue. After one frame the target index is blue and the blue
        // channel has risen by 1/60, so a full change takes about a second. Image, text mesh and
        // sprite all share the colour.
        colors.colorList = new[] { new Color(1, 0, 0, 1), new Color(0, 0, 1, 1) };
        Host.Frame();
        Assert.Equal(1, colors.colorIndex);
        Assert.Equal(1f / 60, image.color.b, 0.001f);
        Assert.Equal(image.color, mesh.color);
        Assert.Equal(image.color, sprite.color);
        // While looping, the index wraps back to 0. With looping off it reaches 1 and stays there.
        Host.Run(1.05f);
        Assert.Equal(0, colors.colorIndex);
        colors.isLooping = false;
        Host.Run(1.05f);
        Assert.Equal(1, colors.colorIndex);
        Host.Run(1.05f);
        Assert.Equal(1, colors.colorIndex);
        colors.isPaused = true;
        Host.Frame();
        Assert.Equal(new Color(1, 0, 0, 1), image.color);
    }

    [Fact]
    public void TextIsTypedOneCharacterEveryThreeHundredthsOfASecond()
    {
        // showText retypes the existing text, showing one character on the first frame and then
        // roughly one more every 0.03 s.
        var title = new GameObject("title");
        Text text = title.AddComponent<Text>();
        text.text = "Recruit";
        title.AddComponent<showText>();
        Host.Frame();
        Assert.Equal("R", text.text);
        Host.Run(0.07f);
        Assert.Equal("Rec", text.text);
        Host.Run(0.15f);
        Assert.Equal("Recruit", text.text);
    }
}
