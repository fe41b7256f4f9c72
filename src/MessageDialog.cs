/*
 * A MonoBehaviour with empty Start and Update, so it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MessageDialog : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
