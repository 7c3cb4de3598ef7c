using System.Linq;
using Engine;
using LuaFramework;
using UnityEngine;
using Xunit;

public class CameraSoundTests
{
    /// <summary>The start, then a match from the lobby.</summary>
    static void EnterMatch()
    {
        Play.Start();
        Assert.True(Play.Until(() => GameTools.hasEnterGame));
        DataEntry.loginModel.TryEnterFFA("hero");
        // The scene's camera and the role's model are new objects of this start.
        Assert.True(Play.Until(() => Camera.main != null && EntityMainRole.Instance != null && EntityMainRole.Instance.gameObject != null && EntityMainRole.Instance.IsLoaded, 15));
    }

    [Fact]
    public void TheCameraFollowsTheRoleAndFlashesWhenItIsHit()
    {
        EnterMatch();
        Transform cam = SceneController.Instance.fbCamera.transform;
        EntityMainRole role = EntityMainRole.Instance;
        Play.Frames(80);
        Vector3 offset = cam.position - role.position;
        role.SetPosition(role.position.x + 6f, role.position.y, role.position.z - 3f);
        Play.Frames(80);
        Assert.True(Vector3.Distance(offset, cam.position - role.position) < 0.01f);
        Assert.True(offset.magnitude > 1f);

        PostEffect.IAmHit flash = CameraManager.CameraMgr.Instance.IAmHit;
        Assert.Equal(0f, flash.AlphaAdjust);
        // The match's robot shoots the role: its bullet's hit (SkillProgress.ShowHit) flashes the overlay, which fades.
        Assert.True(Play.Until(() => flash.AlphaAdjust == 1f, 15));
        Assert.True(Play.Until(() => flash.AlphaAdjust < 0.5f));
    }

    [Fact]
    public void TheSceneRowsMusicPlaysAtTheSetVolumeUntilTheMatchIsLeft()
    {
        SetPanel.Instance.DestroyPanel();
        PlayerPrefs.SetFloat("MusicVolume", 0.5f);
        EnterMatch();
        SoundVo row = DataEntry.soundModel.GetSoundVo(SceneController.Instance.CurrentScene.m_sceneVo.soundId);
        AudioSource music = null;
        Assert.True(Play.Until(() => (music = SoundManager.Instance.GetComponentsInChildren<AudioSource>().FirstOrDefault(s => s.isPlaying)) != null));
        Assert.Equal(row.soundName, music.clip.name);
        Assert.Equal(0.5f * row.volume, music.volume, 4);

        // The settings panel of the battle: the music slider, then quitting the battle.
        SetPanel.Instance.load();
        Transform panel = null;
        Assert.True(Play.Until(() => (panel = GameObject.Find("UGUIRootCanvas").transform.Find("ConfigPanel")) != null));
        panel.Find("Content/Bgm/Slider").GetComponent<UnityEngine.UI.Slider>().value = 0.25f;
        Assert.Equal(0.25f * row.volume, music.volume, 4);
        panel.Find("Content/Btn_QuitBattle").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        panel.Find("Popup_Info/Btn_Confirm").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.True(Play.Until(() => SceneController.Instance.CurrentScene == null));
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void ASkillEffectShowsAtItsPlaceAndGoesAfterItsTime()
    {
        EnterMatch();
        var at = new Vector3(3f, 0f, 5f);
        // As SkillProgress shows a skill's effect event: at its place, for its play time.
        SkillEffect effect = Singleton<SkillObjCtrl<SkillEffect>>.Instance.Get();
        float start = Time.time;
        effect.Active(7000, at, Vector3.forward, Vector3.one, null, 0.5f, null, false);
        while (Time.time - start < 0.45f) Play.Frames(1);
        GameObject shown = EngineLoop.RootObjects.First(g => g.name.StartsWith("7000"));
        ParticleSystem particles = shown.GetComponent<ParticleSystem>();
        Assert.Equal(at, shown.transform.position);
        Assert.True(particles.isPlaying);
        Play.Frames(4);
        // Given back to the model cache: stopped and put out of sight.
        Assert.False(particles.isPlaying);
        Assert.NotEqual(at, shown.transform.position);
    }
}
