/*
 * Walks the player sprite toward a clicked point by a fixed step per physics tick. It flips the
 * sprite to face the target and rescales it from its screen height, so it is drawn larger lower on
 * screen. Game calls MoveTowards, which sets the target and starts the walk animation; FixedUpdate
 * steps until the exact target is reached. Touching a portal trigger stops the walk and loads the
 * matching scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    public float SpeedMultiplier = 0.05f;
    public float ScalingMultiplier = 2f;
    public Camera MainCamera;

    private Animator animator;
    private Vector2 targetLocation;
    private BoxCollider2D myCollider;
    private bool isMoving;

    // Use this for initialization
    private void Start()
    {
        isMoving = false;
        animator = GetComponent<Animator>();
        myCollider = GetComponent<BoxCollider2D>();
        adjustPlayerScaling();
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void FixedUpdate()
    {
        if (isMoving)
        {
            transform.position = Vector2.MoveTowards(transform.position, targetLocation, SpeedMultiplier);
            adjustPlayerScaling();
            verifyIsMoving();
        }
    }


    public void MoveTowards(Vector2 targetLocation)
    {
        // The target is raised by half the sprite height, so a sprite with a centred pivot ends
        // with its lower edge on the clicked point.
        this.targetLocation = new Vector2(
            targetLocation.x,
            targetLocation.y + GetComponent<SpriteRenderer>().bounds.size.y / 2);
        adjustPlayerDirection(this.targetLocation);
        isMoving = true;
        animator.SetTrigger("laufen");
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        //player stoppen wenn auf Portal getroffen
        isMoving = false;
        animator.SetTrigger("stehen");
        if (col.CompareTag("PortalFlur"))
            SceneManager.LoadScene("Flur");
        else if (col.CompareTag("PortalKantine"))
        {
            SceneManager.LoadScene("Kantine");
            transform.position = new Vector3(4.495f, -0.0258f);
        }
    }

    /**
     * Player groesse sicher entsprechend der y Position
     */
    private void adjustPlayerScaling()
    {
        var screenHeight = Screen.currentResolution.height;
        var playerLocationHeight = MainCamera.WorldToScreenPoint(transform.position).y;
        // A lower position gives a smaller screen y and so a larger scale. With a screen height of
        // 1080, a y of 540 and a multiplier of 2, the scale is 1080 / 540 * 2 = 4.
        var adjustScaling = screenHeight / playerLocationHeight * ScalingMultiplier;
        transform.localScale = new Vector2(adjustScaling, adjustScaling);
    }

    private void adjustPlayerDirection(Vector2 targetLocation)
    {
        var spriteRenderer = GetComponent<SpriteRenderer>();
        if (targetLocation.x < transform.position.x)
            spriteRenderer.flipX = false;
        else
            spriteRenderer.flipX = true;
    }

    private void verifyIsMoving()
    {
        // Vector2.MoveTowards returns the target itself once it is within one step, so this exact
        // comparison becomes true and the walk ends.
        if (transform.position.Equals((Vector3)targetLocation))
        {
            isMoving = false;
            animator.SetTrigger("stehen");
        }
    }
}
