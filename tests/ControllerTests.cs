/*
 * Checks each level's mini-game controller end to end: a level is opened through the Play base,
 * frames are run through Host, and trigger meetings, button presses, collisions and touches are
 * handed in. The cameras, panels, interview animator step, timer and saved LevelKey are then
 * checked. Host.Run turns seconds into seconds times 60 frames, so each wait is given a few frames
 * past the delay under test. Random.source is swapped for Same where a round must light a known
 * button.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ControllerTests : Play
{
    // Random.Range always picks the same value, so every round lights the same button.
    class Same : System.Random
    {
        /// <summary>
        /// Ignores both bounds and gives 1, so every pick lands on the second entry; the tests then
        /// wait on pt2 or target2.
        /// </summary>
        public override int Next(int minValue, int maxValue) => 1;
    }

    [Fact]
    public void Level1RegistrationThenInterviewWins()
    {
        GameManager gm = Level(1);
        var registration = Host.Find<level1regestration>();
        Meet("register");
        Assert.True(registration.registrationform.activeSelf && !gm.JoyStick.activeSelf);
        Assert.Equal(1, gm.interview.GetInteger("step"));
        // The registration form stays up for about five seconds, and then the joystick is back.
        Host.Run(5f);
        Assert.True(!registration.registrationform.activeSelf && gm.JoyStick.activeSelf);
        Meet("interview1");
        Host.Run(1f);
        Near(registration.interviewseat.position, Player.transform.position);
        Assert.Equal(2, gm.interview.GetInteger("step"));
        // 5.1 seconds is 306 frames, a few frames past the five seconds after which the interview
        // ends in a win.
        Host.Run(5.1f);
        Assert.True(gm.win && gm.levelComplete.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelKey"));
    }

    [Fact]
    public void Level2InterviewWins()
    {
        GameManager gm = Level(2);
        Camera cam = Host.Find<lvl2interview>().interviewcam;
        Meet("interview2");
        Host.Run(1f);
        Assert.True(cam.gameObject.activeSelf && !gm.MainCamera.activeSelf && !gm.JoyStick.activeSelf);
        // Level 2's interview drives the shared interview animator to step 10, and its own camera
        // replaces the main camera and the joystick.
        Assert.Equal(10, gm.interview.GetInteger("step"));
        Host.Run(7f);
        Assert.True(gm.win && gm.MainCamera.activeSelf && !cam.gameObject.activeSelf);
    }

    [Fact]
    public void Level3RaceRunsOnTaps()
    {
        GameManager gm = Level(3);
        // 7.1 seconds lets level 3's opening cut scene end before the uncle is met; LevelTests
        // sees that scene gone by then.
        Host.Run(7.1f);
        Meet("Uncle");
        var race = Host.Find<lvl3race>();
        Host.Run(1.1f);
        Assert.True(race.sitting.gameObject.activeSelf && !gm.MainCamera.activeSelf);
        Near(new Vector3(171.94f, 12.76f, 307), Player.transform.position);
        // lvl3 is static, so it is cleared first and Until passes only once the race sets it
        // again.
        GameManager.lvl3 = false;
        Until(() => GameManager.lvl3, 9);
        // The race arms a 20-second timer.
        Assert.Equal(20f, gm.timer, 0.05f);
        Assert.True(race.staminabar.activeSelf && race.tapp.activeSelf && gm.MainCamera.activeSelf);
        Host.Frame();

        // Nine taps: the speed stops at 8.
        for (int n = 0; n < 9; n++) Host.Press("tapcont");
        Vector3 before = Player.transform.position;
        Host.Frame();
        // The speed is in units per second: at 8, with a 1/60 step and timeScale 1, one frame
        // moves 8 × 1/60 ≈ 0.133.
        Assert.Equal(8f / 60, (Player.transform.position - before).magnitude, 0.001f);
        // Nine taps leave the stamina bar at 0.6 of full.
        Assert.Equal(0.6f, race.staminabar.GetComponent<Staminabar>().staminabaar.fillAmount, 0.01f);
        Host.Run(1.5f);
        before = Player.transform.position;
        Host.Frame();
        // After 1.5 seconds without taps the speed has dropped by one, to 7, so a frame moves 7/60
        // ≈ 0.117.
        Assert.Equal(7f / 60, (Player.transform.position - before).magnitude, 0.001f);
        Host.Run(3f);
        // The tap prompt hides within the next three seconds.
        Assert.False(race.tapp.activeSelf);

        // Emptying the stamina bar by hand fails the level within three frames (0.05 × 60).
        race.staminabar.GetComponent<Staminabar>().staminabaar.fillAmount = 0;
        Host.Run(0.05f);
        Assert.True(gm.damage && gm.levelFailed.activeSelf);
    }

    [Fact]
    public void Level4ObstacleCourseArmsTheTimer()
    {
        GameManager gm = Level(4);
        Host.Run(7.1f);
        Meet("Uncle");
        var course = Host.Find<lvl4obstacle>();
        Host.Run(1f);
        Assert.True(course.obstacles.activeSelf && course.sitting.gameObject.activeSelf && !gm.MainCamera.activeSelf);
        Near(new Vector3(173, 12.8f, 307), Player.transform.position);
        // The obstacle course arms the timer once the seated view ends, here at 35 seconds.
        Until(() => gm.timer > 0, 10);
        Assert.Equal(35f, gm.timer, 0.05f);
        Assert.True(gm.MainCamera.activeSelf && !course.sitting.gameObject.activeSelf);
    }

    [Fact]
    public void Level5TrainingWinsAtTenWithTwoInterviews()
    {
        GameManager gm = Level(5);
        Meet("Uncle");
        var pt = Host.Find<lvl5pt>();
        Host.Run(1.1f);
        Assert.True(pt.ptcont.activeSelf && pt.ptcam1.gameObject.activeSelf && !gm.MainCamera.activeSelf);
        // Four hits move the interview to step 20, four more to step 21, and two more, ten in all,
        // win the level.
        Rounds(4, true, pt.pt1, pt.pt2, pt.pt3);
        Host.Frame();
        Assert.Equal(20, gm.interview.GetInteger("step"));
        Rounds(4, true, pt.pt1, pt.pt2, pt.pt3);
        Host.Frame();
        Assert.Equal(21, gm.interview.GetInteger("step"));
        Rounds(2, true, pt.pt1, pt.pt2, pt.pt3);
        Host.Frame();
        Assert.True(gm.win && gm.MainCamera.activeSelf && !pt.ptcont.activeSelf);
    }

    [Fact]
    public void MissedRoundsCostLivesAndAPressCountsInItsOwnRoundOnly()
    {
        Random.source = new Same();
        GameManager gm = Level(5);
        Meet("Uncle");
        var pt = Host.Find<lvl5pt>();
        // One hit and one miss give one point and leave two lives; two more misses take the rest
        // and fail the level.
        Rounds(1, true, pt.pt1, pt.pt2, pt.pt3);
        Rounds(1, false, pt.pt1, pt.pt2, pt.pt3);
        Host.Frame();
        Assert.Equal("1", pt.points.text);
        Assert.Equal("2", pt.Livess.text);
        Rounds(2, false, pt.pt1, pt.pt2, pt.pt3);
        Host.Run(0.05f);
        Assert.True(gm.damage && gm.levelFailed.activeSelf && !pt.ptcont.activeSelf);
    }

    [Fact]
    public void LossIsCheckedBeforeWin()
    {
        Level(7);
        var boxing = Host.Find<lvl7boxing>();
        // Private fields are set by reflection so that zero lives and the winning 25 hold in the
        // same frame; that frame must fail the level, not win it.
        typeof(lvl7boxing).GetField("lives", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(boxing, 0);
        typeof(lvl7boxing).GetField("winstatus", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(boxing, 25);
        GameManager gm = Host.Find<GameManager>();
        Host.Frame();
        Assert.True(gm.damage && !gm.win);
    }

    [Fact]
    public void Level6ExerciseWinsAtTwentyAndUndoesRootMotion()
    {
        GameManager gm = Level(6);
        Meet("Uncle");
        var exercise = Host.Find<lvl6exercise>();
        // The model is moved off its origin so that the reset after the root-motion move can be
        // seen.
        exercise.playerr.transform.localPosition = new Vector3(1, 0, 2);
        Host.Press("but1");
        // Root motion is on for the exercise move and off again between 0.9 and 1.05 seconds after
        // the press, with the model put back at local zero.
        Assert.True(exercise.playercharacter.applyRootMotion);
        Host.Run(0.9f);
        Assert.True(exercise.playercharacter.applyRootMotion);
        Host.Run(0.15f);
        Assert.False(exercise.playercharacter.applyRootMotion);
        Near(new Vector3(0, 0, 0), exercise.playerr.transform.localPosition);

        // Ten hits reach step 20, fifteen reach step 21, and twenty win.
        Rounds(10, true, exercise.pt1, exercise.pt2, exercise.pt3, exercise.pt4);
        Host.Frame();
        Assert.Equal(20, gm.interview.GetInteger("step"));
        Rounds(5, true, exercise.pt1, exercise.pt2, exercise.pt3, exercise.pt4);
        Host.Frame();
        Assert.Equal(21, gm.interview.GetInteger("step"));
        Rounds(5, true, exercise.pt1, exercise.pt2, exercise.pt3, exercise.pt4);
        Host.Frame();
        Assert.True(gm.win);
    }

    [Fact]
    public void Level7BoxingWinsAtTwentyFive()
    {
        GameManager gm = Level(7);
        // 9.1 seconds lets level 7's opening camera hand back to the main camera, which LevelTests
        // sees happen between 8.9 and 9.1 seconds.
        Host.Run(9.1f);
        Meet("Uncle");
        var boxing = Host.Find<lvl7boxing>();
        // Fifteen hits reach step 20, twenty-two reach step 21, and twenty-five win and hide the
        // controller panel.
        Rounds(15, true, boxing.pt1, boxing.pt2, boxing.pt3, boxing.pt4);
        Host.Frame();
        Assert.Equal(20, gm.interview.GetInteger("step"));
        Rounds(7, true, boxing.pt1, boxing.pt2, boxing.pt3, boxing.pt4);
        Host.Frame();
        Assert.Equal(21, gm.interview.GetInteger("step"));
        Rounds(3, true, boxing.pt1, boxing.pt2, boxing.pt3, boxing.pt4);
        Host.Frame();
        Assert.True(gm.win && !boxing.ptcont.activeSelf);
    }

    [Fact]
    public void Level9BoxingHasAShorterWindow()
    {
        Random.source = new Same();
        GameManager gm = Level(9);
        Meet("Uncle");
        var boxing = Host.Find<lvl9boxing>();
        Until(() => Lit(boxing.pt2));
        // The press comes 0.85 seconds after pt2 lights, which level 9 no longer takes: the round
        // is lost and a life goes, leaving "2".
        Host.Run(0.85f);
        Host.Press("but2");
        Host.Run(1f);
        Assert.Equal("2", boxing.Livess.text);
        Rounds(25, true, boxing.pt1, boxing.pt2, boxing.pt3, boxing.pt4);
        Host.Frame();
        Assert.True(gm.win);
    }

    /// <summary>
    /// Pressing shootme spawns a bullet; FindAll lists components in the order they were made, so
    /// Last is the newest bullet. It is collided with the target of that tag, and one frame lets
    /// the hit be handled.
    /// </summary>
    static void Fire(string target)
    {
        Host.Press("shootme");
        Host.Collide(Host.FindAll<BulletScript>().Last().gameObject, Tagged(target));
        Host.Frame();
    }

    [Fact]
    public void Level8ShootingScoresOnFlaggedTargets()
    {
        GameManager gm = Level(8);
        Meet("Uncle");
        var range = Host.Find<lvl8shooting>();
        Host.Run(1.1f);
        // About a second after the uncle is met, the rifle is out.
        Assert.True(range.gun.activeSelf && range.character.GetBool("rifle"));
        Host.Run(9.8f);
        // By 10.9 seconds the shooting camera has replaced the main camera, the shoot button shows
        // and touch aiming is on.
        Assert.True(range.shootingcam.gameObject.activeSelf && !gm.MainCamera.activeSelf && range.shoott.activeSelf);
        Assert.True(Player.GetComponent<touchhandler>().enabled);
        Until(() => gm.timer > 0, 2);
        // The shooting round arms a 70-second timer.
        Assert.Equal(70f, gm.timer, 0.05f);
        for (int n = 0; n < 10; n++)
        {
            bool[] flags = null;
            // The flags are read anew on each poll; exactly one target is flagged at a time, and
            // its index plus one gives its tag, target1 to target4.
            Until(() => (flags = new[] { lvl8shooting.target1, lvl8shooting.target2, lvl8shooting.target3, lvl8shooting.target4 }).Contains(true));
            Assert.Single(flags, true);
            Fire("target" + (System.Array.IndexOf(flags, true) + 1));
        }
        // Ten hits on flagged targets win the level and give the main camera back.
        Host.Frame();
        Assert.True(gm.win && gm.MainCamera.activeSelf && !range.shoott.activeSelf);
    }

    [Fact]
    public void BulletsMuzzlesAndAimFollowTheirRules()
    {
        Random.source = new Same();
        Level(8);
        Meet("Uncle");
        var range = Host.Find<lvl8shooting>();
        Host.Run(11f);
        Until(() => lvl8shooting.target2);
        // With Same, target2 is the flagged target, so a bullet into target1 scores nothing and
        // target2 stays flagged.
        Fire("target1");
        Assert.Single(Host.FindAll<destroy>());
        // Each shot makes one destroy component, gone within 0.1 seconds, and a bullet pushed with
        // a force of about 3100 that is gone within two more seconds.
        Assert.Equal(3100f, Assert.Single(Host.FindAll<BulletScript>()).GetComponent<Rigidbody>().force.magnitude, 1f);
        Host.Run(0.1f);
        Assert.Empty(Host.FindAll<destroy>());
        Assert.True(lvl8shooting.target2);
        Assert.Equal("0", range.points.text);
        Host.Run(2f);
        Assert.Empty(Host.FindAll<BulletScript>());

        Drag(1000);
        // Angles read back in the 0–360 range, so one drag ends at pitch -10 and yaw 50 (350, 50),
        // and the opposite drag at pitch 10 and yaw -50 (10, 310).
        Near(new Vector3(350, 50, 0), range.shootingcam.transform.eulerAngles);
        Drag(-1000);
        Near(new Vector3(10, 310, 0), range.shootingcam.transform.eulerAngles);
    }

    static void Drag(float offset)
    {
        // This is the centre of the stub's 1280 × 720 screen; one Began frame is followed by 120
        // Moved frames, two seconds, with the touch held at a diagonal offset.
        var center = new Vector2(640, 360);
        Host.Touch(TouchPhase.Began, center);
        Host.Frame();
        for (int n = 0; n < 120; n++)
        {
            Host.Touch(TouchPhase.Moved, new Vector2(center.x + offset, center.y + offset));
            Host.Frame();
        }
    }

    [Fact]
    public void Level10EndingWinsTheGame()
    {
        GameManager gm = Level(10);
        gm.timer = 50;
        for (int n = 0; n < 4; n++) Meet("CheckPoint");
        // Four checkpoints stop the clock; the ending camera takes over within a second, turns to
        // a yaw of 40 in the next second, and the game is won 5.1 seconds later with the key at 9.
        Assert.True(gm.stopTime);
        Host.Run(1f);
        Camera cam = Host.Find<lvl10ending>().endingcam;
        Assert.True(cam.gameObject.activeSelf && !gm.MainCamera.activeSelf && !gm.JoyStick.activeSelf);
        Host.Run(1f);
        Assert.Equal(40f, cam.transform.eulerAngles.y, 1f);
        Host.Run(5.1f);
        Assert.True(gm.win && gm.levelComplete.activeSelf);
        Assert.Equal(9, PlayerPrefs.GetInt("LevelKey"));
    }
}
