/*
 * Each frame, after other updates, Escape toggles a menu panel and Q swaps a set of visibility
 * objects. The menu starts hidden in Awake. Q flips bvisible and ovisible together and sets
 * bunvisible to the opposite state.
 */
using UnityEngine;

public class Buttons : MonoBehaviour
{
    [SerializeField] private string buttonMenu,buttonSkip,buttonVisible;
    [SerializeField] private GameObject menu,skip,bvisible,bunvisible,ovisible;
    private void Awake()
    {
        menu.SetActive(false);
    }
    private void LateUpdate()
    {
        
        // GetKeyDown is true only on the frame of the press, so each Escape press flips the menu
        // exactly once.
        if(Input.GetKeyDown(KeyCode.Escape)&&menu.active==false)
        {
            menu.SetActive(true);
        }
        else if(Input.GetKeyDown(KeyCode.Escape)&&menu.active==true)
        {
            menu.SetActive(false);
        }
        Input.GetKeyDown(KeyCode.Space);
        if (Input.GetKeyDown(KeyCode.Q) && bvisible.active == true)
        {
            bvisible.SetActive(false);
            bunvisible.SetActive(true);
            ovisible.SetActive(false);
        }
        else if (Input.GetKeyDown(KeyCode.Q) && bvisible.active == false)
        {
            bvisible.SetActive(true);
            bunvisible.SetActive(false);
            ovisible.SetActive(true);
        }
    }
}
