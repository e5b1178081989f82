/*
 * Plays a short timed scene. Each physics tick slides the object left toward x = -100 by
 * SpeedMultiplier while keeping its y. Once movieTime seconds of fixed time have passed, it loads
 * the Flur scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WeltallScript : MonoBehaviour
{
    public float movieTime = 5;
    public float SpeedMultiplier;
    private float startTime;

    // Use this for initialization
    private void Start()
    {
        startTime = Time.fixedTime;
    }

    private void FixedUpdate()
    {
        transform.position = Vector2.MoveTowards(transform.position,
            new Vector2(-100, transform.position.y), SpeedMultiplier);
        if (Time.fixedTime - startTime >= movieTime)
            SceneManager.LoadScene("Flur");
    }
}
