/*
 * Checks the row plan of game scenes: the column patterns Destructor.lineProgramming returns per
 * line and level, how the rows met by the intro sweep match the stored plan, and the masses and
 * materials blocks get in play. It also checks rows past the plan and cube colours by real level.
 * Each test starts from NewGame or Reset; the private fields numLine and programmes are reached
 * through reflection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlanTests
{
    /// <summary>
    /// Counts zero entries in columns 1 to 5 only, skipping entries 0 and 6; for {0,1,0,1,1,0,1} it
    /// gives 2.
    /// </summary>
    private static int FreeCells(int[] row)
    {
        return Enumerable.Range(1, 5).Count(col => row[col] == 0);
    }

    /// <summary>
    /// Index col - 1 of the result holds column col, matching the loops below that run col from 1
    /// to 5.
    /// </summary>
    private static int[] Cols(Programme p)
    {
        return new[] { p.getCol1(), p.getCol2(), p.getCol3(), p.getCol4(), p.getCol5() };
    }

    [Fact]
    public void LineProgrammingBlocksRestRowsAndCapsFreeCellsByLevel()
    {
        // Twenty fresh scenes are tried so the range checks must hold over repeated draws, not a
        // single pattern.
        for (int i = 0; i < 20; i++)
        {
            Play.NewGame();
            Destructor destructor = Play.Find<Destructor>("destructorDectecteur");

            Assert.Equal(new[] { 0, 1, 1, 1, 1, 1, 0 }, destructor.lineProgramming(55, 1));
            Assert.Equal(new[] { 0, 1, 1, 1, 1, 1, 0 }, destructor.lineProgramming(1495, 25));
            int[] level1 = destructor.lineProgramming(10, 1);
            Assert.InRange(FreeCells(level1), 1, 2);
            // Unlike the all-blocked row, a level 1 pattern is expected to hold 1 at index 6.
            Assert.Equal(1, level1[6]);
            int[] level5 = destructor.lineProgramming(250, 5);
            Assert.InRange(FreeCells(level5), 3, 4);
        }
    }

    [Fact]
    public void IntroSweepStartsPlayAndTheRowsItMetHoldThePlan()
    {
        Play.NewGame();
        Play.StepUntil(() => UtilsBall.Instance.isPlay());

        // The bar starts at z 6 and is past z 25 once play starts, so the rows strictly between
        // those depths are the ones it met, sorted nearest first.
        Assert.True(Play.Find<Transform>("destructorDectecteur").position.z > 25);
        Assert.True(Play.Find<Canvas>("canvasScore").enabled);
        Programme[] plan = Play.Plan();
        List<Transform> met = Enumerable.Range(1, 28).Select(Play.Row)
            .Where(r => r.position.z > 6 && r.position.z < 25).OrderBy(r => r.position.z).ToList();
        // Nineteen rows are expected; met[k] is paired with plan[k + 1], so the plan is read from
        // index 1.
        Assert.Equal(19, met.Count);
        bool[] freed = new bool[6];
        for (int k = 0; k < met.Count; k++)
        {
            // Detector name "1" is expected for an active line and "2" for an inactive one; a
            // non-zero column keeps its cube kinematic, a zero column frees it.
            Assert.Equal(plan[k + 1].isLineActive() ? "1" : "2", Play.DetectorName(met[k]));
            int[] cols = Cols(plan[k + 1]);
            for (int col = 1; col <= 5; col++)
            {
                Assert.Equal(cols[col - 1] != 0, Play.Cube(met[k], col).isKinematic);
                // freed[col] turns true when any met row left column col free; index 0 is never
                // used.
                freed[col] |= cols[col - 1] == 0;
            }
        }
        // A free cell of column n plays the press of tampon 6 - n
        for (int col = 1; col <= 5; col++)
            Assert.Equal(freed[col] ? "animTampon" + (6 - col) : null, Play.Find<Animator>("tampon" + (6 - col)).playedState);
        // The rows before the bar's start are left whole and inactive
        Transform first = Play.Row(3);
        Assert.Equal("2", Play.DetectorName(first));
        Assert.All(Enumerable.Range(1, 5), col => Assert.True(Play.Cube(first, col).isKinematic));
    }

    [Fact]
    public void RowProgrammingGivesBlockMassesAndColoursAndLevelTwoColours()
    {
        Play.NewGame();
        // Without its script the ball never falls, so the run goes on
        Play.Find<BasicMovement>("ball").enabled = false;
        // Each flag turns true once any row shows a kinematic cube with the matching pair: mass 8
        // with gold, 7 with silver, 6 with bronze. Materials compare by reference through Object
        // ==.
        bool gold = false, silver = false, bronze = false;
        Play.StepUntil(() =>
        {
            foreach (Transform row in Enumerable.Range(1, 28).Select(Play.Row))
            {
                for (int col = 1; col <= 5; col++)
                {
                    Rigidbody cube = Play.Cube(row, col);
                    Material material = cube.GetComponent<Renderer>().material;
                    gold |= cube.isKinematic && cube.mass == 8 && material == Constants.COLOR_GOLD;
                    silver |= cube.isKinematic && cube.mass == 7 && material == Constants.COLOR_SILVER;
                    bronze |= cube.isKinematic && cube.mass == 6 && material == Constants.COLOR_BRONZE;
                }
            }
            // The scan runs every frame until the real level reaches 2, allowing 6000 frames
            // rather than the default 3000.
            return UtilsBall.Instance.getNiveauReel() == 2;
        }, 6000);

        Assert.True(gold && silver && bronze);
        Assert.Equal(Constants.COLOR_NIV_2, Play.Find<Renderer>("plateauInfini").material);
        float bar = Play.Find<Transform>("destructorDectecteur").position.z;
        // The row nearest the bar's z is taken as the one just programmed, and all five of its
        // cubes are expected in the level 2 material.
        Transform programmed = Enumerable.Range(1, 28).Select(Play.Row).OrderBy(r => System.Math.Abs(r.position.z - bar)).First();
        Assert.All(Enumerable.Range(1, 5),
            col => Assert.Equal(Constants.COLOR_NIV_2, Play.Cube(programmed, col).GetComponent<Renderer>().material));
        Assert.Equal(2, UtilsBall.Instance.getNiveau());
    }

    [Fact]
    public void RowsPastThePlanAreRandomAndInactive()
    {
        Play.NewGame();
        EngineLoop.Step();
        Destructor destructor = Play.Find<Destructor>("destructorDectecteur");
        // numLine is set through reflection to 1501, a line number this test treats as past the
        // plan; destroying ligne05 must then leave row 5 inactive and the level at 0.
        typeof(Destructor).GetField("numLine", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(destructor, 1501);

        destructor.destruction("ligne05");
        Assert.Equal("2", Play.DetectorName(Play.Row(5)));
        Assert.Equal(0, UtilsBall.Instance.getNiveauReel());
        Assert.False(UtilsBall.Instance.isAffichageNiveauSurWall());
    }

    [Fact]
    public void CubeColoursFollowTheRealLevelInCyclesOfFive()
    {
        // Reset without building a scene suffices, as only UtilsBall and a lone Renderer are used.
        EngineLoop.Reset();
        Renderer cube = new GameObject().AddComponent<Renderer>();

        // The stored level runs one ahead of the real level
        UtilsBall.Instance.setNiveauReel(8);
        // Real level 8 gives the level 2 material and stored level 2; real level 27 gives the
        // level 5 material and stored level 5.
        UtilsBall.Instance.changeColorCube(cube);
        Assert.Equal(Constants.COLOR_NIV_2, cube.material);
        Assert.Equal(2, UtilsBall.Instance.getNiveau());

        UtilsBall.Instance.setNiveauReel(27);
        UtilsBall.Instance.changeColorCube(cube);
        Assert.Equal(Constants.COLOR_NIV_5, cube.material);
        Assert.Equal(5, UtilsBall.Instance.getNiveau());
    }
}
