using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in holds one shared scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a new game scene as the example host does and steps it.
/// </summary>
static class Play
{
    public static void NewGame()
    {
        EngineLoop.Reset();
        SceneBuilder.BuildGame();
    }

    public static T Find<T>(string tag)
    {
        return GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
    }

    public static Transform Row(int a)
    {
        return Find<Transform>("ligne" + (a < 10 ? "0" : "") + a);
    }

    public static Rigidbody Cube(Transform row, int col)
    {
        foreach (Transform t in row.GetComponentsInChildren<Transform>())
            if (t.CompareTag("cubeCol" + col))
                return t.GetComponent<Rigidbody>();
        return null;
    }

    public static string DetectorName(Transform row)
    {
        return GameObject.FindGameObjectWithTag(row.tag + "Detection").name;
    }

    public static void StepUntil(Func<bool> done, int maxFrames = 3000)
    {
        for (int i = 0; i < maxFrames && !done(); i++)
            EngineLoop.Step();
        Assert.True(done(), "not reached in " + maxFrames + " frames");
    }

    // The plan that the destructor programmed, kept private in Destructor.
    public static Programme[] Plan()
    {
        FieldInfo field = typeof(Destructor).GetField("programmes", BindingFlags.NonPublic | BindingFlags.Instance);
        return (Programme[])field.GetValue(Find<Destructor>("destructorDectecteur"));
    }
}
