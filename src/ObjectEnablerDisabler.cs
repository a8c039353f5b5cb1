/*
 * On Init, sets each GameObject in one inspector list active and each in the other inactive; Awake
 * only registers the static instance. Enabling runs first, so an object in both lists ends
 * inactive.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ObjectEnablerDisabler : MonoBehaviour
{
    public static ObjectEnablerDisabler instance;
    public List<GameObject> enabledObjects, disabledObjects;


    private void Awake()
    {
        instance = this;
    }

    public void Init()
    {
        EnableDesiredGameObjects();
        DisableDesiredGameObjects();
    }

    private void EnableDesiredGameObjects()
    {
        foreach(GameObject objectToEnable in enabledObjects)
        {
            objectToEnable.SetActive(true);
        }
    }

    private void DisableDesiredGameObjects()
    {
        foreach (GameObject objectToDisable in disabledObjects)
        {
            objectToDisable.SetActive(false);
        }
    }
}
