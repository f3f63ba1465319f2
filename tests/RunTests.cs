/*
 * Steps built game scenes frame by frame through EngineLoop.Step and checks a run: lane jumps from
 * tapped buttons, the end of a run when the ball drops through a hole, and the reset done by
 * initAllScript. It also covers conveyor movement with row recycling and the speed rise per level.
 * StartPlay steps until UtilsBall reports play; tests that must outlast a run disable the ball's
 * BasicMovement, and the last test skips the scene to call UtilsBall's speed setters directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests
{
    private static void StartPlay()
    {
        Play.NewGame();
        Play.StepUntil(() => UtilsBall.Instance.isPlay());
    }

    [Fact]
    public void TapJumpsToTheLaneAndIsIgnoredWhileInTheAir()
    {
        StartPlay();
        BasicMovement ball = Play.Find<BasicMovement>("ball");

        // Tapping button 4 must play its press animation and lift the ball; the tap on button 1
        // while airborne must play nothing.
        SceneBuilder.TapButton(4);
        EngineLoop.Step();
        Assert.Equal("animButton4", Play.Find<Animator>("button4Anim").playedState);
        Assert.False(ball.isGrounded);

        SceneBuilder.TapButton(1);
        EngineLoop.Step();
        Assert.Null(Play.Find<Animator>("button1Anim").playedState);

        Play.StepUntil(() => ball.isGrounded, 60);
        // The ball lands at x 1, where button 4 sent it, at the height and depth of its start (0,
        // 1, 2).
        Assert.Equal(new Vector3(1, 1, 2), ball.transform.position);
    }

    [Fact]
    public void BallOverAHoleEndsTheRunWithTheActiveRowsPassed()
    {
        StartPlay();
        // Keeps each row's z from the previous frame; a row counts as passed when it drops below z
        // 2.1, just past the ball's z of 2, while its detector reads "1".
        Dictionary<Transform, float> lastZ = Enumerable.Range(1, 28).Select(Play.Row).ToDictionary(r => r, r => r.position.z);
        int passed = 0;
        Play.StepUntil(() =>
        {
            foreach (Transform row in lastZ.Keys.ToList())
            {
                if (lastZ[row] >= 2.1f && row.position.z < 2.1f && Play.DetectorName(row) == "1")
                    passed++;
                lastZ[row] = row.position.z;
            }
            return !UtilsBall.Instance.isPlay();
        });

        Assert.True(passed > 0);
        // The shown score must equal the number of active rows that passed the ball, with level
        // text "1".
        Assert.Equal(passed + "", Play.Find<Text>("secondMenuTonScoreValue").text);
        Assert.Equal("1", Play.Find<Text>("SecondMenuNiveauValue").text);
        // A y below 0 shows the ball fell through a hole.
        Assert.True(Play.Find<Transform>("ball").position.y < 0);
    }

    [Fact]
    public void PlayAgainPutsEverythingBackAndProgramsANewPlan()
    {
        StartPlay();
        Play.StepUntil(() => !UtilsBall.Instance.isPlay());
        // The second menu shows a moment before Play again
        for (int i = 0; i < 30; i++)
            EngineLoop.Step();
        // Kept so the test can check that Play again yields a new plan array rather than the old
        // one.
        Programme[] oldPlan = Play.Plan();

        Play.Find<EventTouch>("gameManager").initAllScript();

        BasicMovement ball = Play.Find<BasicMovement>("ball");
        Assert.Equal(new Vector3(0, 1, 2), ball.transform.position);
        Assert.True(ball.isGrounded);
        Assert.True(ball.GetComponent<Rigidbody>().isKinematic);
        for (int a = 1; a <= 28; a++)
        {
            Transform row = Play.Row(a);
            // Row a returns to z a - 0.5, so row 1 sits at 0.5 and row 28 at 27.5. Each of its
            // cubes is kinematic at local x 3 - col, from 2 in column 1 to -2 in column 5.
            Assert.Equal(a - 0.5f, row.position.z);
            Assert.Equal("2", Play.DetectorName(row));
            for (int col = 1; col <= 5; col++)
            {
                Assert.True(Play.Cube(row, col).isKinematic);
                Assert.Equal(new Vector3(3 - col, 0, 0), Play.Cube(row, col).transform.localPosition);
            }
        }
        Assert.All(GameObject.FindGameObjectsWithTag("wall"), wall => Assert.Equal(14f, wall.transform.position.z));
        Assert.Equal(Constants.VITESSE_TAPIS_ORIGN, UtilsBall.Instance.getVitesseTapis());
        Assert.Equal(Constants.VITESSE_TAPIS_ORIGN, UtilsBall.Instance.getVitesseWall());
        Assert.Equal(0, UtilsBall.Instance.getPassageLigneSousDestructor());
        Assert.Equal(6f, Play.Find<Transform>("destructorDectecteur").position.z);
        Assert.Equal(Lang.Get("destructorEnProgrammation"), Play.Find<TextMesh>("titreDestructor2").text);

        // Reprogramming is only expected one frame later: destructorEnProgrammation becomes 2 and
        // Plan() returns a new array holding an entry at index 1500.
        EngineLoop.Step();
        Assert.Equal(2, UtilsBall.Instance.getDestructorEnProgrammation());
        Assert.NotSame(oldPlan, Play.Plan());
        Assert.NotNull(Play.Plan()[1500]);
        Play.StepUntil(() => UtilsBall.Instance.isPlay());
    }

    [Fact]
    public void ConveyorMovesRowsAndWallsWhilePlayingAndRecyclesRowsAtBaliseX()
    {
        Play.NewGame();
        Play.Find<BasicMovement>("ball").enabled = false;
        Transform row = Play.Row(7);
        Transform wall = GameObject.FindGameObjectWithTag("wall").transform;
        EngineLoop.Step();
        EngineLoop.Step();
        // Two frames into the intro row 7 is still at its reset z of 6.5, so the conveyor has not
        // moved it before play.
        Assert.Equal(6.5f, row.position.z);

        Play.StepUntil(() => UtilsBall.Instance.isPlay());
        float z = row.position.z;
        float wallZ = wall.position.z;
        EngineLoop.Step();
        // The expected moves assume one frame of 1/60 second at the current row and wall speeds,
        // compared to 4 decimals.
        Assert.Equal(z + UtilsBall.Instance.getVitesseTapis() / 60f, row.position.z, 4);
        Assert.Equal(wallZ + UtilsBall.Instance.getVitesseWall() / 60f, wall.position.z, 4);

        // Row 7, the first the bar programmed, has dropped cells until it reaches baliseX
        Assert.Contains(Enumerable.Range(1, 5), col => !Play.Cube(row, col).isKinematic);
        // Stepping until z exceeds 20 catches the recycle jump. The row is expected back at about
        // 27, with every cube kinematic, at local x 3 - col and its renderer hidden.
        Play.StepUntil(() => row.position.z > 20);
        Assert.InRange(row.position.z, 26.5f, 27.5f);
        for (int col = 1; col <= 5; col++)
        {
            Assert.True(Play.Cube(row, col).isKinematic);
            Assert.Equal(new Vector3(3 - col, 0, 0), Play.Cube(row, col).transform.localPosition);
            Assert.False(Play.Cube(row, col).GetComponent<Renderer>().enabled);
        }
    }

    [Fact]
    public void ALevelChangeRaisesTheSpeedsOnce()
    {
        Play.NewGame();
        Play.Find<BasicMovement>("ball").enabled = false;
        Play.StepUntil(() => UtilsBall.Instance.isPlay());
        EngineLoop.Step();
        // The first row of the plan starts level 1
        Assert.Equal(Constants.VITESSE_TAPIS_ORIGN + Constants.TX_ACCELERATON, UtilsBall.Instance.getVitesseTapis());

        // Level 2 may need more than the default 3000 frames; ten further frames let the change
        // settle, and then both speeds must be exactly two steps above the base, not more.
        Play.StepUntil(() => UtilsBall.Instance.getNiveauReel() == 2, 6000);
        for (int i = 0; i < 10; i++)
            EngineLoop.Step();
        Assert.Equal(Constants.VITESSE_TAPIS_ORIGN + 2 * Constants.TX_ACCELERATON, UtilsBall.Instance.getVitesseTapis());
        Assert.Equal(Constants.VITESSE_TAPIS_ORIGN + 2 * Constants.TX_ACCELERATON, UtilsBall.Instance.getVitesseWall());
        Assert.Equal("2", Play.Find<textNiveau>("baliseDetectionForText").scoreNiveauStr);
    }

    [Fact]
    public void SetAccelerationRaisesBothSpeedsOnlyForAHigherValue()
    {
        // Both speeds start at the base so only setAcceleration acts: the same acceleration leaves
        // them as they are, and one higher adds TX_ACCELERATON to each.
        EngineLoop.Reset();
        UtilsBall utils = UtilsBall.Instance;
        utils.setVitesseTapis(Constants.VITESSE_TAPIS_ORIGN);
        utils.setVitesseWall(Constants.VITESSE_TAPIS_ORIGN);

        utils.setAcceleration(utils.getAcceleration());
        Assert.Equal(Constants.VITESSE_TAPIS_ORIGN, utils.getVitesseTapis());

        utils.setAcceleration(utils.getAcceleration() + 1);
        Assert.Equal(Constants.VITESSE_TAPIS_ORIGN + Constants.TX_ACCELERATON, utils.getVitesseTapis());
        Assert.Equal(Constants.VITESSE_TAPIS_ORIGN + Constants.TX_ACCELERATON, utils.getVitesseWall());
    }
}
