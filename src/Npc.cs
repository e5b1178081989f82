/*
 * Gives a character a set of lines; when it is clicked, one line chosen at random is shown in the
 * dialog object, prefixed with the character's GameObject name.
 */
using UnityEngine;

public class Npc : MonoBehaviour, INpc
{
    public GameObject DialogObject;
    public string[] Lines;

    private IDialog dialog;
    private IDialogManager dialogManager;

    // Use this for initialization
    private void Start()
    {
        dialog = DialogObject.GetComponent<IDialog>();
        dialogManager = new RandomDialogManager(Lines);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void ShowDialog()
    {
        dialog.Show(name + ":\n" + dialogManager.GetLine());
    }
}
