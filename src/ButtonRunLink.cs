/*
 * Opens the URL in mLink through Application.OpenURL when RunLink is called.
 */
using UnityEngine;


public class ButtonRunLink : MonoBehaviour
{
    public string mLink;

    private void Start()
    {
        
    }

    public void RunLink()
    {
        Application.OpenURL(mLink);
    }
}
