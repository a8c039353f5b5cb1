/*
 * Relays face-change animation events to the BatsmanController given by Init, which must be called
 * first.
 */
using UnityEngine;

public class BatsmanAnimEvent : MonoBehaviour
{

   
    BatsmanController batsmanController;
    public void Init(BatsmanController batsmanController)
    {

        this.batsmanController = batsmanController;
    }

    void ChangeFace(int x)
    {
        batsmanController.ChangeFace(x);
    }
}
