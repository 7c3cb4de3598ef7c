/*
 * Holds small shared helpers: short number formatting, one-shot delayed callbacks run by either
 * GlobalTimer or a given Updater, shader-name checks for terrain-baked objects, angle wrapping,
 * and a scene memory purge.
 */
using UnityEngine;

internal static class Utils
{
    /// <summary>
    /// Values below 10000, including all negatives, print unchanged. Larger values use integer
    /// division by 10000 plus the suffix, so 123456 gives 12 and the suffix.
    /// </summary>
    public static string NumberCoverter(int value)
    {
        if(value < 10000)
        {
            return value.ToString();
        }else
            return (value / 10000).ToString() + "万";
    }

    #region /// Delay Methods

    public delegate void DELAY_FUNC(object param);

    /// <summary>
    /// Records Time.time now and subscribes a handler that checks on each tick whether strictly
    /// more than delay seconds have passed. For example, a 2 second delay set at 5.0 fires on the
    /// first tick after 7.0. The handler unsubscribes itself before calling func, so func runs once
    /// with param. A null func still unsubscribes.
    /// </summary>
    public static void DelayCall(float delay, DELAY_FUNC func, object param = null, Updater updater = null)
    {
        float currentTime = Time.time;

        if (updater == null)
        {
            // Set to null first so the lambda can refer to itself when it removes its own
            // subscription.
            GlobalTimer.UpdateCallBack delay_func = null;

            delay_func = (float dt) =>
            {
                if (Time.time - currentTime > delay)
                {
                    SingletonMonoBehaviour<GlobalTimer>.Instance.update -= delay_func;

                    if (func != null)
                    {
                        func(param);
                    }
                }
            };

            SingletonMonoBehaviour<GlobalTimer>.Instance.update += delay_func;
        }
        else
        {
            Updater.ON_UPDATE delay_func = null;

            delay_func = dt =>
            {
                if (Time.time - currentTime > delay)
                {
                    updater.onUpdate -= delay_func;

                    if (func != null)
                    {
                        func(param);
                    }
                }
            };

            updater.onUpdate += delay_func;
        }
    }

    #endregion

    /// 对象是不是来自地形烘培
    public static bool ObjectIsTransformFromTerrain(GameObject obj)
    {
        // Throws if the object has no Renderer or shared material. The shader name must equal one
        // of four fixed names.
        Shader shader = obj.GetComponent<Renderer>().sharedMaterial.shader;

        if( shader.name.CompareTo("T4MShaders/ShaderModel2/Diffuse/T4M 4 Textures") == 0 ||
            shader.name.CompareTo("Nature/T4M4TexturesDiffuseWithShadow") == 0 ||
            shader.name.CompareTo("BattleEffect/T4M4TSceneBlinking") == 0 ||
            shader.name.CompareTo("BattleEffect/T4M4TSceneBlinkingWithShadow") == 0
        )
        {
            return true;
        }
        return false;
    }

    /// 材质是不是来自地形烘培
    public static bool MatIsTransformFromTerrain(Material mat)
    {
        if( mat.shader.name.CompareTo("T4MShaders/ShaderModel2/Diffuse/T4M 4 Textures") == 0 ||
            mat.shader.name.CompareTo("Nature/T4M4TexturesDiffuseWithShadow") == 0 ||
            mat.shader.name.CompareTo("BattleEffect/T4M4TSceneBlinking") == 0 ||
            mat.shader.name.CompareTo("BattleEffect/T4M4TSceneBlinkingWithShadow") == 0
        )
        {
            return true;
        }
        return false;
    }

    /// 角度纠正
    public static float FixAngle(float mAngle)
    {
        // % keeps the sign of the dividend, so -30 stays -30 and is shifted to 330, while 725
        // becomes 5.
        float fixAngle = mAngle % 360;
        if(fixAngle < 0.0f)
        {
            fixAngle = 360 + fixAngle;
        }
        return fixAngle;
    }

    /// 清理场景内存
    public static void ClearGameMem(int oldSceneId, int curSceneId)
    {
        // Clears the text cache first so the unload below can release those assets.
        Engine.DataManager.Instance.ClearTextAsset();

        /// 清理资源
        Resources.UnloadUnusedAssets();
        /// 清理缓存
        Caching.CleanCache();
        System.GC.Collect(); 
    }
}
