using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, with no stored progress.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
    }
}
