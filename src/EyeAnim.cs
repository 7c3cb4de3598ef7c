/*
 * Makes the eyes blink by shifting a material's texture offset: after a random wait between min
 * and max seconds it shows closeUV for keepClose seconds, then goes back to openUV.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EyeAnim : MonoBehaviour {
    public Material mat;
 
    public float min = 3;
    public float max = 8;
    public float keepClose = 0.2f;
    public Vector2 closeUV = new Vector2(0, 0.5f);
    public Vector2 openUV = new Vector2(0,0);

    float rand = 5;
    float time;

    float keep = 2;
    bool beClose = false;



    void Start()
    {
        if (mat == null)
        {
            Avatar avatar = gameObject.GetComponent<Avatar>();
            mat = avatar.emote;
        }
        mat.hideFlags = HideFlags.DontSave;

        rand = Random.Range(min, max);
    }
	void Update () 
    {
        // The timer keeps running while the eye is shut, so each wait counts from the moment of
        // closing; e.g. wait 5 and keepClose 0.2 close at 5 s and reopen near 5.2 s.
        if (time >= rand)
        {
            mat.mainTextureOffset = closeUV;
            time = 0;
            keep = keepClose;
            beClose = true;
            rand = Random.Range(min, max);

        }

        if(beClose)
        {
            keep -= Time.deltaTime;
            if(keep <= 0)
            {
                mat.mainTextureOffset = openUV;
                beClose = false;
            }
        }

        time += Time.deltaTime;
	}

}
