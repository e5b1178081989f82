/*
 * Shows a text message on a child Canvas for a limited time and then hides itself. Show writes the
 * text, switches the object and its Text on, and records the physics time; FixedUpdate hides both
 * once DurationInSec seconds have passed.
 */
using UnityEngine.UI;
using UnityEngine;

public class Dialog : MonoBehaviour, IDialog
{
    public int DurationInSec = 5;
    public Camera MainCamera;

    private Text text;
    private bool isActive;
    private float startTime;

    // Use this for initialization
    private void Start()
    {
        var canvas = GetComponentInChildren<Canvas>();
        text = canvas.GetComponentInChildren<Text>();
        isActive = false;
        startTime = 0.0f;

        SetActive(false);
    }

    private void FixedUpdate()
    {
        if (isActive)
            if (Time.fixedTime - startTime >= DurationInSec)
                SetActive(false);
    }

    public void Show(string text)
    {
        this.text.text = text;
        SetActive(true);
        // The timer restarts on each call, so a new message gets the full duration.
        startTime = Time.fixedTime;
    }


    private void SetActive(bool value)
    {
        isActive = value;
        gameObject.SetActive(value);
        text.gameObject.SetActive(value);
    }
}
