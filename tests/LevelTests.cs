/*
 * Checks GameManager's rules that all levels share: which level and panels start, the opening cut
 * scenes, the countdown and its pause, the win and fail panels, the saved LevelKey, hazards,
 * pickups, seats, checkpoints and the finish line. Between parts, Host.Launch gives an empty scene
 * and has the saved preferences read again from file.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void SavedLevelStartsWithInstructionsOrItsCutScene()
    {
        GameManager gm = Level(5);
        Assert.Equal(5, gm.Level);
        // Levels are held zero-based, so level 5 is levels[4].
        Assert.True(gm.levels[4].activeSelf && !gm.levels[3].activeSelf);
        Assert.True(gm.instructions.activeSelf && gm.JoyStick.activeSelf && gm.RunFast.activeSelf);

        Host.Launch();
        gm = Level(3);
        // Level 3 opens on a cut scene, its first child, with the main camera off; the fade shows
        // by 6.1 seconds, and by 7.1 the cut scene object is destroyed.
        GameObject cut = gm.levels[2].transform.GetChild(0).gameObject;
        Assert.True(cut.activeSelf && !gm.MainCamera.activeSelf && !gm.instructions.activeSelf);
        Host.Run(6.1f);
        Assert.True(gm.fadeImage.gameObject.activeSelf);
        Host.Run(1f);
        Assert.False(cut);
        Assert.True(gm.MainCamera.activeSelf && gm.instructions.activeSelf);

        Host.Launch();
        gm = Level(7);
        // Level 7 gives the main camera back between 8.9 and 9.1 seconds.
        Host.Run(8.9f);
        Assert.False(gm.MainCamera.activeSelf);
        Host.Run(0.2f);
        Assert.True(gm.MainCamera.activeSelf && gm.JoyStick.activeSelf);
    }

    [Fact]
    public void TimerCountsDownStopsAndFailsAtZero()
    {
        GameManager gm = Level(5);
        gm.timer = 2;
        Host.Run(0.5f);
        Assert.Equal(1.5f, gm.timer, 0.02f);
        // The display shows 2 while 1.5 seconds remain.
        Assert.Equal("2", gm.timerText.text);
        gm.stopTime = true;
        Host.Run(1f);
        Assert.Equal(1.5f, gm.timer, 0.02f);
        gm.stopTime = false;
        // 1.6 more seconds run the clock past zero: the level fails, and failing level 5 leaves
        // the key at 4.
        Host.Run(1.6f);
        Assert.True(gm.damage && gm.levelFailed.activeSelf);
        Assert.False(gm.JoyStick.activeSelf || gm.levelComplete.activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("LevelKey"));
    }

    [Fact]
    public void WinShowsTheCompletePanelOnceAndSavesTheNextLevel()
    {
        GameManager gm = Level(10);
        gm.win = true;
        Host.Frame();
        gm.damage = true;
        // Damage set after the win changes nothing: the complete panel stays and the key stays at
        // 9.
        Host.Frame();
        Assert.True(gm.levelComplete.activeSelf && !gm.levelFailed.activeSelf && !gm.instructions.activeSelf);
        Assert.Equal(9, PlayerPrefs.GetInt("LevelKey"));
    }

    [Fact]
    public void HazardsFailThePlayer()
    {
        GameManager gm = Level(5);
        Animator model = gm.Character.transform.GetChild(0).GetComponent<Animator>();
        Meet("Water");
        // Water hangs the model, fails the player and clears the camera's target.
        Assert.True(model.GetBool("hang") && gm.damage);
        Assert.Null(gm.MainCamera.GetComponent<VehicleCamera>().target);

        Meet("fall");
        Assert.True(gm.Character.GetComponent<MyCharacter>().failCam.activeSelf && !gm.MainCamera.activeSelf);
        Assert.Equal("RM_falling_down", model.state);
        // A fall switches to the fail camera and slows time to 0.2.
        Assert.Equal(0.2f, Time.timeScale);

        Meet("fail");
        Host.Frame();
        Assert.True(gm.Character.GetComponent<MyCharacter>().failParticle.activeSelf);
        // After a fail, the particle shows and the model's body is frozen in Y and Z.
        Assert.Equal(RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ, model.GetComponent<Rigidbody>().constraints);
    }

    [Fact]
    public void PickupsAndSeatsAreTakenOnce()
    {
        GameManager gm = Level(5);
        gm.timer = 5;
        GameObject pickup = Tagged("MoreTime");
        Meet("MoreTime");
        // MoreTime adds ten seconds, 5 to 15, and the pickup is destroyed.
        Assert.Equal(15f, gm.timer, 0.1f);
        Assert.False(pickup);
        Assert.True(gm.levels[4].transform.GetChild(0).GetChild(1).gameObject.activeSelf);

        GameObject bike = Tagged("SitOnBike");
        Meet("SitOnBike", "OnTriggerStay");
        // Staying in a bike or seat trigger stores that object in gm.temp.
        Assert.Same(bike, gm.temp);
        GameObject seat = Tagged("sit");
        Meet("sit", "OnTriggerStay");
        Assert.Same(seat, gm.temp);
    }

    [Fact]
    public void CheckPointsCountPerLevel()
    {
        GameManager gm = Level(4);
        Host.Run(8f);
        gm.timer = 30;
        for (int n = 0; n < 4; n++) Meet("CheckPoint");
        // Four checkpoints in level 4 bring step 3 and add ten seconds, 30 to 40.
        Assert.Equal(3, gm.interview.GetInteger("step"));
        Assert.Equal(40f, gm.timer, 0.2f);

        Host.Launch();
        gm = Level(6);
        for (int n = 0; n < 2; n++) Meet("CheckPoint");
        // In level 6 nothing starts at two checkpoints; the third starts the interview at step 2
        // and turns the player to a yaw of 270.
        Assert.False(gm.interview.gameObject.activeSelf);
        Meet("CheckPoint");
        Assert.Equal(2, gm.interview.GetInteger("step"));
        Assert.Equal(270f, Player.transform.eulerAngles.y, 0.1f);
    }

    [Fact]
    public void FinishLineStopsTheTimerAndWinsTwoSecondsLater()
    {
        GameManager gm = Level(4);
        gm.timer = 30;
        Meet("finishLine");
        Assert.True(gm.stopTime && gm.st && !gm.JoyStick.activeSelf);
        // The win comes two seconds after the finish line: none at 1.9 seconds, won at 2.1, with
        // the stopped timer still at 30.
        Host.Run(1.9f);
        Assert.False(gm.win);
        Host.Run(0.2f);
        Assert.True(gm.win && gm.levelComplete.activeSelf);
        Assert.Equal(30f, gm.timer, 0.1f);
    }
}
