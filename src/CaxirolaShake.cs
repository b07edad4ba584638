/*
 * Paints two named meshes with the saved flag texture, then jitters this object around its
 * starting position. The jitter grows with how hard the Choirs component reports the device being
 * shaken.
 */
using UnityEngine;

public class CaxirolaShake : MonoBehaviour
{
    private Vector3 CaxirolaInitialPos;
    public GameObject Choirs;
    public float shakeRange = 0.1f;

    void Start()
    {
		// With no saved value, flag 1 is used, so the texture "FlagsTexture/1" is loaded.
		int flag = PlayerPrefs.GetInt ("CurrentFlag", 1);
		Texture2D flagTexture = (Texture2D)Resources.Load("FlagsTexture/" + flag);
		GameObject.Find ("Corpo").renderer.material.mainTexture = flagTexture;
		GameObject.Find ("Manico").renderer.material.mainTexture = flagTexture;
        // The jitter below is always centered on this starting point, so it does not drift.
        CaxirolaInitialPos = gameObject.transform.position;
        Choirs = GameObject.Find("_Choirs");
    }
    void Update()
    {
        // The inspector value is overwritten every frame. An x change of 0.5 gives (0.1)^1.5 ≈
        // 0.032 units of jitter, while a change of 0 holds the object still.
        shakeRange = Mathf.Pow(Mathf.Abs(Choirs.GetComponent<Choirs>().x_difference /5), 1.5f);
        gameObject.transform.position = new Vector3(CaxirolaInitialPos.x + Random.Range(-shakeRange, shakeRange), CaxirolaInitialPos.y + Random.Range(-shakeRange, shakeRange), CaxirolaInitialPos.z + Random.Range(-shakeRange, shakeRange));
    }
}
