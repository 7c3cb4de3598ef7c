/*
 * Hides its GameObject a set number of seconds after each enable, restarting the countdown every
 * enable.
 */
using UnityEngine;
using System.Collections;
public class DeActivateOnTime : MonoBehaviour
{
    public float time;
    private void OnEnable()
    {
        // Clears any pending countdown so only one runs at a time.
        StopAllCoroutines();
        StartCoroutine(DelayClose());
    }
    IEnumerator DelayClose()
    {
        // WaitForSeconds uses scaled time, so a zero timeScale pauses the countdown.
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }
}
