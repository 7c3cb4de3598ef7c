/*
 * Prepares a loaded scene: Awake static-batches everything under the "scene" child except the
 * objects listed in the PropsProxy, and Start plays the looping sounds named on MoveScript
 * components below the root.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class SceneView : MonoBehaviour {

    void Awake(){
        int i = 0;
        int count = 0;

       
        GameObject go;

        PropsProxy proxy = gameObject.GetComponent<PropsProxy>();
        Transform sceneTf = gameObject.transform.Find("scene");
        if (sceneTf != null) {
            //隐藏不要合并的GameObject
            if (proxy != null) {
                // Without a proxy the count stays 0, so neither loop touches proxy and the whole
                // node is batched.
                count = proxy.propsCount;
            }
            for (i = 0; i < count; i++) {
                go = proxy.propValues[i] as GameObject;
                if (go != null) {
                    // Listed props are deactivated first so the combine leaves them out, then
                    // reactivated after it.
                    UtilsExtends.SetActiveExt(go, false);
                }
            }

            //静态合批
            UnityEngine.StaticBatchingUtility.Combine(sceneTf.gameObject);

            for (i = 0; i < count; i++) {
                go = proxy.propValues[i] as GameObject;
                if (go != null) {
                    UtilsExtends.SetActiveExt(go, true);
                }
            }



            go = null;
            proxy = null;
            sceneTf = null;
            return;
        }   
        Logger.LogError("场景没有scene节点啊啊啊啊啊啊啊～～～～～");

    }

    void Start() {
        //给场景里挂载了移动脚本的物体播放声音
        Component[] list = gameObject.GetComponentsInChildren(typeof(MoveScript), true);
        for (int i = 0; i < list.Length; i++) {
            MoveScript move = list[i] as MoveScript;
            if (string.IsNullOrEmpty(move.strSoundName)) {
                continue;
            }
            Engine.SoundManager.Instance.PlaySound(move.strSoundName, 1, move.gameObject, true);
        }
    }
    void Update() {
		
    }
    
}
