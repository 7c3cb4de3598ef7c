/*
 * Builds two lookup tables when the singleton is constructed. ShaderIDMap maps small integer IDs
 * to shader wrapper objects, each set up with the parameter set that ShaderParams returns for one
 * SHADER_PARAM_TYPE. ShaderParamMap maps a shader name to its property names and the value type of
 * each property, with textures recorded as TextureParamWrapper. The constructor fills the
 * parameter map first, then the wrappers.
 */
namespace Buff
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Both init methods are public but fill the tables with Dictionary.Add, so calling either a
    /// second time on the same instance throws ArgumentException at the first repeated key.
    /// </summary>
    internal class ShaderMapper : Singleton<ShaderMapper>
    {
        /// <summary>
        /// Keys are 1, 2, 4, 5, 8, 9, 10 and 11; any other ID, such as 3, finds nothing, and
        /// reading it with the indexer throws KeyNotFoundException.
        /// </summary>
        public Dictionary<int, ShaderWrapper> ShaderIDMap = new Dictionary<int, ShaderWrapper>();
        /// <summary>
        /// Outer keys must match shader names exactly, since the default string comparer is ordinal
        /// and case-sensitive; inner keys are material property names.
        /// </summary>
        public Dictionary<string, Dictionary<string, Type>> ShaderParamMap = new Dictionary<string, Dictionary<string, Type>>();

        public ShaderMapper()
        {
            this.InitShaderParamMap();
            this.InitShaderWrappers();
        }

        public void InitShaderWrappers()
        {
            // Each wrapper is created and given its parameter set through SetParams before it is
            // stored, so entries in ShaderIDMap are ready to use.
            SpecRimShader specRimShader = new SpecRimShader();
            specRimShader.SetParams(Singleton<ShaderParams>.Instance.GetParams(SHADER_PARAM_TYPE.RED_SPEC_RIM));
            BlinkShader blinkShader = new BlinkShader();
            blinkShader.SetParams(Singleton<ShaderParams>.Instance.GetParams(SHADER_PARAM_TYPE.COMMON_ALERT_BLINK));
            TexSemiTransparentShader texSemiTransparentShader = new TexSemiTransparentShader();
            texSemiTransparentShader.SetParams(Singleton<ShaderParams>.Instance.GetParams(SHADER_PARAM_TYPE.COMMON_TSEMI_TRANSPARENT));
            SpecRimSemiTransparentShader specRimSemiTransparentShader = new SpecRimSemiTransparentShader();
            // ID 4 pairs SpecRimSemiTransparentShader with the COMMON_TOTAL_TRANSPARENT set, while
            // ID 5 holds TexSemiTransparentShader with COMMON_TSEMI_TRANSPARENT.
            specRimSemiTransparentShader.SetParams(Singleton<ShaderParams>.Instance.GetParams(SHADER_PARAM_TYPE.COMMON_TOTAL_TRANSPARENT));
            ColorGradationShader colorGradationShader = new ColorGradationShader();
            colorGradationShader.SetParams(Singleton<ShaderParams>.Instance.GetParams(SHADER_PARAM_TYPE.COLOR_GRADATION));
            // The three DiffSpecDoubleSizeShader instances share a class but keep separate
            // parameter sets, SHOW_PLAYER_MALE, SHOW_PLAYER_FEMALE and SHOW_PLAYER_WEAPON, stored
            // under IDs 9, 10 and 11.
            DiffSpecDoubleSizeShader maleShader = new DiffSpecDoubleSizeShader();
            maleShader.SetParams(Singleton<ShaderParams>.Instance.GetParams(SHADER_PARAM_TYPE.SHOW_PLAYER_MALE));
            DiffSpecDoubleSizeShader femaleShader = new DiffSpecDoubleSizeShader();
            femaleShader.SetParams(Singleton<ShaderParams>.Instance.GetParams(SHADER_PARAM_TYPE.SHOW_PLAYER_FEMALE));
            DiffSpecDoubleSizeShader weaponShader = new DiffSpecDoubleSizeShader();
            weaponShader.SetParams(Singleton<ShaderParams>.Instance.GetParams(SHADER_PARAM_TYPE.SHOW_PLAYER_WEAPON));
            // Add throws on a repeated ID, so each ID maps to exactly one wrapper.
            this.ShaderIDMap.Add(1, specRimShader);
            this.ShaderIDMap.Add(2, blinkShader);
            this.ShaderIDMap.Add(5, texSemiTransparentShader);
            this.ShaderIDMap.Add(4, specRimSemiTransparentShader);
            this.ShaderIDMap.Add(8, colorGradationShader);
            this.ShaderIDMap.Add(9, maleShader);
            this.ShaderIDMap.Add(10, femaleShader);
            this.ShaderIDMap.Add(11, weaponShader);
        }

        /// <summary>
        /// Each shader name gets one inner table from property name to value type: Color, float or
        /// Vector4 for plain values, TextureParamWrapper for textures.
        /// </summary>
        public void InitShaderParamMap()
        {
            Dictionary<string, Type> unlitParams = new Dictionary<string, Type>();
            unlitParams.Add("_MainTex", typeof(TextureParamWrapper));
            // The two mobile shaders list only their main texture. Outer keys use Add too, so no
            // shader name may appear twice in these blocks.
            this.ShaderParamMap.Add("Mobile/Unlit (Supports Lightmap)", unlitParams);
            Dictionary<string, Type> diffuseParams = new Dictionary<string, Type>();
            diffuseParams.Add("_MainTex", typeof(TextureParamWrapper));
            this.ShaderParamMap.Add("Mobile/Diffuse", diffuseParams);
            // The number passed is only a starting capacity. This table receives 14 properties and
            // grows past it, as do the other sized tables below, each of which gets one entry more
            // than its number.
            Dictionary<string, Type> specRimParams = new Dictionary<string, Type>(13);
            specRimParams.Add("_MainTex", typeof(TextureParamWrapper));
            specRimParams.Add("_AmbientColor", typeof(Color));
            specRimParams.Add("_AmbientBrightness", typeof(float));
            specRimParams.Add("_DirectLightColor", typeof(Color));
            // The direct light direction is kept as three float properties, one per axis, rather
            // than one vector.
            specRimParams.Add("_DirectLightDir_X", typeof(float));
            specRimParams.Add("_DirectLightDir_Y", typeof(float));
            specRimParams.Add("_DirectLightDir_Z", typeof(float));
            specRimParams.Add("_DiffuseBrightness", typeof(float));
            specRimParams.Add("_SpecularDensity", typeof(float));
            specRimParams.Add("_SpecularPower", typeof(float));
            specRimParams.Add("_RimColor", typeof(Color));
            specRimParams.Add("_RimColorBrightness", typeof(float));
            specRimParams.Add("_RimWidth", typeof(float));
            specRimParams.Add("_RimPow", typeof(float));
            this.ShaderParamMap.Add("Custom/XDiffSpecRim_SpecRimPerPixel", specRimParams);
            Dictionary<string, Type> shineOnHitParams = new Dictionary<string, Type>(6);
            shineOnHitParams.Add("_MainTex", typeof(TextureParamWrapper));
            shineOnHitParams.Add("_AmbientColor", typeof(Color));
            shineOnHitParams.Add("_AmbientBrightness", typeof(float));
            shineOnHitParams.Add("_RimColor", typeof(Color));
            shineOnHitParams.Add("_RimColorBrightness", typeof(float));
            shineOnHitParams.Add("_RimWidth", typeof(float));
            shineOnHitParams.Add("_RimPow", typeof(float));
            // ShineOnHit keeps the ambient and rim properties of the spec-rim table but none of
            // its direct-light or specular ones.
            this.ShaderParamMap.Add("Custom/ShineOnHit", shineOnHitParams);
            Dictionary<string, Type> dissolveRimParams = new Dictionary<string, Type>(5);
            dissolveRimParams.Add("_MainTex", typeof(TextureParamWrapper));
            dissolveRimParams.Add("_DissColor", typeof(Color));
            dissolveRimParams.Add("_DissColorLight", typeof(float));
            dissolveRimParams.Add("_DissPower", typeof(float));
            dissolveRimParams.Add("_AlphaTestValue", typeof(float));
            dissolveRimParams.Add("_NoiseTexTile", typeof(float));
            this.ShaderParamMap.Add("JQT4/Dissolve/Dissolve_RimSim", dissolveRimParams);
            Dictionary<string, Type> blinkingParams = new Dictionary<string, Type>(4);
            blinkingParams.Add("_MainTex", typeof(TextureParamWrapper));
            blinkingParams.Add("_BlinkColor", typeof(Color));
            blinkingParams.Add("_Brightness", typeof(float));
            blinkingParams.Add("_BlinkRate", typeof(float));
            blinkingParams.Add("_MixRate", typeof(float));
            this.ShaderParamMap.Add("Custom/Blinking", blinkingParams);
            Dictionary<string, Type> specRimSemiParams = new Dictionary<string, Type>(8);
            specRimSemiParams.Add("_MainTex", typeof(TextureParamWrapper));
            specRimSemiParams.Add("_SemiTransparentColor", typeof(Color));
            specRimSemiParams.Add("_RimColor", typeof(Color));
            specRimSemiParams.Add("_RimColorBrightness", typeof(float));
            specRimSemiParams.Add("_RimPow", typeof(float));
            specRimSemiParams.Add("_LightColor", typeof(Color));
            // Here the light direction is a single Vector4 property, unlike the per-axis floats of
            // the spec-rim table.
            specRimSemiParams.Add("_LightDir", typeof(Vector4));
            specRimSemiParams.Add("_Brightness", typeof(float));
            specRimSemiParams.Add("_Alpha", typeof(float));
            this.ShaderParamMap.Add("CharacterEffect/SpecRimSemiTransparent", specRimSemiParams);
            Dictionary<string, Type> overHeatParams = new Dictionary<string, Type>();
            overHeatParams.Add("_MainTex", typeof(TextureParamWrapper));
            overHeatParams.Add("_OverHeatColor", typeof(Color));
            overHeatParams.Add("_Heat", typeof(float));
            overHeatParams.Add("_Brightness", typeof(float));
            overHeatParams.Add("_Forward", typeof(Vector4));
            this.ShaderParamMap.Add("Custom/WeaponOverHeat", overHeatParams);
            Dictionary<string, Type> texSemiParams = new Dictionary<string, Type>();
            texSemiParams.Add("_MainTex", typeof(TextureParamWrapper));
            texSemiParams.Add("_NetColor", typeof(Color));
            texSemiParams.Add("_TexPanSpeed", typeof(Vector4));
            texSemiParams.Add("_Spark", typeof(float));
            texSemiParams.Add("_InnerMask", typeof(float));
            texSemiParams.Add("_OutterMask", typeof(float));
            this.ShaderParamMap.Add("CharacterEffect/TexSemiTransparent", texSemiParams);
            // The bumped tables repeat the spec-rim lighting entries without the rim ones and add
            // _NormalMap as a second texture.
            Dictionary<string, Type> bumpedParams = new Dictionary<string, Type>();
            bumpedParams.Add("_MainTex", typeof(TextureParamWrapper));
            bumpedParams.Add("_NormalMap", typeof(TextureParamWrapper));
            bumpedParams.Add("_AmbientColor", typeof(Color));
            bumpedParams.Add("_AmbientBrightness", typeof(float));
            bumpedParams.Add("_DirectLightColor", typeof(Color));
            bumpedParams.Add("_DirectLightDir_X", typeof(float));
            bumpedParams.Add("_DirectLightDir_Y", typeof(float));
            bumpedParams.Add("_DirectLightDir_Z", typeof(float));
            bumpedParams.Add("_DiffuseBrightness", typeof(float));
            bumpedParams.Add("_SpecularDensity", typeof(float));
            bumpedParams.Add("_SpecularPower", typeof(float));
            this.ShaderParamMap.Add("Custom/CustomBumpedDiffuse", bumpedParams);
            // The same inner dictionary object serves both bumped-diffuse shader names, so editing
            // it through one name changes the other.
            this.ShaderParamMap.Add("Custom/CustomBumpedDiffuseDoubleSided", bumpedParams);
            Dictionary<string, Type> colorModParams = new Dictionary<string, Type>();
            colorModParams.Add("_MainTex", typeof(TextureParamWrapper));
            colorModParams.Add("_ModColor", typeof(Color));
            // This table holds just the main texture and a Color _ModColor.
            this.ShaderParamMap.Add("JQT4/NoLitColorModVF_TwoSide", colorModParams);
            Dictionary<string, Type> dissolveParams = new Dictionary<string, Type>();
            dissolveParams.Add("_MainTex", typeof(TextureParamWrapper));
            // Dissolve_Transparent takes a second texture, _NoiseTex, while the rim dissolve table
            // lists _NoiseTexTile as a float and no noise texture.
            dissolveParams.Add("_NoiseTex", typeof(TextureParamWrapper));
            dissolveParams.Add("_EdgeColor", typeof(Color));
            dissolveParams.Add("_EdgeWidth", typeof(float));
            dissolveParams.Add("_DissolveFactor", typeof(float));
            this.ShaderParamMap.Add("JQT4/Dissolve/Dissolve_Transparent", dissolveParams);
            Dictionary<string, Type> diffuseShadowParams = new Dictionary<string, Type>();
            diffuseShadowParams.Add("_MainTex", typeof(TextureParamWrapper));
            this.ShaderParamMap.Add("Nature/DiffuseWithShadow", diffuseShadowParams);
            // Like the two mobile shaders, these two shaders register only _MainTex.
            Dictionary<string, Type> waterFlowParams = new Dictionary<string, Type>();
            waterFlowParams.Add("_MainTex", typeof(TextureParamWrapper));
            this.ShaderParamMap.Add("Custom/RealtimeReflectionInWaterFlow", waterFlowParams);
            Dictionary<string, Type> hsvParams = new Dictionary<string, Type>();
            hsvParams.Add("_MainTex", typeof(TextureParamWrapper));
            hsvParams.Add("_Hue", typeof(float));
            hsvParams.Add("_Saturation", typeof(float));
            hsvParams.Add("_Value", typeof(float));
            this.ShaderParamMap.Add("Custom/ColorGradation_HSV", hsvParams);
            // The DiffSpecDoubleSize table has no _MainTex entry, unlike every other table here;
            // it lists only lighting colors and floats.
            Dictionary<string, Type> doubleSizeParams = new Dictionary<string, Type>();
            doubleSizeParams.Add("_LightColor", typeof(Color));
            doubleSizeParams.Add("_LightDir_X", typeof(float));
            doubleSizeParams.Add("_LightDir_Y", typeof(float));
            doubleSizeParams.Add("_LightDir_Z", typeof(float));
            doubleSizeParams.Add("_AmbientColor", typeof(Color));
            doubleSizeParams.Add("_AmbientBrightness", typeof(float));
            doubleSizeParams.Add("_DiffBrightness", typeof(float));
            doubleSizeParams.Add("_SpecularBrightness", typeof(float));
            doubleSizeParams.Add("_SpecularPower", typeof(float));
            this.ShaderParamMap.Add("Custom/DiffSpecDoubleSize", doubleSizeParams);
        }
    }
}
