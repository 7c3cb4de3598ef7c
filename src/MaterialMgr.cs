/*
 * Caches Materials by name. StartLoading downloads the bundles for m_strMatNames and, once all are
 * done, stores each bundle's main asset under its plain name. GetMaterialByName returns a cached
 * entry or builds and caches one from a shader, and Release removes and destroys an entry.
 */
using UnityEngine;
using System.Collections.Generic;
using Engine;

public class MaterialMgr : Singleton<MaterialMgr>{
	private string[] m_strMatNames = {"Ghost_00001", "ShowSkillCube", "uiShader"};

	private Dictionary<string, Material> m_dictRunTimeMaterial;
    
    private const string m_strPathPrefix = "";

	public MaterialMgr()
	{
		m_dictRunTimeMaterial = new Dictionary<string, Material> ();
	}

	public void StartLoading()
	{
        string[] realPaths = new string[m_strMatNames.Length];
        for (int i = 0; i < m_strMatNames.Length; i++)
            realPaths[i] = URLConst.GetRunTimeMaterial(m_strMatNames[i]);

        ResourceManager.DownLoadCallBack callBack = (data) =>
        {
            // Index i pairs each path with its name, so realPaths must stay in m_strMatNames
            // order.
            for (int i = 0; i < realPaths.Length; i++)
			{
                Resource res = ResourceManager.Instance.GetResource(realPaths[i]);
                Material mat = res.MainAsset as Material;
				// Add throws if the name is already stored.
				m_dictRunTimeMaterial.Add(m_strMatNames[i], mat);
				res.Destory();
				res = null;
			}
        };
        Engine.ResourceManager.Instance.DownLoadBundles(realPaths, callBack);

	}
    /// <summary>
    /// 动态创建材质
    /// </summary>
    public Material GetMaterialByName(string name, string shaderName = "")
    {
        Material mat;
        // The key is name followed by shaderName: "Ghost_00001" plus "" stays "Ghost_00001" and
        // finds a preloaded material, while "Icon" plus "UI/Default" becomes "IconUI/Default".
        string strName = name + shaderName;
        m_dictRunTimeMaterial.TryGetValue(strName, out mat);

        if (mat == null)
        {
            Shader newShader = Shaders.Find(shaderName);
            Debug.LogErrorFormat("GetMaterialByName >>>> {0}: {1}", shaderName, newShader);
            mat = new Material(newShader);
            // Cached under the combined key, so later calls return this same instance.
            m_dictRunTimeMaterial[strName] = mat;
        }
        return mat;
    }

	public void Release(string name)
	{
		Material m;
		// Takes the combined key; an unknown name does nothing.
		if (m_dictRunTimeMaterial.TryGetValue (name, out m)) {
			m_dictRunTimeMaterial.Remove (name);
			GameObject.Destroy (m);
			m = null;
		}
	}
}
