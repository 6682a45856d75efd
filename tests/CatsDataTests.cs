using UnityEngine;
using Xunit;

// PlayerPrefs, the WebPostRequest singleton and Console output are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CatsDataTests
{
    [Fact]
    public void NewAssetHasTheFixedGainTime()
    {
        Assert.Equal(10, ScriptableObject.CreateInstance<CatsData>().cat_gainTime);
    }
}
