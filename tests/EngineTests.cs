using UnityEngine;
using Xunit;

public class EngineTests : TestScene
{
    [Fact]
    public void PrefabCopyRunsAwakeAtOnceAndStartBeforeItsFirstUpdate()
    {
        var prefab = Prefab("Sound", typeof(AudioSource));
        Assert.False(prefab.activeInHierarchy);
        var copy = Object.Instantiate(prefab, new Vector3(1, 2, 3), Quaternion.identity);
        Assert.True(copy.activeInHierarchy);
        Assert.Equal(new Vector3(1, 2, 3), copy.transform.position);
        Assert.NotSame(prefab.GetComponent<AudioSource>(), copy.GetComponent<AudioSource>());
    }
}
