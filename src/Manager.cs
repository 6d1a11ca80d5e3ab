using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Manager : MonoBehaviour
{
    public bool isEndGame;
    public static Manager Instance { get; private set; }

    /// <summary>
    /// Instance is set in Awake, so other scripts should reach it in Start or later.
    /// </summary>
    void Awake()
    {      
        Advertisements.Instance.Initialize();
        Instance = this;
    }

    void Start()
    {
        
        Input.multiTouchEnabled = false;
        // PlayerPrefs returns 0 for a missing key, so a first run starts with the sound off.
        AudioListener.volume = PlayerPrefs.GetFloat("Audio");
    }

    /// <summary>
    /// Calls back after the given number of seconds. The call is lost if this object is disabled or
    /// destroyed before then.
    /// </summary>
    public void RunFunct(UnityAction callback, float time)
    {
        StartCoroutine(RunCoroutine(callback, time));
    }

    IEnumerator RunCoroutine(UnityAction callback, float time)
    {
        yield return new WaitForSeconds(time);
        callback.Invoke();
    }
}
