/*
 * Runs a two-second splash before the home scene. Awake shows the logo objects and hides the home
 * objects and the panda, then starts a coroutine. After the wait, the coroutine switches to home
 * and raises the static onLoadHomeScene event, so other scripts can react once the home objects
 * are active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScenesManager : MonoBehaviour
{
    public delegate void HomeSceneLoadAction();
    public static event HomeSceneLoadAction onLoadHomeScene;

    public GameObject LogoScene;
    public GameObject LogoSceneUI;

    public GameObject HomeScene;
    public GameObject HomeSceneUI;
    public GameObject myPanda;


    private void Awake()
    {
        LogoScene.SetActive(true);
        LogoSceneUI.SetActive(true);
        HomeScene.SetActive(false);
        HomeSceneUI.SetActive(false);
        myPanda.SetActive(false);
        StartCoroutine(LoadHomeScene());
    }


    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {

    }


    IEnumerator LoadHomeScene()
    {
        yield return new WaitForSeconds(2f);
        GoToScene(SCENE.HOME);
    }



    void GoToScene(SCENE scene)
    {
        switch (scene)
        {
            // SPLASH does nothing here; the splash state is only set up in Awake.
            case SCENE.SPLASH:
                break;
            case SCENE.HOME:
                LogoScene.SetActive(false);
                LogoSceneUI.SetActive(false);

                HomeScene.SetActive(true);
                HomeSceneUI.SetActive(true);
                myPanda.SetActive(true);

                // This check is needed because raising an event that has no subscribers would
                // throw a NullReferenceException.
                if (onLoadHomeScene != null)
                {
                    onLoadHomeScene();
                }
                break;
        }
    }
}
