/*
 * Turns left mouse clicks into game actions. The click point is converted to world space, and a 2D
 * raycast finds the collider under the cursor. Clicks on ground or portal objects send the player
 * walking there. Clicks on an NPC within DialogDistance of the player open its dialog. A click on
 * the spaceship window loads the Raumschiff scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game : MonoBehaviour
{
    public Camera MainCamera;
    public GameObject PlayerObject;
    public float DialogDistance = 1.0f;

    private Player player;


    // Use this for initialization
    private void Start()
    {
        player = PlayerObject.GetComponent<Player>();
    }

    // Update is called once per frame
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 screenPosition = Input.mousePosition;
            var worldPosition = MainCamera.ScreenToWorldPoint(screenPosition);
            // A zero direction tests only the point itself, so only a collider that contains the
            // clicked position is hit.
            var hit = Physics2D.Raycast(worldPosition, Vector2.zero);

            if (hit.collider != null)
            {
                var hitObject = hit.collider.gameObject;
                print($"Hit: {hitObject.tag}:{hitObject.name} WorldPosition:{worldPosition.x},{worldPosition.y}");
                if (hitObject.CompareTag("Ground") 
                    || hitObject.CompareTag("PortalFlur") 
                    || hitObject.CompareTag("PortalKantine"))
                {
                    player.MoveTowards(hit.point);
                }
                else if (hitObject.CompareTag("NPC") &&
                         Vector2.Distance(player.transform.position, hitObject.transform.position) < DialogDistance)
                {
                    hitObject.GetComponent<INpc>().ShowDialog();
                }
                else if (hitObject.CompareTag("FensterRaumschiff"))
                {
                    SceneManager.LoadScene("Raumschiff");
                }
            }
        }
    }
}
