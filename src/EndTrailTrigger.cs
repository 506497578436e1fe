/*
 * Stops particle emission on the first particle system under butterfly_s2, endTrailIn seconds
 * after start.
 */
using UnityEngine;

public class EndTrailTrigger : MonoBehaviour
{
    public float endTrailIn;
    // Use this for initialization
    void Start()
    {
        Invoke("EndTrail", endTrailIn);
    }

    void EndTrail()
    {
        GameObject.Find("butterfly_s2").gameObject.GetComponentInChildren<ParticleSystem>().enableEmission = false;
    }
}
