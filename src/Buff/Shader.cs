/*
 * Wraps a Unity Shader together with a table of material property values, so a shader and its
 * settings can be captured from one material and replayed onto another. SetShader reads the
 * current values off a material, using the property-name-to-type table that ShaderMapper keeps for
 * each shader name. SetParams instead substitutes a prepared table, such as one returned by
 * ShaderParams.GetParams. ApplyShader then assigns the shader and pushes every stored value
 * through the matching typed Material setter. Subclasses only choose which shader the wrapper
 * holds, and ShaderParams builds fixed preset tables once, keyed by SHADER_PARAM_TYPE.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Buff
{
    public class ShaderWrapper
    {
        /// <summary>
        /// Stays null until SetShader runs or a subclass constructor assigns it; ApplyShader writes
        /// it to the material as it is.
        /// </summary>
        protected Shader m_Shader;
        /// <summary>
        /// Maps a material property name to a boxed value. The boxed value's runtime type decides
        /// which setter SetShaderParam uses, and values of any other type are skipped there.
        /// </summary>
        protected Dictionary<string, object> m_ParamList;

        public ShaderWrapper()
        {
            // An empty table makes SetShaderParam do nothing until SetShader or SetParams fills
            // it.
            m_ParamList = new Dictionary<string, object>();
        }

        public Shader shader
        {
            get { return m_Shader; }
        }

        public void SetShader(Material mat)
        {
            // Replaces the table rather than clearing it, so a dictionary handed in earlier
            // through SetParams, possibly a shared preset from ShaderParams, is left unmodified.
            m_ParamList = new Dictionary<string, object>();
            string filterName = mat.shader.name;
            m_Shader = Shaders.Find(filterName);
            // A shader name with no entry in ShaderMapper keeps the shader found above but an
            // empty table, so a later ApplyShader switches the shader and sets no properties.
            if (!Singleton<ShaderMapper>.Instance.ShaderParamMap.ContainsKey(filterName))
            {
                return;
            }
            // Each entry pairs a property name with the Type to read it as. Vector, float and
            // color values are copied at this moment, so later changes to mat are not seen; the
            // texture entry keeps a reference to the material's current texture object. An entry
            // whose Type is none of the four below is left out.
            foreach (var kv in Singleton<ShaderMapper>.Instance.ShaderParamMap[filterName])
            {
                if (kv.Value == typeof (TextureParamWrapper))
                {
                    // Declared without new, this struct must have every field assigned before it
                    // is boxed into the table. Scale and offset are stored next to the texture, so
                    // the tiling travels with it.
                    TextureParamWrapper param;
                    param.Tex = mat.GetTexture(kv.Key);
                    param.TexScale = mat.GetTextureScale(kv.Key);
                    param.TexOffset = mat.GetTextureOffset(kv.Key);
                    m_ParamList.Add(kv.Key, param);
                }
                else if (kv.Value == typeof(Vector4))
                {
                    m_ParamList.Add(kv.Key, mat.GetVector(kv.Key));
                }
                else if (kv.Value == typeof(float))
                {
                    m_ParamList.Add(kv.Key, mat.GetFloat(kv.Key));
                }
                else if (kv.Value == typeof(Color))
                {
                    m_ParamList.Add(kv.Key, mat.GetColor(kv.Key));
                }
            }
        }

        /// <summary>
        /// Adopts the caller's dictionary by reference rather than copying it, so a preset from
        /// ShaderParams stays shared with every wrapper given it. A null argument keeps the current
        /// table.
        /// </summary>
        public void SetParams(Dictionary<string, object> param)
        {
            if (param == null)
            {
                return;
            }
            m_ParamList = param;
        }

        /// <summary>
        /// Assigns m_Shader to the material, then pushes the stored properties onto it; with an
        /// empty table only the shader changes.
        /// </summary>
        public void ApplyShader(Material mat)
        {
            mat.shader = m_Shader;
            SetShaderParam(mat);
        }
  
        public void SetShaderParam(Material mat)
        {
            if (m_ParamList == null)
            {
                return;
            }
            foreach (KeyValuePair<string, object> kv in m_ParamList)
            {
                // Matching uses the exact runtime type of the boxed value, so a boxed int or
                // double matches no branch and is skipped. Float entries must therefore be stored
                // as float, which the presets do with f-suffixed literals.
                if (typeof(TextureParamWrapper) == kv.Value.GetType())
                {
                    TextureParamWrapper texture = (TextureParamWrapper)kv.Value;
                    mat.SetTexture(kv.Key, texture.Tex);
                    mat.SetTextureOffset(kv.Key, texture.TexOffset);
                    mat.SetTextureScale(kv.Key, texture.TexScale);
                }
                else if (typeof(float) == kv.Value.GetType())
                {
                    mat.SetFloat(kv.Key, (float)kv.Value);
                }
                else if (typeof(Vector4) == kv.Value.GetType())
                {
                    mat.SetVector(kv.Key, (Vector4)kv.Value);
                }
                else if (typeof(Color) == kv.Value.GetType())
                {
                    mat.SetColor(kv.Key, (Color)kv.Value);
                }
            }
        }

        /// <summary>
        /// Only the name "Diffuse" logs an error suggesting the mobile variant; every other name
        /// does nothing, and no state changes.
        /// </summary>
        private void ShaderFilter(string ShaderName)
        {
            switch (ShaderName)
            {
                case "Diffuse":
                    Logger.LogError("Diffuse is not recommened in mobile platform, please use \"Mobile/Diffuse\" instead;");
                    break;
            }
        }

    }
    
    /// <summary>
    /// Each subclass differs only in the shader its constructor stores. The base constructor has
    /// already created the empty table, so ApplyShader on a fresh instance changes just the shader.
    /// </summary>
    class DefaultDiffuseShader : ShaderWrapper
    {
        public DefaultDiffuseShader()
        {
            m_Shader = Shaders.Find("Mobile/Unlit (Supports Lightmap)");
        }
    }
    
    class BlinkShader : ShaderWrapper
    {
        public BlinkShader()
        {
            m_Shader = Shaders.Find("Custom/Blinking");
        }
    }

    public class DiffSpecDoubleSizeShader : ShaderWrapper
    {
        public DiffSpecDoubleSizeShader()
        {
            m_Shader = Shaders.Find("Custom/DiffSpecDoubleSize");
        }
    }

    /// <summary>
    /// Unlike its siblings, takes the shader from the Shaders.ModelDisappearShader member instead
    /// of looking it up by name.
    /// </summary>
    class DissolveAppearShader : ShaderWrapper
    {
        public DissolveAppearShader()
        {
            m_Shader = Shaders.ModelDisappearShader;
        }
    }
    
    class SpecRimSemiTransparentShader : ShaderWrapper
    {
        public SpecRimSemiTransparentShader()
        {
            m_Shader = Shaders.Find("CharacterEffect/SpecRimSemiTransparent");
        }
    }
    
    class SpecRimShader : ShaderWrapper
    {
        public SpecRimShader()
        {
            m_Shader = Shaders.Find("Custom/XDiffSpecRim_SpecRimPerPixel");
        }
    }

    class TexSemiTransparentShader : ShaderWrapper
    {
        public TexSemiTransparentShader()
        {
            m_Shader = Shaders.Find("CharacterEffect/TexSemiTransparent");
        }
    }
    
    class ColorGradationShader : ShaderWrapper
    {
        public ColorGradationShader()
        {
            m_Shader = Shaders.Find("Custom/ColorGradation_HSV");
        }
    }

    /// <summary>
    /// Builds every preset table once, in its constructor, and hands them out by SHADER_PARAM_TYPE.
    /// </summary>
    public class ShaderParams : Singleton<ShaderParams>
    {
        /// <summary>
        /// Static, yet created fresh in the instance constructor, so a second instance would
        /// replace the tables seen through every instance.
        /// </summary>
        private static Dictionary<SHADER_PARAM_TYPE, Dictionary<string, object>> ParamMapper;

        public ShaderParams() {
            ParamMapper = new Dictionary<SHADER_PARAM_TYPE, Dictionary<string, object>>();
            SetParams();
        }

        /// <summary>
        /// Returns the stored dictionary itself, not a copy, so a caller that edits it changes the
        /// preset for every later user. A type with no preset added in SetParams throws
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<string, object> GetParams(SHADER_PARAM_TYPE type)
        {
            return ParamMapper[type];
        }

        private void SetParams()
        {
            Dictionary<string, object> RedSpecRim = new Dictionary<string, object>();
                        
            // Colors are given as 0–255 channel values divided by 255; for example, 249.0f/255 is
            // about 0.976. The three-argument Color constructor leaves alpha at 1.
            RedSpecRim.Add("_AmbientColor", new Color(249.0f/255, 228.0f/255, 191.0f/255));
            RedSpecRim.Add("_AmbientBrightness", 0.6f);
            RedSpecRim.Add("_DirectLightColor", new Color(201.0f/255, 196.0f/255, 193.0f/255));
            // The direction is stored as three separate float properties, so SetShaderParam pushes
            // it with three SetFloat calls rather than one SetVector.
            RedSpecRim.Add("_DirectLightDir_X", 0.2f);
            RedSpecRim.Add("_DirectLightDir_Y", 0.65f);
            RedSpecRim.Add("_DirectLightDir_Z", 0.1f);
            RedSpecRim.Add("_DiffuseBrightness", 0.83f);
            RedSpecRim.Add("_SpecularDensity", 1.0f);
            RedSpecRim.Add("_SpecularPower", 150.0f);
            RedSpecRim.Add("_RimColor", new Color(75.0f/255, 29.0f/255, 29.0f/255));
            RedSpecRim.Add("_RimColorBrightness", 0.99f);
            RedSpecRim.Add("_RimWidth", 0.45f);
            RedSpecRim.Add("_RimPow", 5.8f);
            
            ParamMapper.Add(SHADER_PARAM_TYPE.RED_SPEC_RIM, RedSpecRim);

            // This preset sets only four properties; every other property keeps whatever value the
            // material already holds when the table is applied.
            Dictionary<string, object> OnHitSpecRim = new Dictionary<string, object>();
            OnHitSpecRim.Add("_AmbientColor", Color.white);
            OnHitSpecRim.Add("_AmbientBrightness", 1.0f);
            OnHitSpecRim.Add("_RimColor", Color.white);
            OnHitSpecRim.Add("_RimPow", 0.83f);
            
            ParamMapper.Add(SHADER_PARAM_TYPE.ON_HIT_SPEC_RIM, OnHitSpecRim);
            
            Dictionary<string, object> AlertBlinkSpecRim = new Dictionary<string, object>();            
            AlertBlinkSpecRim.Add("_BlinkColor", Color.red);
            AlertBlinkSpecRim.Add("_Brightness", 1.5f);
            AlertBlinkSpecRim.Add("_BlinkRate", 15f);
            AlertBlinkSpecRim.Add("_MixRate", 0.5f);            

            ParamMapper.Add(SHADER_PARAM_TYPE.COMMON_ALERT_BLINK, AlertBlinkSpecRim);

            // _LightDir is a single Vector4 here, pushed with SetVector, unlike the split X/Y/Z
            // floats of the spec-rim and player presets.
            Dictionary<string, object> ParamSemiTransparent = new Dictionary<string, object>();
            ParamSemiTransparent.Add("_SemiTransparentColor", Color.white);
            ParamSemiTransparent.Add("_RimColor", Color.white);
            ParamSemiTransparent.Add("_RimColorBrightness", 13.47f);
            ParamSemiTransparent.Add("_RimPow", 5.63f);
            ParamSemiTransparent.Add("_LightColor", Color.white);
            ParamSemiTransparent.Add("_LightDir", new Vector4(-0.25f, 1f, -0.22f, 0f));
            ParamSemiTransparent.Add("_Brightness", 5.0f);
            ParamSemiTransparent.Add("_Alpha", 0.28f);

            ParamMapper.Add(SHADER_PARAM_TYPE.COMMON_SEMI_TRANSPARENT, ParamSemiTransparent);

            // Identical to the semi-transparent preset except for _Alpha, written 00f, which is
            // simply 0.
            Dictionary<string, object> ParamTotalTransparent = new Dictionary<string, object>();
            ParamTotalTransparent.Add("_SemiTransparentColor", Color.white);
            ParamTotalTransparent.Add("_RimColor", Color.white);
            ParamTotalTransparent.Add("_RimColorBrightness", 13.47f);
            ParamTotalTransparent.Add("_RimPow", 5.63f);
            ParamTotalTransparent.Add("_LightColor", Color.white);
            ParamTotalTransparent.Add("_LightDir", new Vector4(-0.25f, 1f, -0.22f, 0f));
            ParamTotalTransparent.Add("_Brightness", 5.0f);
            ParamTotalTransparent.Add("_Alpha", 00f);

            ParamMapper.Add(SHADER_PARAM_TYPE.COMMON_TOTAL_TRANSPARENT, ParamTotalTransparent);


            // The texture is fetched from TextureMgr when this singleton is constructed, so the
            // preset holds whatever that call returned at that moment.
            Dictionary<string, object> ParamTSemiTransparent = new Dictionary<string, object>();

            TextureParamWrapper texWrapper;
            texWrapper.Tex = Singleton<TextureMgr>.Instance.GetTextureByName("Tex_00001");
            // The offset (2, 0) and scale (5, 5) travel with the texture and are applied by
            // SetShaderParam through SetTextureOffset and SetTextureScale.
            texWrapper.TexOffset = new Vector2(2f, 0);
            texWrapper.TexScale = new Vector2(5.0f, 5.0f);
            
            ParamTSemiTransparent.Add("_MainTex", texWrapper);
            ParamTSemiTransparent.Add("_NetColor", new Color(0.0f, 0.5843f, 0.87451f, 1f));
            // Four values in one Vector4 property, pushed with a single SetVector call.
            ParamTSemiTransparent.Add("_TexPanSpeed", new Vector4(0.03f, 0.01f, 0.06f, 0.02f));
            ParamTSemiTransparent.Add("_Spark", 15.1f);
            ParamTSemiTransparent.Add("_InnerMask", 0.46f);
            ParamTSemiTransparent.Add("_OutterMask", 1.15f);

            ParamMapper.Add(SHADER_PARAM_TYPE.COMMON_TSEMI_TRANSPARENT, ParamTSemiTransparent);

            Dictionary<string, object> ParamDissolveAppear = new Dictionary<string, object>();

            // A scale of (1, 1) and an offset of (0, 0) leave the noise texture's tiling
            // unchanged.
            TextureParamWrapper noiseTex;
            noiseTex.Tex = Singleton<TextureMgr>.Instance.GetTextureByName("Tex_00002");
            noiseTex.TexOffset = new Vector2(0, 0);
            noiseTex.TexScale = new Vector2(1.0f, 1.0f);
            ParamDissolveAppear.Add("_NoiseTex", noiseTex);
            ParamDissolveAppear.Add("_EdgeColor", new Color(1f,1f,1f,1f));
            ParamDissolveAppear.Add("_EdgeWidth", 0.1f);
            ParamDissolveAppear.Add("_DissolveFactor", 1.0f);

            ParamMapper.Add(SHADER_PARAM_TYPE.DISSOLVE_APPEAR, ParamDissolveAppear);


            Dictionary<string, object> ParamColorGradation = new Dictionary<string, object>();
            ParamColorGradation.Add("_Hue", 0f);
            ParamColorGradation.Add("_Saturation", 1f);
            ParamColorGradation.Add("_Value", 1f);

            ParamMapper.Add(SHADER_PARAM_TYPE.COLOR_GRADATION, ParamColorGradation);

            // The male, female and weapon presets hold identical values but are separate
            // dictionaries, so editing one through GetParams leaves the other two unchanged.
            Dictionary<string, object> param_player_male = new Dictionary<string, object>();
            param_player_male.Add("_LightColor", new Color(0.13f, 0.16f, 0.41f, 1f));
            param_player_male.Add("_LightDir_X", 1.0f);
            param_player_male.Add("_LightDir_Y", 0.0f);
            param_player_male.Add("_LightDir_Z", 1.0f);
            param_player_male.Add("_AmbientColor", new Color(0.13f, 0.16f, 0.41f, 1f));
            param_player_male.Add("_AmbientBrightness", 1.1f);
            param_player_male.Add("_DiffBrightness", 2.0f);
            param_player_male.Add("_SpecularBrightness", 3.47f);
            param_player_male.Add("_SpecularPower", 7.9f);

            ParamMapper.Add(SHADER_PARAM_TYPE.SHOW_PLAYER_MALE, param_player_male);

            Dictionary<string, object> param_player_female = new Dictionary<string, object>();
            param_player_female.Add("_LightColor", new Color(0.13f, 0.16f, 0.41f, 1f));
            param_player_female.Add("_LightDir_X", 1.0f);
            param_player_female.Add("_LightDir_Y", 0.0f);
            param_player_female.Add("_LightDir_Z", 1.0f);
            param_player_female.Add("_AmbientColor", new Color(0.13f, 0.16f, 0.41f, 1f));
            param_player_female.Add("_AmbientBrightness", 1.1f);
            param_player_female.Add("_DiffBrightness", 2.0f);
            param_player_female.Add("_SpecularBrightness", 3.47f);
            param_player_female.Add("_SpecularPower", 7.9f);

            ParamMapper.Add(SHADER_PARAM_TYPE.SHOW_PLAYER_FEMALE, param_player_female);

            Dictionary<string, object> param_player_weapon = new Dictionary<string, object>();
            param_player_weapon.Add("_LightColor", new Color(0.13f, 0.16f, 0.41f, 1f));
            param_player_weapon.Add("_LightDir_X", 1.0f);
            param_player_weapon.Add("_LightDir_Y", 0.0f);
            param_player_weapon.Add("_LightDir_Z", 1.0f);
            param_player_weapon.Add("_AmbientColor", new Color(0.13f, 0.16f, 0.41f, 1f));
            param_player_weapon.Add("_AmbientBrightness", 1.1f);
            param_player_weapon.Add("_DiffBrightness", 2.0f);
            param_player_weapon.Add("_SpecularBrightness", 3.47f);
            param_player_weapon.Add("_SpecularPower", 7.9f);

            ParamMapper.Add(SHADER_PARAM_TYPE.SHOW_PLAYER_WEAPON, param_player_weapon);
        }
    }
}
