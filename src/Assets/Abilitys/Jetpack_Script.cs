/*
 * Lets the player fly for a while after pressing E, then blocks reuse until a cooldown ends; the
 * jetpack level sets both durations. On a press, Update sets Player_Script.Flying, updates the UI
 * text and starts two coroutines timed from that same moment. Fly clears flying after time
 * seconds, and CoolDownWait re-enables the key after CoolDown seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Jetpack_Script : MonoBehaviour
{
    public float time;
    public float CoolDown;
    public UI_Jetpack Jetpack_ui;
    GameObject player;
    bool StopFlying;
    bool WaitForCoolDown;

    void Start()
    {
        Jetpack_ui = GameObject.Find("Jetpack").GetComponent<UI_Jetpack>();
        player = GameObject.Find("Player");
        
    }

    // Update is called once per frame
    void Update()
    {
        levelup();
        if (WaitForCoolDown == false && Input.GetKey(KeyCode.E))
        {
            player.GetComponent<Player_Script>().Flying = true;
            // The flag is set in the same frame because GetKey stays true while E is held; without
            // it, every held frame would start more coroutines.
            WaitForCoolDown = true;
            Jetpack_ui.updateText("On");
            StartCoroutine(Fly());
            StartCoroutine(CoolDownWait());
        }
    }


    public IEnumerator Fly()
    {
        yield return new WaitForSeconds(time);
        player.GetComponent<Player_Script>().Flying = false;
        Jetpack_ui.updateText("Cooldown");
    }

    /// <summary>
    /// Both waits begin at the press, so the cooldown includes the flight time. At level 1, one
    /// second of flight leaves nine seconds of "Cooldown" before the text shows "Off".
    /// </summary>
    public IEnumerator CoolDownWait()
    {
        yield return new WaitForSeconds(CoolDown);
        WaitForCoolDown = false;
        Jetpack_ui.updateText("Off");
    }

    public void levelup()
    {
        var level = player.GetComponent<Tool_Spawner>().JetpackLevel;

        switch(level)
        {
            case 1:

                time = 1;
                CoolDown = 10;

                break;

            case 2:

                time = 1;
                CoolDown = 9;

                break;

            case 3:

                time = 1;
                CoolDown = 8;

                break;

            case 4:

                time = 1.5f;
                CoolDown = 8;

                break;

            case 5:

                time = 1.5f;
                CoolDown = 7;

                break;

            case 6:

                time = 1.5f;
                CoolDown = 6;

                break;

            case 7:

                time = 2;
                CoolDown = 6;

                break;

            case 8:

                time = 2;
                CoolDown = 5;

                break;
        }
    }
}
