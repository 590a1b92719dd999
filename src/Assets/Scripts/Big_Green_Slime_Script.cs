/*
 * Spawns a ring of four ball prefabs around this object every five seconds, from a coroutine that
 * Start launches once and that runs for the object's lifetime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Big_Green_Slime_Script : MonoBehaviour
{
    public GameObject ball;
    public float MinRNG;
    public float MaxRNG;
    public float RNG;

    // Start is called before the first frame update
    void Start()
    {
        // Float Random.Range includes both ends, so RNG lands anywhere from MinRNG to MaxRNG, and
        // it is drawn once per object.
        RNG = Random.Range(MinRNG, MaxRNG);
        StartCoroutine(Spawn());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public IEnumerator Spawn()
    {
        while (true)
        {
            yield return new WaitForSeconds(5);
            // Each ball sits one unit right, left, above or below the position read fresh on each
            // cycle, with z fixed at -1.
            Vector3 posRight = new Vector3(gameObject.transform.position.x+1, gameObject.transform.position.y, -1);
            Vector3 posLeft = new Vector3(gameObject.transform.position.x-1, gameObject.transform.position.y, -1);
            Vector3 posTop = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y+1, -1);
            Vector3 posDown = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y-1, -1);
            Instantiate(ball, posRight, Quaternion.identity);
            Instantiate(ball, posLeft, Quaternion.identity);
            Instantiate(ball, posTop, Quaternion.identity);
            Instantiate(ball, posDown, Quaternion.identity);
        }
    }
}
