/*
 * Loads the scene at build index 1 in the background while filling loadingImg with its progress,
 * and holds activation until loading is ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManagerLoading : MonoBehaviour {
    public Image loadingImg;

    void Start(){
        LoadLevel();
    }
    public void LoadLevel(){
        StartCoroutine(LoadAsyncGame());
    }
    IEnumerator LoadAsyncGame(){
        AsyncOperation operation = SceneManager.LoadSceneAsync(1);
        operation.allowSceneActivation = false;
        while(!operation.isDone){
            float progress = operation.progress;

            loadingImg.fillAmount = progress;

            // While activation is held back, Unity stops reporting progress at 0.9, so this is the
            // point where the bar is topped up and the switch is allowed.
            if(progress == 0.9f) {
                loadingImg.fillAmount = 1;
                operation.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
