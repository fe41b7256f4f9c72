/*
 * Base button that wires the Button's click to virtual OnPressed; the click clip is loaded on
 * first use and played at the world origin.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIButton : MonoBehaviour
{
    static AudioClip mClickAudio;
    protected virtual void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnPressed);
    }

    public static void PlayClickSound()
    {
        if (mClickAudio == null) 
            mClickAudio = Resources.Load<AudioClip>("click");
        AudioSource.PlayClipAtPoint(mClickAudio, Vector3.zero);
    }

    protected virtual void OnPressed() { PlayClickSound(); }
}
