/*
 * Turns a touch into a selected entity. SelectPlayer casts a ray from the main camera through the
 * touch point against the model layer, reads the hit object's name after its last '#' as an
 * integer id, and raises selectEntity with the entity found for that id. Start must run first,
 * since the mask is zero before then and the ray hits nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class SelectManager : MonoBehaviour{
    public static SelectManager instance;
    GameObject selectGo;

    Camera _camera;

    public delegate void SelectEntity(EntityBase eb);
    public event SelectEntity selectEntity;

    private  LayerMask modeLayer;



    void Awake(){
        instance = this;
    }
  
    /// <summary>
    /// 选中玩家
    /// </summary>
    public void SelectPlayer(Touch to)
    {
        // Picking is skipped entirely in city scenes.
        if (SCENE_TYPE.IsCityScene(DataEntry.roleModel.SceneType))
        {
            return;
        }
        //选择玩家操作
        if (!_camera)
        {
            _camera = Engine.GameTools.mainCameraGO.GetComponent<Camera>();
        }
        Vector3 point = new Vector3(to.position.x, to.position.y, 0);
        Ray ray = _camera.ScreenPointToRay(point);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 1000, modeLayer))
        {
            Debug.DrawLine(_camera.transform.position, hit.point);
            Debug.Log(hit.collider.gameObject.name);
            selectGo = hit.collider.gameObject;
            if (selectEntity != null)
            {
                string gid = selectGo.name;
                // For a name like "Hero#42", LastIndexOf returns 4, so 5 characters are removed
                // and "42" remains; with no '#', nothing is removed and the whole name is parsed.
                gid = gid.Remove(0, gid.LastIndexOf("#") + 1);
                Debug.Log("最后得到的gid：" + gid);
                selectEntity(EntityManager.Instance.GetEntity(int.Parse(gid)));
            }
        }
    }

    // Use this for initialization
    void Start () {
        // Shifting 1 by the layer index gives a mask containing only that layer.
        modeLayer = 1 << LayerMask.NameToLayer("ModelLayer");

    }
    /// <summary>
    /// 当按钮运动的时候切换的话就取消按键
    /// 当程序失去焦点的时候
    /// </summary>
    void OnApplicationFocus(bool focus)
    {
        // Losing focus while a left-touch callback is set releases the left touch as if the finger
        // were lifted.
        if (Singleton<TouchManager>.Instance.leftTouchCallBack != null && !focus)
        {
            Singleton<MoveController>.Instance.LeftTouchUp();
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
