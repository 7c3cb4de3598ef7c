/*
 * Plays background music and sound effects through Unity AudioSources, and keeps a cache of loaded
 * AudioClips that expire after a set time. Music always goes through the single _musicAudioSource:
 * PlayMusicId and PlayMusic resolve a SoundVo and record the track history, then
 * PlayMusicByGameObject either takes a cached clip or downloads the bundle. Effects go through
 * PlaySound, which picks or adds an AudioSource per URL and GameObject; GetSoundRes then fetches
 * the clip and OnSoundDownLoaded sets it up and plays it. Each heard volume is a saved player
 * setting multiplied by a per-sound rate. ClearTimeOutModel releases cached clips once their
 * marked time plus a wait has passed.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


namespace Engine
{
    public class SoundManager : MonoBehaviour
    {
        /// <summary>
        /// Max distance for effect sources, and for a music source that PlayMusicByGameObject
        /// re-creates; both use linear rolloff.
        /// </summary>
        public static int MAX_DIS = 100;
        /// <summary>
        /// Max distance given to the music source created in Awake.
        /// </summary>
        public static int MAX_DIS_BACK = 160;
        private float loopDuration = 3f;
        #region 参数

        private GameObject musicGO;

        private AudioSource _musicAudioSource;

        private AudioSource _mainCamerSoundSource;

        /// <summary>
        /// Maps each effect URL to the AudioSources that have played it; on the manager's own
        /// GameObject the list can hold _mainCamerSoundSource several times, once per requested
        /// count.
        /// </summary>
        private Dictionary<string, List<AudioSource>> m_dicSoundAudio;
        /// <summary>
        /// Loop flag of the latest PlaySound call, read later by OnSoundDownLoaded, so a pending
        /// load uses whichever value was set last.
        /// </summary>
        private bool isLoop;
        /// <summary>
        /// Source of the most recently started effect; StopSoundAudio stops it, and
        /// DownLittleVolume mutes effects only when it is set.
        /// </summary>
        private AudioSource soundSource;
        private bool fadeInOut = true;

        private float _spatialBlend = 1.0f;

        private float _soundPitch = 1f;

        private float _soundVolume = 1.0f;
        /// <summary>
        /// Per-sound multiplier from the SoundVo, combined with _soundVolume in SoundVolume; it is
        /// set on every PlaySound call, even when effects are muted.
        /// </summary>
        private float _soundRateVolume = 1f;

        private float _musicVolume = 1f;
        /// <summary>
        /// Per-track multiplier set by PlayMusicByGameObject and multiplied with _musicVolume in
        /// MusicVolume.
        /// </summary>
        private float _musicRateVolume = 1f;
        private AudioListener m_kAudioListener;

       
        /// <summary>
        /// Clip cache keyed by URL; entries leave it only through ClearTimeOutModel.
        /// </summary>
        private Dictionary<string, AudioClip> m_dicAudioClip;
        /// <summary>
        /// Time from which each URL's expiry is counted: ClearTimeOutModel frees a clip once
        /// GameConfig.WAIT_TIME minutes have passed after it, so a mark set a day ahead keeps the
        /// clip for at least a day.
        /// </summary>
        private Dictionary<string, DateTime> m_dicAudioClipUseTime;
        /// <summary>
        /// Persisted under "AutoSound"; set to 1 on the first run.
        /// </summary>
        private int _autoSound = 1;

        //场景ID->声音url
        private Dictionary<int, List<string>> m_dicSceneSoundList;

        #endregion

        #region instance

        /// <summary>
        /// Assigned in Awake, so Instance and GetInstance return null until a SoundManager
        /// component has awakened, and the last one to awaken replaces any earlier one.
        /// </summary>
        private static SoundManager instance;

        public static SoundManager Instance
        {
            get
            {
                return instance;
            }
        }

        #endregion

        public static SoundManager GetInstance()
        {
            return instance;
        }
        /// <summary>
        /// Shifted by PlayMusic so that PlayMusicPrevious can go back one track.
        /// </summary>
        private string strPreviousMusicId = string.Empty;
        private string strCurrentMusicId = string.Empty;
        /// <summary>
        /// Sets up the singleton, the caches, an AudioListener and two sources on this GameObject:
        /// one for music, and one that effects played on this GameObject reuse. Saved volumes are
        /// read from PlayerPrefs. The on/off switches from the game settings are applied now and
        /// again whenever L2C_UPDATE_SYSTEM_MUSIC is dispatched.
        /// </summary>
        void Awake()
        {
            instance = this;

            m_dicSoundAudio = new Dictionary<string, List<AudioSource>>();
            m_dicAudioClip = new Dictionary<string, AudioClip>();
            m_dicAudioClipUseTime = new Dictionary<string, DateTime>();
            m_dicSceneSoundList = new Dictionary<int, List<string>>();
            m_kAudioListener = gameObject.AddComponent<AudioListener>();

            _musicAudioSource = gameObject.AddComponent<AudioSource>();
            _musicAudioSource.maxDistance = MAX_DIS_BACK;
            _musicAudioSource.rolloffMode = AudioRolloffMode.Linear;

            _mainCamerSoundSource = gameObject.AddComponent<AudioSource>();

            GameDispatcher.AddEventListener(CSharpGameEvent.L2C_UPDATE_SYSTEM_MUSIC, UpdateSystemSetSound);
           
            if (PlayerPrefs.HasKey("MusicVolume"))
            {
                _musicVolume = PlayerPrefs.GetFloat("MusicVolume", _musicVolume);
            }
            else
            {
                // On the first run 0.8 is stored, so later reads and the SoundVol/MusicVol
                // properties see the same default.
                PlayerPrefs.SetFloat("MusicVolume", 0.8f);
                _musicVolume = PlayerPrefs.GetFloat("MusicVolume", _musicVolume);
            }

            // The key spelled "SoundVoliume" is also written by SoundVol; both must match for the
            // effect volume to persist.
            if (PlayerPrefs.HasKey("SoundVoliume"))
            {
                _soundVolume = PlayerPrefs.GetFloat("SoundVoliume", _soundVolume);
            }
            else
            {
                PlayerPrefs.SetFloat("SoundVoliume", 0.8f);
                _soundVolume = PlayerPrefs.GetFloat("SoundVoliume", _soundVolume);
            }
           
            if (PlayerPrefs.HasKey("AutoSound"))
                _autoSound = PlayerPrefs.GetInt("AutoSound");
            else
            {
                PlayerPrefs.SetInt("AutoSound", 1);
                _autoSound = PlayerPrefs.GetInt("AutoSound");
            }
            // Applies the music and effect switches by muting sources, so it must run after both
            // sources exist.
            UpdateSystemSetSound();

            // Lets MonoSound play a looping track by id on a given GameObject; an unknown id
            // yields a null SoundVo, which PlayMusic ignores.
            MonoSound.playCallBack = (string id, GameObject go) => {
                SoundVo vo = DataEntry.soundModel.GetSoundVo(id);
                this.PlayMusic(vo,go,true,true);
            };
        }
        
        /// <summary>
        /// 声音的设置
        /// </summary>
        public bool isPlayMusic
        {
            get
            {
                // Music is switched off by muting, so a playing track keeps running silently and
                // is heard again when unmuted.
                return !_musicAudioSource.mute;
            }
            set
            {
                _musicAudioSource.mute = !value;
            }
        }

        /// <summary>
        /// 声音的设置
        /// </summary>
        public bool isPlaySound
        {
            get
            {
                // Only the manager's own effect source is muted; PlaySound also checks this flag
                // and returns early, so no new effect starts anywhere while it is false.
                return !_mainCamerSoundSource.mute;
            }
            set
            {
                _mainCamerSoundSource.mute = !value;
            }
        }

        #region EngineProperty
        void Update()
        {
             
            
        }



        /// <summary>
        /// Unlike SoundVolume, this setter writes to PlayerPrefs; effect sources pick up the new
        /// value only when their next effect plays.
        /// </summary>
        public float SoundVol
        {
            get
            {
                return _soundVolume;
            }
            set
            {
                _soundVolume = value;
                PlayerPrefs.SetFloat("SoundVoliume", _soundVolume);
            }
        }

        /// <summary>
        /// Persists the value and applies it at once; the source gets MusicVolume, which is the new
        /// value times the current track's rate.
        /// </summary>
        public float MusicVol
        {
            get
            {
                return _musicVolume;
            }
            set
            {
                _musicVolume = value;

                PlayerPrefs.SetFloat("MusicVolume", value);
                
                _musicAudioSource.volume = MusicVolume;
            }
        }

        public int AutoSound
        {
            get
            {
                return _autoSound;
            }
            set
            {
                _autoSound = value;
                PlayerPrefs.SetInt("AutoSound", value);
            }
        }
        #endregion
        #region musicFunc



        /// <summary>
        /// Returns the GameObject's existing AudioSource or adds one; with isAdd true, a further
        /// source is added beside the existing one.
        /// </summary>
        AudioSource AddAudioSource(GameObject kGO,bool isAdd = false)
        {
            AudioSource kAu = kGO.GetComponent<AudioSource>();
            if (kAu == null)
            {
                kAu = kGO.AddComponent<AudioSource>();
            }
            else if(isAdd)
                kAu = kGO.AddComponent<AudioSource>();
            
            return kAu;
        }
        /// <summary>
        /// kGO is used only to host a new AudioListener when none exists; the track plays on
        /// _musicAudioSource. The volume argument becomes the track rate, so the heard volume is
        /// MusicVolume: a saved 0.8 times a rate of 0.5 gives 0.4.
        /// </summary>
        public void PlayMusicByGameObject(string musicName, GameObject kGO,bool loop = true,float volume=1,float picth=1,bool fadeInOut = true)
        {
            _musicRateVolume = volume;

            if (m_kAudioListener == null)
            {
                GameObjectExt.Destroy(m_kAudioListener);
                m_kAudioListener = kGO.AddComponent<AudioListener>();
            }

            AudioClip ac;
            if (_musicAudioSource == null)
            {
                _musicAudioSource = gameObject.AddComponent<AudioSource>();
                // A re-created source uses MAX_DIS, not the MAX_DIS_BACK set in Awake.
                _musicAudioSource.maxDistance = MAX_DIS;

                _musicAudioSource.pitch = picth;
                _musicAudioSource.loop = loop;
                _musicAudioSource.volume = MusicVolume;
                _musicAudioSource.rolloffMode = AudioRolloffMode.Linear;
            }
            else
            {
                //否则就清空之前的音效
                ac = _musicAudioSource.clip;
                // The previous clip is detached and unloaded before the new one is assigned.
                _musicAudioSource.clip = null;
                Resources.UnloadAsset(ac);
            }

            // 播放健壮性处理
            string musicURL = URLConst.GetMusic(musicName);
            // A cache hit plays right away; GetAudioClip also records the URL for the current
            // scene and extends its expiry.
            ac = GetAudioClip(musicURL);
            if (ac != null)
            {
                _musicAudioSource.clip = ac;
                _musicAudioSource.Play();
                _musicAudioSource.pitch = picth;
                _musicAudioSource.loop = loop;
                _musicAudioSource.volume = MusicVolume;
            }
            else
            {
                this.fadeInOut = fadeInOut;
                // On a cache miss the bundle is downloaded; the downloaded clip is not added to
                // the clip cache, so the next request for this track downloads again.
                ResourceManager.Instance.DownLoadBundle(musicURL, (object obj) =>
                {
                    Resource res = ResourceManager.Instance.GetResource(musicURL, false);
                    // Playback starts only when loading finished, the source's GameObject and
                    // component are active, and a clip arrived; pitch, loop and volume are applied
                    // in each of these cases.
                    if (res.IsDone)
                    {
                        _musicAudioSource.Stop();
                        _musicAudioSource.clip = res.AudioClip;
                        if (_musicAudioSource.gameObject.activeSelf && _musicAudioSource.enabled && _musicAudioSource.clip != null)
                        {
                            _musicAudioSource.Play();
                        }
                        _musicAudioSource.pitch = picth;
                        _musicAudioSource.loop = loop;
                        _musicAudioSource.volume = MusicVolume;
                    }
                    // The bundle resource is released whether or not loading succeeded.
                    ResourceManager.Instance.DestoryResource(res.BundlePath, false, true);
                }, null, 90);             
            }
        }

        public void PlayMusicPrevious()
        {
            // After playing A and then B, the previous id is A; this plays A and makes B the
            // previous id, so a second call goes back to B.
            if (string.IsNullOrEmpty(strPreviousMusicId))
                return;

            PlayMusic(DataEntry.soundModel.GetSoundVo(strPreviousMusicId));
        }

        public void PlayMusic(SoundVo soundVo,GameObject kGO = null, bool loop = true, bool fadeInOut = true)
        {
            // A null SoundVo returns before the history changes; kGO defaults to this GameObject.
            if (soundVo == null)
                return;
            if (kGO == null)
                kGO = this.gameObject;
            strPreviousMusicId = strCurrentMusicId;
            strCurrentMusicId = soundVo.soundId;
            PlayMusicByGameObject(soundVo.soundName, kGO, loop, soundVo.volume, soundVo.pitch, fadeInOut);




        }

        public void PlayMusicId(string soundId, GameObject kGO, bool loop, bool fadeInOut)
        {
            SoundVo vo = DataEntry.soundModel.GetSoundVo(soundId);
            PlayMusic(vo, kGO, loop, fadeInOut);
        }
        public void PlayMusicId(string soundId)
        {
            PlayMusicId(soundId, null, true, true);
        }

        /// <summary>
        /// 当切换场景的时，播放普通场景的背景音乐
        /// </summary>
        public void PlayUIBGMusic()
        {
         
        }

        public void PlayUISound(string soundId)
        {
            // Plays a single instance on the manager's own effect source.
            PlaySoundId(soundId,1);
        }
       
        #endregion
        #region soundFunc


        public void PlaySoundId(string soundId, uint soundCnt = 1, GameObject kGO = null, bool firstPlay = true, bool loop = false)
        {
            // The id goes straight to the name-based PlaySound, so it is used as the sound name
            // without a SoundVo lookup.
            PlaySound(soundId, soundCnt, kGO, firstPlay, loop);
        }

        public void PlaySound(SoundVo soundVo, uint soundCnt = 1, GameObject kGO = null, bool firstPlay = true, bool loop = false)
        {
            if (soundVo == null)
                return;
            PlaySound(soundVo.soundName, soundCnt, kGO, firstPlay, loop, soundVo.volume, soundVo.pitch);
        }
        
        /// <summary>
        /// 播放音效
        /// </summary>
        public void PlaySound(string soundName, uint soundCnt = 1, GameObject kGO = null, bool firstPlay = true, bool loop = false,float volume=1,float picth =1)
        {
            // Rate and pitch are stored in shared fields before the mute check, so they change
            // even when nothing plays; OnSoundDownLoaded reads them later.
            _soundRateVolume = volume;
            _soundPitch = picth;
            // With effects switched off, no source is made and no clip is loaded.
            if (!isPlaySound) return;

            string url = URLConst.GetSound(soundName);

            // The name "0" and empty names play nothing.
            if (soundName == "0" || string.IsNullOrEmpty(soundName))
                return;
            if (kGO == null)
            {
                kGO = this.gameObject;
            }
      
            isLoop = loop;

            AudioSource aSource = null;

            //播放一个音效只允许加载一次
            if (!m_dicSoundAudio.ContainsKey(url))
            {
                // This is the first request for the URL. On the manager's own GameObject each of
                // the soundCnt entries is the shared _mainCamerSoundSource; on another GameObject
                // soundCnt new sources are added, e.g. a count of 3 adds three. The last entry is
                // the one that plays.
                List<AudioSource> aSorList = new List<AudioSource>();
                for (int i = 0; i < soundCnt; i++)
                {
                    if (kGO.Equals(gameObject))
                    {
                        aSource = _mainCamerSoundSource;
                    }
                    else
                    {
                        aSource = kGO.AddComponent<AudioSource>();
                    }

                    aSource.maxDistance = MAX_DIS;
                    aSource.rolloffMode = AudioRolloffMode.Linear;

                    aSource.pitch = picth;
                    aSource.volume = SoundVolume;
                    aSorList.Add(aSource);
                }
                //将创建好的AudioSource赋给id对应的值
                m_dicSoundAudio[url] = aSorList;

            }
            else
            {
                // For a known URL, the first listed source on kGO is reused, skipping destroyed
                // ones; otherwise one new source on kGO is added to the list, and soundCnt is not
                // used.
                List<AudioSource> aSorList = m_dicSoundAudio.GetValue(url);
                //查找list中已经存在scene上面的 AudioSource
                bool isExist = false;
                for (int i = 0; i < aSorList.Count; i++)
                {
                    if (aSorList[i] == null) continue;
                    GameObject itemGo = aSorList[i].gameObject;
                    if (itemGo == null) continue;
                    if (itemGo.Equals(kGO))
                    {
                        aSource = aSorList[i];
                        isExist = true;
                        break;
                    }
                }
                if (!isExist)
                {
                    aSource = kGO.AddComponent<AudioSource>();
                    aSource.maxDistance = MAX_DIS;
                    aSource.rolloffMode = AudioRolloffMode.Linear;

                    aSource.pitch = picth;
                    aSource.volume = SoundVolume;
                    aSorList.Add(aSource);
                }
            }
            // The load data carries the chosen source and whether it should play once the clip is
            // available.
            SoundLoadData sld = new SoundLoadData(url);
            sld.needPlay = firstPlay;
            sld.audioSource = aSource;
            GetSoundRes(url, OnSoundDownLoaded, sld); //播放声音的地方

        }

        private void GetSoundRes(string soundURL, ResourceManager.DownLoadCallBack kCallBack, object data)
        {
            // A cache hit calls back at once, synchronously. Otherwise the bundle is downloaded,
            // its clip is cached and the callback runs before the bundle resource is released. A
            // load that yields no clip returns before the callback, so nothing plays.
            SoundLoadData sld = data as SoundLoadData;
            if (m_dicAudioClip.ContainsKey(soundURL))
            {
                kCallBack(sld);
            }
            else
            {
                ResourceManager.Instance.DownLoadBundle(soundURL, (object obj) =>
                {
                    Resource res = ResourceManager.Instance.GetResource(sld.soundURL, false);
                    AudioClip ac = res.AudioClip;
                    if (ac == null)
                    {
                        return;
                    }
                    AddAudioClip(sld.soundURL, ac);
                    kCallBack(sld);
                    ResourceManager.Instance.DestoryResource(res.BundlePath, false, true);
                }, null, 100);
            }

        }
        private void OnSoundDownLoaded(object soundLoadData)
        {
            // Fetches the clip from the cache again, which also extends its expiry. Volume, pitch
            // and loop come from the shared fields of the latest PlaySound call.
            SoundLoadData sld = soundLoadData as SoundLoadData;
            // An empty map, as after Destruct, lets late callbacks exit quietly.
            if (m_dicSoundAudio.Count == 0) return;
            List<AudioSource> aSorList = m_dicSoundAudio[sld.soundURL];
            if (aSorList == null || aSorList.Count == 0) return;
            // The chosen source becomes the one StopSoundAudio and DownLittleVolume act on, even
            // when needPlay is false.
            soundSource = sld.audioSource;
            if (soundSource != null && sld.needPlay)
            {
                AudioClip ac = GetAudioClip(sld.soundURL);

                // Stopping first makes a source that was already playing restart from the
                // beginning with the new clip.
                soundSource.Stop();
                soundSource.volume = SoundVolume;
                soundSource.pitch = _soundPitch;
                soundSource.spatialBlend = _spatialBlend;
                soundSource.clip = ac;
                soundSource.loop = isLoop;
                soundSource.Play();
                MarkLastUseTime(sld.soundURL, DateTime.Now.AddDays(1));
            }

        }

        /// <summary>
        /// 停止播放音效
        /// </summary>
        public void StopSoundAudio()
        {
            // Stops only the most recently started effect; sources started earlier keep playing.
            if (soundSource != null)
            {
                soundSource.Stop();
                soundSource = null;
            }
        }


        /// <summary>
        /// 声音音量
        /// </summary>
        public float SoundVolume
        {
            get
            {
                // The saved volume times the rate of the latest sound, e.g. 0.8 × 0.5 = 0.4; the
                // setter changes only the in-memory value, unlike SoundVol.
                return _soundVolume * _soundRateVolume;
            }
            set
            {
                if (_soundVolume != value)
                    _soundVolume = value;
            }
        }

        /// <summary>
        /// 声音的音量
        /// </summary>
        public float MusicVolume
        {
            get
            {
                return _musicVolume * _musicRateVolume;
            }
            set
            {
                // Unlike MusicVol this is not persisted, and the source is updated only when the
                // value actually changes.
                if (_musicVolume != value)
                {
                    _musicVolume = value;
                    _musicAudioSource.volume = _musicVolume * _musicRateVolume;
                }

            }
        }

        /// <summary>
        /// 恢复当前音量
        /// </summary>
        public void RestoreVolume()
        {
            // Puts music back to saved volume times rate and re-reads the effects switch.
            DownLittleVolume(false);
        }
        /// <summary>
        /// 临时降低到某个值为0的时候直接声音关闭
        /// </summary>
        public void DownLittleVolume(bool isZero = true)
        {
            if (_musicAudioSource != null)
            {
                _musicAudioSource.volume = isZero ? 0 : _musicVolume * _musicRateVolume;
            }
            // Effects are muted only after at least one effect has started; restoring follows the
            // effects setting.
            if (isZero)
            {
                if (soundSource != null)
                {
                    isPlaySound = false;
                }
            }
            else
            {
                // Index 1 of the game settings is the effects switch; 0 keeps effects muted.
                isPlaySound = int.Parse(AccountConfig.Instance.GetGameSetting()[1]) != 0;
            }
        }

        public void SetListenerEnabled(bool yes)
        {

        }
        #region other funcs
        ///游戏设置
        private void UpdateSystemSetSound()
        {
            string[] pars = AccountConfig.Instance.GetGameSetting();//音乐开关 + 音效开关
            // A value of 0 mutes and any other integer unmutes; index 0 controls music and index 1
            // controls effects.
            isPlayMusic = int.Parse(pars[0]) == 0 ? false : true;
            isPlaySound = int.Parse(pars[1]) == 0 ? false : true;
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        public void Destruct()
        {
            // Detaches clips from every effect source and destroys the sources added to other
            // GameObjects. _mainCamerSoundSource is kept because the manager still owns it. The
            // map is then emptied and the clips of the two sources on this GameObject are
            // unloaded; the clip cache and its expiry times are left as they are.
            foreach (KeyValuePair<string, List<AudioSource>> item in m_dicSoundAudio)
            {
                //每循环一个AudioSource就将Clip的引用设置为null
                List<AudioSource> aSorList = m_dicSoundAudio.GetValue(item.Key);
                foreach (AudioSource aSource in aSorList)
                {
                    if (aSource == null) continue;
                    aSource.clip = null;
                    if(aSource != _mainCamerSoundSource)
                    {
                        Destroy(aSource);
                    }                   
                }
                //再清空对应的AudioSource
                aSorList.Clear();
            }
            //再清空字典对象
            m_dicSoundAudio.Clear();
            AudioClip ac = _musicAudioSource.clip;
            Resources.UnloadAsset(ac);
            ac = _mainCamerSoundSource.clip;
            Resources.UnloadAsset(ac);

            _musicAudioSource.clip = null;
            _mainCamerSoundSource.clip = null;
            ac = null;
        }
        #endregion
        #endregion

        #region Sounds 新添声音管理【声音缓存】
        /// <summary>
        /// 标记URL 清理时间
        /// </summary>
        /// <param name="strUrl"></param>
        /// <param name="t"></param>
        public void MarkLastUseTime(string strUrl, DateTime t)
        {
            // Null or empty URLs are ignored; a later mark replaces the earlier one.
            if (!string.IsNullOrEmpty(strUrl))
            {
                m_dicAudioClipUseTime[strUrl] = t;
            }
        }

        /// <summary>
        /// 获取资源
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public AudioClip GetAudioClip(string url)
        {
            // Each lookup, hit or miss, records the URL for the current scene; a hit also pushes
            // its expiry a day ahead.
            AddSceneSound(url);
            if (m_dicAudioClip.ContainsKey(url))
            {
                MarkLastUseTime(url, DateTime.Now.AddDays(1));//已经在使用的资源不会被回收
                return m_dicAudioClip[url];
            }
            return null;
        }

        /// <summary>
        /// 添加音效资源到缓存
        /// </summary>
        public void AddAudioClip(string path, AudioClip clip)
        {
            // A null clip is not stored, but its URL is still recorded for the scene and marked.
            AddSceneSound(path);
            if (clip != null)
            {
                m_dicAudioClip[path]= clip;
            }
            MarkLastUseTime(path, DateTime.Now.AddDays(1));
        }
        public bool IsExistAudioClip(string url)
        {
            if (m_dicAudioClip.ContainsKey(url))
            {
                MarkLastUseTime(url, DateTime.Now.AddDays(1));//已经在使用的资源不会被回收
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新场景音效
        /// </summary>
        public void UpdateSceneSound(int oldSceneId, int curSceneId)
        {
            // The old scene's URLs are marked with the current time, so they expire after
            // WAIT_TIME minutes, and the old scene's list is dropped. The new scene's URLs then
            // get a day's reprieve. Because the old scene runs first, a URL listed under both
            // scenes keeps the new scene's later mark.
            if (m_dicSceneSoundList.ContainsKey(oldSceneId))
            {
                var soundList = m_dicSceneSoundList[oldSceneId];
                for (int i = 0; i < soundList.Count; i++)
                {
                    string key = soundList[i];
                    MarkLastUseTime(key, DateTime.Now);
                }
                soundList.Clear();
            }
            m_dicSceneSoundList.Remove(oldSceneId);

            //更新新场景资源
            if (m_dicSceneSoundList.ContainsKey(curSceneId))
            {
                var soundList = m_dicSceneSoundList[curSceneId];
                for (int i = 0; i < soundList.Count; i++)
                {
                    string key = soundList[i];
                    MarkLastUseTime(key, DateTime.Now.AddDays(1));
                }
            }
        }
        /// <summary>
        /// 添加至当前场景音效列表
        /// </summary>
        private void AddSceneSound(string url)
        {
            // Keyed by the scene current at the time of the call; a URL is listed once per scene
            // but may appear under several scenes.
            int curSceneId = Singleton<SceneLoaderMgr>.Instance.curSceneId;
            if (!m_dicSceneSoundList.ContainsKey(curSceneId))
            {
                m_dicSceneSoundList[curSceneId] = new List<string>();
            }
            var soundList = m_dicSceneSoundList[curSceneId];
            if (!soundList.Contains(url))
            {
                soundList.Add(url);
            }
        }

        /// <summary>
        /// 清理时间到的声音资源
        /// </summary>
        public void ClearTimeOutModel()
        {
            // Expired keys are collected first and removed after the loop, because a Dictionary
            // cannot be changed while it is being enumerated.
            List<string> arr = new List<string>();
            DateTime now = DateTime.Now;
            foreach (KeyValuePair<string, DateTime> kvp in m_dicAudioClipUseTime)
            {
                
                string url = kvp.Key;
                DateTime time = kvp.Value.AddMinutes(GameConfig.WAIT_TIME);
                // A clip marked at 10:00 with a WAIT_TIME of 5 becomes eligible at 10:05; with
                // is512Memory set, every tracked clip is freed regardless of time.
                if (now >= time || GameSettings.is512Memory)
                {
                    if (m_dicAudioClip.ContainsKey(url))
                    {
                        Resources.UnloadAsset(m_dicAudioClip[url]);
                        m_dicAudioClip[url] = null;
                        m_dicAudioClip.Remove(url);
                    }
                    // URLs that have a time but no cached clip are dropped from the time table
                    // too.
                    arr.Add(kvp.Key);
                }
            }
            for (int i = 0; i < arr.Count; i++)
            {
                string key = arr[i];
                if (m_dicAudioClipUseTime.ContainsKey(key)) m_dicAudioClipUseTime.Remove(key);
            }
        }
        #endregion
    }
}
