/*
 * Starts looping background music once per run: the static flag stops later scene loads from
 * creating another source, and DontDestroyOnLoad keeps the first one playing across scenes.
 */
using UnityEngine;

public class PlayBGSound : MonoBehaviour
{
    static bool mIsBGSInit = false;

    private void Awake()
    {
        if (mIsBGSInit)
            return;

        mIsBGSInit = true;

        CreateSound();
    }

    private void CreateSound()
    {
        GameObject lNewGO = new GameObject("BGS");
        AudioSource lSource = lNewGO.AddComponent<AudioSource>();
        lSource.clip = Resources.Load<AudioClip>("BG");
        lSource.rolloffMode = AudioRolloffMode.Linear;
        lSource.loop = true;
        lSource.Play(1);

        DontDestroyOnLoad(lNewGO);
    }
}
