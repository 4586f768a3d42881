/*
 * Plays the intro animation on the first release of the Jump button. After the player's state
 * becomes DEAD, it loads the scene called name following a 1.5 second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LvlManager : MonoBehaviour
{
    public Player player;
    public string name;
    public Animator anim;

    private bool started;
    // Start is called before the first frame update
    void Start()
    {
        started = false;
    }

    void Update()
    {
        // started stops later Jump releases from replaying the intro.
        if (Input.GetButtonUp("Jump") && !started)
        {
            anim.Play("intro_play");
            started = true;
        }

        if (player.state == State.DEAD)
            StartCoroutine(PlayerDead());
    }

    IEnumerator PlayerDead()
    {
        yield return new WaitForSeconds(1.5f);
        GameManager.LoadScene(name);
    }
}
