/*
 * Tests engine services through their public entry points and one private field. ResourceManager
 * loads a UI bundle over later frames, reports it through a callback, and then hands out its
 * cached Resource and fresh instances. UIParticleEffectManager places an effect under a camera
 * that renders into a RawImage. IzModelCache is filled by reflection to check that releasing a
 * body piece leaves the cached mesh alive. GameDispatcher delivers typed arguments to a listener
 * until it is removed.
 */
using System.Collections.Generic;
using System.Reflection;
using Engine;
using UnityEngine;
using Xunit;

public class EngineServiceTests
{
    [Fact]
    public void APanelViewLoadsFromItsBundleAndIsInstantiatedWithItsChildren()
    {
        Play.Start();
        string url = URLConst.GetUI("UGUILoginPanel");
        object got = null;
        // The callback gets back the user data "login"; loading finishes on later frames, which is
        // why got is still null right after the call.
        Engine.ResourceManager.Instance.DownLoadBundle(url, data => got = data, "login", 0);
        Assert.Null(got);
        Play.Frames(2);
        Assert.Equal("login", got);
        // GetResource returns the entry that the download filled in, with its main asset.
        Resource res = Engine.ResourceManager.Instance.GetResource(url);
        Assert.True(res.IsDone);
        Assert.Equal("UGUILoginPanel", res.MainAsset.name);
        // GetGameObject gives an instance, so child paths under goBody can be looked up on it.
        GameObject panel = Engine.ResourceManager.GetGameObject(url);
        Assert.NotNull(panel.transform.Find("goBody/fightBtn"));
        Assert.NotNull(panel.transform.Find("goBody/InputField").GetComponent<UnityEngine.UI.InputField>());
    }

    [Fact]
    public void AnEffectAttachedWithoutTheCacheIsLoadedOntoTheRawImagesCamera()
    {
        Play.Start();
        Assert.NotNull(SceneController.Instance);   // its first use makes the model cache
        var holder = new GameObject("EffectImage");
        holder.AddComponent<RectTransform>();
        UnityEngine.UI.RawImage image = holder.AddComponent<UnityEngine.UI.RawImage>();
        GameObject shown = null;
        // The callback's first argument is the effect object that was created, recorded here once
        // it is shown.
        UIParticleEffectManager.GetInstance().AttachEffect(7000, holder, (effect, param) => shown = effect, null, URLConst.GetEffect("7000"), true);
        Play.Frames(2);
        Assert.NotNull(shown);
        Assert.Equal("7000", shown.name.Substring(0, 4));
        // The effect is parented under a camera whose target texture is the image's texture.
        Assert.Same(image.texture, shown.transform.parent.GetComponent<Camera>().targetTexture);
    }

    [Fact]
    public void ABundleThatIsNotThereEndsDoneWithNoAsset()
    {
        Play.Start();
        string url = URLConst.GetUI("NoSuchPanel");
        bool called = false;
        // A missing bundle still calls back, and it is recorded as done with a null MainAsset.
        Engine.ResourceManager.Instance.DownLoadBundle(url, data => called = true, 0);
        Play.Frames(2);
        Assert.True(called);
        Resource res = Engine.ResourceManager.Instance.GetResource(url);
        Assert.True(res.IsDone);
        Assert.Null(res.MainAsset);
    }

    [Fact]
    public void AReleasedBodyPieceLeavesTheCachedModelsMeshToLaterLoads()
    {
        Play.Start();
        Assert.NotNull(SceneController.Instance);   // its first use makes the model cache
        // A body piece's model (101002 has its bones in the avatar table) as the cache keeps it.
        var piece = new GameObject("101002");
        SkinnedMeshRenderer pieceRenderer = piece.AddComponent<SkinnedMeshRenderer>();
        Mesh mesh = new Mesh();
        pieceRenderer.sharedMesh = mesh;
        pieceRenderer.sharedMaterial = new Material(Shader.Find("Standard"));
        // m_mapModel is private and found by name on the ms_kSig instance, so renaming it breaks
        // this test.
        var models = (Dictionary<string, GameObject>)typeof(IzModelCache).GetField("m_mapModel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(IzModelCache.ms_kSig);
        // Storing the fake piece under the model URL makes later loads of 101002 find it in the
        // cache.
        models[URLConst.GetModel("101002")] = piece;
        var model = new ModelEle();
        model.Initialize(null);
        var body = new ModelItemBody(model);
        body.InitElements(101002, 0, 0, 0);
        body.Release(true);
        // A frame passes so that any destroy queued by Release takes effect. Unity's == then
        // treats a destroyed Mesh as null, which the check below relies on.
        Play.Frames(1);
        // Every later load of 101002 hands out this mesh.
        Assert.True(mesh != null);
    }

    [Fact]
    public void GameDispatcherDeliversArgumentsUntilTheListenerIsRemoved()
    {
        var got = new List<string>();
        System.Action<int, string> listener = (n, s) => got.Add(n + s);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_REMARK, listener);
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_REMARK, 7, "a");
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_REMARK, listener);
        GameDispatcher.Dispatch(CSharpGameEvent.C2C_REMARK, 8, "b");
        // Only the first dispatch is recorded, because the listener is removed before "8b" is
        // sent.
        Assert.Equal(new[] { "7a" }, got);
    }
}
