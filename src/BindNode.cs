/*
 * Component whose Start destroys the GameObject it sits on, also in edit mode, so the object does
 * not outlive its first frame.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BindNode : MonoBehaviour
{
    public Transform follow;
    public string path;
    Vector3 deltaPos = Vector3.zero;
    Quaternion rotation = Quaternion.identity;
    
    void Start()
    {
        Destroy(gameObject);
    }
}
