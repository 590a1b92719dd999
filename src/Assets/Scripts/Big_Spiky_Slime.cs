/*
 * Every five seconds spawns four balls, one unit to each side of this object, and tells each ball
 * through Spiky_Ball.SetDirection which side it was placed on. The coroutine starts in Start and
 * loops while the object exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Big_Spiky_Slime : MonoBehaviour
{
    public GameObject ball;
    // Start is called before the first frame update
    void Start()
    {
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
            Vector3 posRight = new Vector3(gameObject.transform.position.x + 1, gameObject.transform.position.y, -1);
            Vector3 posLeft = new Vector3(gameObject.transform.position.x - 1, gameObject.transform.position.y, -1);
            Vector3 posTop = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, -1);
            Vector3 posDown = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 1, -1);
            // The codes pair with the offsets above: 1 right, 2 left, 3 top, 4 down. The prefab
            // needs a Spiky_Ball component for these calls to succeed.
            Instantiate(ball, posRight, Quaternion.identity).GetComponent<Spiky_Ball>().SetDirection(1);
            Instantiate(ball, posLeft, Quaternion.identity).GetComponent<Spiky_Ball>().SetDirection(2);
            Instantiate(ball, posTop, Quaternion.identity).GetComponent<Spiky_Ball>().SetDirection(3);
            Instantiate(ball, posDown, Quaternion.identity).GetComponent<Spiky_Ball>().SetDirection(4);
        }
    }
}
