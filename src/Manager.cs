/*
 * A scene-wide singleton: Awake initializes advertisements and sets Instance, Start applies input
 * and saved volume, and RunFunct runs a callback after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Manager : MonoBehaviour
{
    public bool isEndGame;
    public static Manager Instance { get; private set; }

    void Awake()
    {      
        Advertisements.Instance.Initialize();
        Instance = this;
    }

    void Start()
    {
        
        Input.multiTouchEnabled = false;
        // A missing key reads as full volume, as UIManager stores on a first run.
        AudioListener.volume = PlayerPrefs.GetFloat("Audio", 1);
    }

    /// <summary>
    /// The wait runs as a coroutine on this object, so the callback is lost if the object is
    /// deactivated or destroyed first.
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
