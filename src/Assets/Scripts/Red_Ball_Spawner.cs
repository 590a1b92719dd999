/*
 * Every 2.5 seconds, unless numberOfBalls is 4, creates a ball here and binds it to this object
 * through FindBoss. UpNumberOfBalls raises the count one second after each spawn. At 4 the balls
 * launch, and the count returns to 0 five seconds later, either here or in a ball's life
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Red_Ball_Spawner : MonoBehaviour
{
    public GameObject ball;
    public int numberOfBalls;
    // Start is called before the first frame update
    void Start()
    {
        numberOfBalls= 0;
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
            yield return new WaitForSeconds(2.5f);
            if(numberOfBalls != 4)
            {
                StartCoroutine(UpNumberOfBalls());
                Vector3 pos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y);
                GameObject newBall =  Instantiate(ball, pos, Quaternion.identity);
                newBall.GetComponent<Red_Ball_Script>().FindBoss(gameObject);
            }
            
            
        }
    }

    public IEnumerator UpNumberOfBalls()
    {
        yield return new WaitForSeconds(1);
        numberOfBalls += 1;
        if (numberOfBalls == 4)
        {
            yield return new WaitForSeconds(5);
            numberOfBalls = 0;
        }
    }
}
